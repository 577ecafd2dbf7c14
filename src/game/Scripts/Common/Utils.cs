/*
 * Formats race times as mm:ss.hh and converts strings to UTF-8 bytes and back, optionally through
 * GZip. ConvertBytes2String reverses ConvertString2Bytes only when both calls get the same
 * compress flag.
 */
using System.IO;
using System.IO.Compression;
using System.Text;

public class Utils
{
    // 83.456 -> "01:23.46"
    public static string ConvertTime2String(float seconds)
    {
        // a time below 0 is no time (a racer that did not finish)
        if (seconds < 0)
        {
            return "--:--.--";
        }
        // Rounding to whole hundredths first keeps the carries right: 59.999 becomes 6000
        // hundredths and prints 01:00.00. Minutes are not wrapped, so 6000 s prints 100:00.00.
        int hundredths = (int)System.Math.Round(seconds * 100.0);
        int minutes = hundredths / 6000;
        int secs = hundredths / 100 % 60;
        return string.Format("{0:D2}:{1:D2}.{2:D2}", minutes, secs, hundredths % 100);
    }

    // UTF-8, GZip-compressed when compress is true
    public static byte[] ConvertString2Bytes(string s, bool compress)
    {
        byte[] bytes = Encoding.UTF8.GetBytes(s);
        if (!compress)
        {
            return bytes;
        }
        using (MemoryStream output = new MemoryStream())
        {
            using (GZipStream gzip = new GZipStream(output, CompressionMode.Compress))
            {
                // Leaving the inner using flushes the last compressed block into output before
                // ToArray. ToArray still works on the closed MemoryStream.
                gzip.Write(bytes, 0, bytes.Length);
            }
            return output.ToArray();
        }
    }

    public static string ConvertBytes2String(byte[] bytes, bool compress)
    {
        if (!compress)
        {
            return Encoding.UTF8.GetString(bytes);
        }
        using (GZipStream gzip = new GZipStream(new MemoryStream(bytes), CompressionMode.Decompress))
        using (MemoryStream output = new MemoryStream())
        {
            gzip.CopyTo(output);
            return Encoding.UTF8.GetString(output.ToArray());
        }
    }
}
