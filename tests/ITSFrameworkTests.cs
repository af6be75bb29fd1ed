/*
 * Checks that MD5Util.CalcMD5 gives the same uppercase hex digest for a file and for the same
 * bytes in memory. It also compares a string and a repositioned stream against fixed digests, and
 * expects a missing file to throw FileNotFoundException.
 */
using System.IO;
using System.Text;
using Xunit;

public class ITSFrameworkTests
{
    [Fact]
    public void TheHashOfAFileIsTheHashOfItsBytes()
    {
        string path = Path.GetTempFileName();
        File.WriteAllText(path, "hello world");
        try
        {
            Assert.Equal("5EB63BBBE01EEED093CB22BB8F5ACDC3", MD5Util.CalcMD5(new FileInfo(path)));
            Assert.Equal("5EB63BBBE01EEED093CB22BB8F5ACDC3", MD5Util.CalcMD5(Encoding.ASCII.GetBytes("hello world")));
        }
        finally
        {
            File.Delete(path);
        }
    }

    [Fact]
    public void TheHashOfAStringIsOverItsUtf16Bytes()
    {
        Assert.Equal("8214D1003F68A7D9B0356C0CBD7EEE1A", MD5Util.CalcMD5("A"));
    }

    [Fact]
    public void TheHashOfAStreamStartsAtItsPosition()
    {
        MemoryStream stream = new MemoryStream(Encoding.ASCII.GetBytes("hello world"));
        // Position 3 skips "hel", so the expected digest differs from the whole-string one above.
        stream.Position = 3;

        Assert.Equal("B0ECA1AE23D301C7FD2F0EFE57E87CCD", MD5Util.CalcMD5(stream));
    }

    [Fact]
    public void AMissingFileThrows()
    {
        Assert.Throws<FileNotFoundException>(() => MD5Util.CalcMD5(new FileInfo(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName()))));
    }
}
