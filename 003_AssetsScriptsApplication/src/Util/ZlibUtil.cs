/*
 * Converts between plain bytes or UTF-8 strings and zlib-compressed bytes or their Base64 text.
 * Every public method ends in ByteArrayToDeflateByteArray or DeflateByteArrayToByteArray, chaining
 * the private UTF-8 and Base64 helpers before or after. Both core routines wrap an output
 * MemoryStream in a ZlibStream and push the input through CopyStream, so decompressing what a
 * compress method produced gives back the original data.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using Ionic.Zlib;

namespace Assets.Scripts.Application.Util
{
  public static class ZlibUtil
  {
    private const int CopyBufferLength = 1024;
    /// <summary>
    /// One 1024-byte buffer held in a static field and reused by every CopyStream call instead of
    /// allocating per call.
    /// </summary>
    private static byte[] CopyBuffer = new byte[CopyBufferLength];

    /// <summary>
    /// ByteArray -> 圧縮ByteArray
    /// </summary>
    /// <param name="bytes"></param>
    /// <returns></returns>
    public static byte[] ByteArrayToDeflateByteArray(byte[] bytes)
    {
      using (MemoryStream outputByteStream = new MemoryStream())
      {
        // ZlibStream writes zlib framing (a header and an Adler-32 checksum around the deflate
        // data); with leaveOpen true, closing it at the end of this inner using emits the final
        // block and checksum while outputByteStream stays open for ToArray.
        using (ZlibStream zipByteStream = new ZlibStream(outputByteStream, CompressionMode.Compress, CompressionLevel.BestCompression, true))
        using (MemoryStream inputByteStream = ByteArrayToStream(bytes))
        {
          CopyStream(inputByteStream, zipByteStream);
        }
        return outputByteStream.ToArray();
      }
    }

    /// <summary>
    /// string -> 圧縮ByteArray
    /// </summary>
    /// <param name="s"></param>
    /// <returns></returns>
    public static byte[] StringToDeflateByteArray(string s)
    {
      return ByteArrayToDeflateByteArray(StringToByteArray(s));
    }

    /// <summary>
    /// ByteArray -> 圧縮Base64String
    /// </summary>
    /// <param name="bytes"></param>
    /// <returns></returns>
    public static string ByteArrayToDeflateBase64String(byte[] bytes)
    {
      return ByteArrayToBase64String(ByteArrayToDeflateByteArray(bytes));
    }

    /// <summary>
    /// string -> 圧縮Base64String
    /// </summary>
    /// <param name="s"></param>
    /// <returns></returns>
    public static string StringToDeflateBase64String(string s)
    {
      return ByteArrayToBase64String(StringToDeflateByteArray(s));
    }

    /// <summary>
    /// 圧縮ByteArray -> 解凍ByteArray
    /// </summary>
    /// <param name="bytes"></param>
    /// <returns></returns>
    public static byte[] DeflateByteArrayToByteArray(byte[] bytes)
    {
      using (MemoryStream outputByteStream = new MemoryStream())
      {
        // In Decompress mode, writing compressed bytes into the ZlibStream pushes inflated bytes
        // to outputByteStream; the input must be zlib-framed, as the compress methods produce.
        using (ZlibStream zipByteStream = new ZlibStream(outputByteStream, CompressionMode.Decompress, true))
        using (MemoryStream inputByteStream = ByteArrayToStream(bytes))
        {
          CopyStream(inputByteStream, zipByteStream);
        }
        return outputByteStream.ToArray();
      }
    }

    /// <summary>
    /// 圧縮ByteArray -> 解凍string
    /// </summary>
    /// <param name="bytes"></param>
    /// <returns></returns>
    public static string DeflateByteArrayToString(byte[] bytes)
    {
      return ByteArrayToString(DeflateByteArrayToByteArray(bytes));
    }

    /// <summary>
    /// 圧縮Base64String -> 解凍ByteArray
    /// </summary>
    /// <param name="base64"></param>
    /// <returns></returns>
    public static byte[] DeflateBase64StringToByteArray(string base64)
    {
      return DeflateByteArrayToByteArray(Base64StringToByteArray(base64));
    }

    /// <summary>
    /// 圧縮Base64String -> 解凍string
    /// </summary>
    /// <param name="base64"></param>
    /// <returns></returns>
    public static string DeflateBase64StringToString(string base64)
    {
      return DeflateByteArrayToString(Base64StringToByteArray(base64));
    }


    private static MemoryStream ByteArrayToStream(byte[] bytes)
    {
      return new MemoryStream(bytes);
    }

    private static void CopyStream(Stream src, Stream dest)
    {
      int read;
      // Reads up to 1024 bytes per pass until Read returns 0; for example, a 2500-byte input is
      // written as 1024, 1024 and 452 bytes.
      while((read = src.Read(CopyBuffer, 0, CopyBufferLength)) > 0 )
      {
        dest.Write(CopyBuffer, 0, read);
      }
      dest.Flush();
    }


    private static byte[] StringToByteArray(string s)
    {
      // Encodes as UTF-8 without a byte-order mark; a null string throws ArgumentNullException.
      return UTF8Encoding.UTF8.GetBytes(s);
    }

    private static string ByteArrayToString(byte[] bytes)
    {
      // Invalid UTF-8 sequences become U+FFFD replacement characters instead of throwing.
      return UTF8Encoding.UTF8.GetString(bytes);
    }

    private static string ByteArrayToBase64String(byte[] bytes)
    {
      return Convert.ToBase64String(bytes);
    }

    private static byte[] Base64StringToByteArray(string base64)
    {
      // Throws FormatException when the text is not valid Base64, before any decompression runs.
      return Convert.FromBase64String(base64);
    }
  }
}
