// Stand-in for DevExpress XtraBars (not served by any registry): the item click delegate TorvoBex's forms hand around.
using System;

namespace DevExpress.XtraBars
{
    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

    public class ItemClickEventArgs : EventArgs
    {
    }
}
