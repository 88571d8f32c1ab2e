// Stand-in for the FontAwesome icon library (not served by any registry): draws the three outline
// glyphs TreeListExt uses as plain 16x16 shapes with System.Drawing.
using System.Drawing;
using System.Drawing.Drawing2D;

namespace FontAwesome
{
    public enum Type
    {
        FolderOpenO,
        FolderO,
        FileO
    }

    public class Properties
    {
        private readonly Type type;

        public Properties(Type type)
        {
            this.type = type;
            ForeColor = Color.Black;
        }

        public Color ForeColor { get; set; }

        public Image AsImage()
        {
            var bitmap = new Bitmap(16, 16);
            using (var g = Graphics.FromImage(bitmap))
            using (var pen = new Pen(ForeColor, 1.5f))
            {
                g.SmoothingMode = SmoothingMode.AntiAlias;
                g.Clear(Color.Transparent);
                switch (type)
                {
                    case Type.FolderO:
                        g.DrawPolygon(pen, new[] { new PointF(1, 3), new PointF(6, 3), new PointF(8, 5), new PointF(15, 5), new PointF(15, 14), new PointF(1, 14) });
                        break;
                    case Type.FolderOpenO:
                        g.DrawLines(pen, new[] { new PointF(2, 14), new PointF(1, 14), new PointF(1, 3), new PointF(6, 3), new PointF(8, 5), new PointF(13, 5), new PointF(13, 8) });
                        g.DrawPolygon(pen, new[] { new PointF(4, 8), new PointF(15, 8), new PointF(12, 14), new PointF(1, 14) });
                        break;
                    case Type.FileO:
                        g.DrawPolygon(pen, new[] { new PointF(3, 1), new PointF(10, 1), new PointF(13, 4), new PointF(13, 15), new PointF(3, 15) });
                        g.DrawLines(pen, new[] { new PointF(10, 1), new PointF(10, 4), new PointF(13, 4) });
                        break;
                }
            }
            return bitmap;
        }
    }
}
