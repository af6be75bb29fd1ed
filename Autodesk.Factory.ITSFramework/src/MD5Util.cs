/*
 * Computes MD5 digests and returns them as 32-character uppercase hex strings. The file and string
 * overloads funnel into the stream and byte-array versions.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

public static class MD5Util
{
    private static string BytesToString(byte[] bytes)
    {
        // BitConverter gives "AB-CD-…", and removing the dashes leaves two hex digits per byte.
        return BitConverter.ToString(bytes).Replace("-", string.Empty);
    }

    public static string CalcMD5(byte[] bytes)
    {
        MD5 md5 = MD5.Create();
        byte[] hash = md5.ComputeHash(bytes);
        md5.Dispose();
        return BytesToString(hash);
    }

    public static string CalcMD5(Stream stream)
    {
        MD5 md5 = MD5.Create();
        byte[] hash = md5.ComputeHash(stream);
        md5.Dispose();
        return BytesToString(hash);
    }

    public static string CalcMD5(FileInfo fileName)
    {
        // FileShare.Read lets other readers keep the file open while it is hashed.
        using (FileStream stream = new FileStream(fileName.FullName, FileMode.Open, FileAccess.Read, FileShare.Read))
        {
            return CalcMD5(stream);
        }
    }

    public static string CalcMD5(string inputString)
    {
        // Hashes the UTF-16 little-endian bytes, so the result differs from an MD5 of the same
        // text in UTF-8.
        byte[] bytes = Encoding.Unicode.GetBytes(inputString);
        return CalcMD5(bytes);
    }
}
