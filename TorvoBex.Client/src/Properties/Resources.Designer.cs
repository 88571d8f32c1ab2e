namespace TorvoBex.Client.Properties
{
    using System.Drawing;
    using System.Resources;

    /// <summary>
    /// 强类型资源类
    /// </summary>
    internal static class Resources
    {
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new ResourceManager("TorvoBex.Client.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static Bitmap checkbox
        {
            get { return (Bitmap)ResourceManager.GetObject("checkbox"); }
        }
    }
}
