// Stand-in for DevExpress XtraGrid GridControl (not served by any registry): a user control that shows its MainView
// (GridView, BandedGridView, LayoutView) over the rows of its DataSource.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid
{
    /// <summary>
    /// Hosts its main view's control docked to fill the grid, hands each new data source to that
    /// view, and passes the grid's own context menu down to the view's surface and that surface's
    /// direct children.
    /// </summary>
    public class GridControl : UserControl, ISupportInitialize
    {
        public const int AutoFilterRowHandle = -999997;

        private BaseView mainView;
        private object dataSource;

        public GridControl()
        {
            CreateMainView();
        }

        public List<BaseView> ViewCollection { get; } = new List<BaseView>();
        public RepositoryItemCollection RepositoryItems { get; } = new RepositoryItemCollection();
        public bool IsDesignMode => DesignMode;

        public object DataSource
        {
            get { return dataSource; }
            set
            {
                dataSource = value;
                mainView?.OnDataSourceChanged();
            }
        }

        public BaseView MainView
        {
            get { return mainView; }
            set
            {
                if (value == mainView) return;
                if (mainView != null) Controls.Remove(mainView.ViewControl);
                mainView = value;
                if (mainView == null) return;
                mainView.GridControl = this;
                mainView.ViewControl.Dock = DockStyle.Fill;
                Controls.Add(mainView.ViewControl);
                ShareContextMenu();
                if (dataSource != null) mainView.OnDataSourceChanged();
            }
        }

        protected virtual void CreateMainView()
        {
            MainView = new GridView();
        }

        public virtual void BeginInit()
        {
        }

        public virtual void EndInit()
        {
        }

        // The view's surface shows the grid's context menu, as the grid itself would.
        protected override void OnContextMenuStripChanged(EventArgs e)
        {
            base.OnContextMenuStripChanged(e);
            ShareContextMenu();
        }

        private void ShareContextMenu()
        {
            if (mainView == null) return;
            mainView.ViewControl.ContextMenuStrip = ContextMenuStrip;
            foreach (Control child in mainView.ViewControl.Controls) child.ContextMenuStrip = ContextMenuStrip;
        }
    }
}
