/*
 * Packs a whole file with LZMA and unpacks it back. The compressor writes the encoder's
 * properties, then the original length as a BitConverter long, then the compressed bytes. The
 * decompressor reads those 13 header bytes back and hands the rest to an LzmaStream.
 */
using System;
using System.IO;
using SharpCompress.Compressors.LZMA;

/// <summary>
/// 回放文件的LZMA压缩：5字节属性、8字节原长度、压缩数据
/// </summary>
public class CompressAndDecompress
{
    public static void CompressFileLZMA(string inFile, string outFile)
    {
        byte[] data = File.ReadAllBytes(inFile);
        MemoryStream packed = new MemoryStream();
        LzmaStream lzma = new LzmaStream(new LzmaEncoderProperties(), false, packed);
        byte[] properties = lzma.Properties;
        lzma.Write(data, 0, data.Length);
        // Dispose flushes the encoder, so packed is complete only after this line and must be read
        // after it.
        lzma.Dispose();

        using (FileStream output = File.Create(outFile))
        {
            output.Write(properties, 0, properties.Length);
            output.Write(BitConverter.GetBytes((long)data.Length), 0, 8);
            byte[] bytes = packed.ToArray();
            output.Write(bytes, 0, bytes.Length);
        }
    }

    public static void DecompressFileLZMA(string inFile, string outFile)
    {
        using (FileStream input = File.OpenRead(inFile))
        {
            byte[] properties = new byte[5];
            input.ReadExactly(properties, 0, 5);
            byte[] size = new byte[8];
            input.ReadExactly(size, 0, 8);
            // The compressed size is the file length minus the 13-byte header; the stored length
            // tells the decoder how many bytes to produce.
            using (LzmaStream lzma = new LzmaStream(properties, input, input.Length - 13, BitConverter.ToInt64(size, 0)))
            using (FileStream output = File.Create(outFile))
            {
                lzma.CopyTo(output);
            }
        }
    }
}
