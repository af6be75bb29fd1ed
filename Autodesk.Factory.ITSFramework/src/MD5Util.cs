using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

public static class MD5Util
{
    private static string BytesToString(byte[] bytes)
    {
        // Each hash byte becomes two uppercase hex digits with no separators. For example, {0xAB,
        // 0x01} gives "AB01", and a 16-byte MD5 gives 32 characters.
        string hex = BitConverter.ToString(bytes).Replace("-", string.Empty);
        return hex;
    }

    public static string CalcMD5(byte[] bytes)
    {
        byte[] hash = null;
        MD5 md5 = null;
        hash = null;
        md5 = MD5.Create();
        hash = md5.ComputeHash(bytes);
        md5.Dispose();
        string result = BytesToString(hash);
        return result;
    }

    public static string CalcMD5(Stream stream)
    {
        byte[] hash = null;
        MD5 md5 = null;
        hash = null;
        md5 = MD5.Create();
        // Hashes from the stream's current position to its end. The stream is neither rewound nor
        // closed here.
        hash = md5.ComputeHash(stream);
        md5.Dispose();
        string result = BytesToString(hash);
        return result;
    }

    public static string CalcMD5(FileInfo fileName)
    {
        FileStream stream = null;
        string hash = null;
        string result = null;
        // Throws if the file does not exist. FileShare.Read lets other readers open the file but
        // blocks writers while it is hashed.
        FileStream openedStream = new FileStream(fileName.FullName, FileMode.Open, FileAccess.Read, FileShare.Read);
        bool completed = false;
        try
        {
            stream = openedStream;
            hash = CalcMD5(stream);
            completed = true;
        }
        finally
        {
            if (!completed)
            {
                ((IDisposable)stream).Dispose();
            }
        }
        ((IDisposable)stream).Dispose();
        result = hash;
        return result;
    }

    public static string CalcMD5(string inputString)
    {
        byte[] bytes = null;
        // Encoding.Unicode is UTF-16 little-endian, so "A" hashes the bytes 41 00. The result
        // therefore differs from a hash of the UTF-8 bytes of the same text.
        bytes = Encoding.Unicode.GetBytes(inputString);
        string result = CalcMD5(bytes);
        return result;
    }
}
