namespace TorvoBex.Framework
{
    /// <summary>
    /// 图片修改后事件(ImageView.ImageModified)，参数带修改前的图片
    /// </summary>
    public delegate void ImageModifiedEventHandler(object sender, ImageModifiedEventArgs e);
}
