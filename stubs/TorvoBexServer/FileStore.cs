// Stand-in for the TorvoBex application server: its file storage (login logos, attachments).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace TorvoBexServer
{
    /// <summary>
    /// files\ 下的公开文件(登录图片)与附件; 上传的附件保存在内存, 随数据文件附带的附件在 files\attachments 下
    /// </summary>
    public static class FileStore
    {
        private static readonly Dictionary<string, byte[]> uploaded = new Dictionary<string, byte[]>();

        /// <summary>
        /// files 目录下的文件全路径, 名称不合法或文件不存在时为null
        /// </summary>
        public static string PublicFile(string name)
        {
            if (!IsPlainName(name))
            {
                return null;
            }
            string path = Path.Combine(Store.DataDirectory, "files", name);
            return File.Exists(path) ? path : null;
        }

        /// <summary>
        /// 保存上传的附件, 返回存储路径("0"开头的文件名)
        /// </summary>
        public static string Save(string fileName, byte[] content)
        {
            string extension = Path.GetExtension(fileName ?? "").ToLower();
            string path = "0" + DateTime.Now.ToString("yyyyMMdd") + "_" + Guid.NewGuid().ToString("N") + extension;
            uploaded[path] = content;
            return path;
        }

        public static byte[] Read(string path)
        {
            byte[] data;
            if (uploaded.TryGetValue(path ?? "", out data))
            {
                return data;
            }
            if (!IsPlainName(path))
            {
                return null;
            }
            string file = Path.Combine(Store.DataDirectory, "files", "attachments", path);
            return File.Exists(file) ? File.ReadAllBytes(file) : null;
        }

        public static byte[] Image(string path)
        {
            var data = Read(path);
            if (data != null)
            {
                LoadImage(data).Dispose();
            }
            return data;
        }

        /// <summary>
        /// 等比缩放到不超过 160×160 的PNG
        /// </summary>
        public static byte[] Thumbnail(string path)
        {
            var data = Read(path);
            if (data == null)
            {
                return null;
            }
            using (var image = LoadImage(data))
            {
                double scale = Math.Min(1.0, 160.0 / Math.Max(image.Width, image.Height));
                int width = Math.Max(1, (int)(image.Width * scale));
                int height = Math.Max(1, (int)(image.Height * scale));
                using (var thumb = new Bitmap(width, height))
                using (var ms = new MemoryStream())
                {
                    using (var g = Graphics.FromImage(thumb))
                    {
                        g.DrawImage(image, 0, 0, width, height);
                    }
                    thumb.Save(ms, ImageFormat.Png);
                    return ms.ToArray();
                }
            }
        }

        private static System.Drawing.Image LoadImage(byte[] data)
        {
            try
            {
                using (var ms = new MemoryStream(data))
                using (var image = System.Drawing.Image.FromStream(ms))
                {
                    return new Bitmap(image);
                }
            }
            catch (ArgumentException)
            {
                throw new ServiceException("该文件不是图片！");
            }
        }

        private static bool IsPlainName(string name)
        {
            return !string.IsNullOrEmpty(name) && name.IndexOfAny(new[] { '/', '\\', ':' }) < 0 && name != "." && name != ".."
                && name.IndexOfAny(Path.GetInvalidFileNameChars()) < 0;
        }
    }
}
