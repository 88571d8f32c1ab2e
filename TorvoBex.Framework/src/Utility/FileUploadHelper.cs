/*
 * Transfers attachments through WebApiClient. Uploads send a local file as Base64 inside a JSON
 * body to File/Upload. Downloads fetch bytes or images, with the path and an optional directory in
 * the query string built by GetUrl. The image methods turn the returned bytes into a standalone
 * Bitmap, or return null when no bytes come back.
 */
using System;
using System.Drawing;
using System.IO;

namespace TorvoBex.Framework.Utility
{
    /// <summary>
    /// 附件文件的上传与下载（经WebApiClient以JSON传送，不受远程调用的请求大小限制）
    /// </summary>
    public static class FileUploadHelper
    {
        /// <summary>
        /// 上传本地文件，返回服务端存储路径
        /// </summary>
        /// <param name="fileName">本地文件全路径</param>
        /// <param name="fileDirectory">服务端目录</param>
        /// <param name="path">业务路径（机构_客户业务）</param>
        public static string FileUpload(string fileName, string fileDirectory, string path)
        {
            // Reads the whole file into memory, and Base64 adds about a third, so a 3 MB file is
            // posted as roughly 4 MB of text.
            byte[] content = File.ReadAllBytes(fileName);
            return new WebApiClient().Post<string>("File/Upload", new
            {
                fileName = Path.GetFileName(fileName),
                directory = fileDirectory,
                path = path,
                content = Convert.ToBase64String(content)
            });
        }

        /// <summary>
        /// 下载文件内容，文件不存在时返回null
        /// </summary>
        public static byte[] GetFile(string fileDirectory, string path)
        {
            return new WebApiClient().Get<byte[]>(GetUrl("File/Get", fileDirectory, path));
        }

        /// <summary>
        /// 获取图片，original为false时获取缩略图
        /// </summary>
        public static Image GetImage(string fileDirectory, string path, bool original)
        {
            byte[] data = new WebApiClient().Get<byte[]>(GetUrl(original ? "File/Image" : "File/Thumbnail", fileDirectory, path));
            if (data == null)
                return null;
            // Copying into a new Bitmap lets the result outlive the stream and the decoded image,
            // which GDI+ would otherwise need kept open.
            using (MemoryStream stream = new MemoryStream(data))
            using (Image image = Image.FromStream(stream))
            {
                return new Bitmap(image);
            }
        }

        /// <summary>
        /// 获取缩略图
        /// </summary>
        public static Image GetThumbnailImage(string fileDirectory, string path)
        {
            return GetImage(fileDirectory, path, false);
        }

        private static string GetUrl(string route, string fileDirectory, string path)
        {
            // The path is always sent, escaped. The directory is added only when it is non-empty,
            // so route File/Get with no directory and path a b gives File/Get?path=a%20b.
            string url = route + "?path=" + Uri.EscapeDataString(path);
            if (!string.IsNullOrEmpty(fileDirectory))
                url += "&directory=" + Uri.EscapeDataString(fileDirectory);
            return url;
        }
    }
}
