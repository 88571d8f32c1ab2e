/*
 * A Json.NET converter that writes any Image as a Base64 string of its PNG encoding and reads such
 * a string back into a new Bitmap.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using Newtonsoft.Json;

namespace TorvoBex.Utility
{
    /// <summary>
    /// 图片与Base64(PNG)之间的Json转换
    /// </summary>
    public class BitMapConverter : JsonConverter
    {
        public override bool CanConvert(Type objectType)
        {
            // Matches Image and every subclass, so Bitmap properties also go through this
            // converter.
            return typeof(Image).IsAssignableFrom(objectType);
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            using (var ms = new MemoryStream())
            {
                ((Image)value).Save(ms, ImageFormat.Png);
                // PNG is lossless, so the pixels survive a round trip, though the original file
                // format does not.
                writer.WriteValue(Convert.ToBase64String(ms.ToArray()));
            }
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            var text = reader.Value as string;
            // A JSON null or empty string gives a null image instead of failing in
            // FromBase64String.
            if (string.IsNullOrEmpty(text))
            {
                return null;
            }
            using (var ms = new MemoryStream(Convert.FromBase64String(text)))
            using (var image = Image.FromStream(ms))
            {
                // Copies into a new Bitmap because an image from FromStream needs its stream kept
                // open. The copy lets both the stream and the temporary image be disposed here.
                return new Bitmap(image);
            }
        }
    }
}
