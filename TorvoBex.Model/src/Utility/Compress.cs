/*
 * Gzip helpers: Zip compresses a whole byte array in memory, and UnZip wraps a stream for reading
 * decompressed data.
 */
using System.IO;
using System.IO.Compression;

namespace TorvoBex.Utility
{
    /// <summary>
    /// gzip压缩
    /// </summary>
    public static class Compress
    {
        public static byte[] Zip(byte[] data)
        {
            using (var ms = new MemoryStream())
            {
                using (var zip = new GZipStream(ms, CompressionMode.Compress))
                {
                    zip.Write(data, 0, data.Length);
                }
                // Read only after the GZipStream is disposed, which writes the gzip footer.
                // ToArray still works on the closed MemoryStream.
                return ms.ToArray();
            }
        }

        public static Stream UnZip(Stream stream)
        {
            // The caller owns the returned stream, and disposing it also closes the wrapped
            // stream.
            return new GZipStream(stream, CompressionMode.Decompress);
        }
    }
}
