/*
 * Runs a Python FTP server on the loopback address as an xUnit class fixture, which all the tests
 * in ServerIOTests share. The tests drive Program.Main's upload, download and delete verbs against
 * that server and compare the files on both sides. Each test captures what Main prints by
 * redirecting Console output. It also points LoginDates.TheFile into its own local folder, so the
 * login log stays out of the server's folder.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Threading;
using Peulot_Heshbon.Code;
using Xunit;

/// <summary>
/// The FTP server of tests/ftpserver.py on a free port of 127.0.0.1, serving a new temporary folder.
/// </summary>
public class FtpServer : IDisposable
{
    public readonly string Folder = Directory.CreateTempSubdirectory().FullName;
    public readonly string Uri;
    readonly Process process;

    public FtpServer()
    {
        // Binding port 0 makes the operating system choose a free port. Stopping the listener
        // frees that port for the Python server to take.
        TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        int port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        process = Process.Start("/usr/bin/python3",
            new[] { Path.Combine(AppContext.BaseDirectory, "ftpserver.py"), Folder, port.ToString() });
        Uri = "ftp://127.0.0.1:" + port + "/";
        // Polls every 100 ms until some TCP listener holds the port, or stops at once if the
        // Python process has exited.
        while (!process.HasExited && IPGlobalProperties.GetIPGlobalProperties().GetActiveTcpListeners().All(e => e.Port != port))
            Thread.Sleep(100);
    }

    public void Dispose()
    {
        process.Kill();
    }
}

public class ServerIOTests : IClassFixture<FtpServer>
{
    /// <summary>
    /// All 256 byte values, so any byte changed in transfer shows up as a mismatch.
    /// </summary>
    static readonly byte[] everyByte = Enumerable.Range(0, 256).Select(b => (byte)b).ToArray();
    readonly FtpServer server;
    readonly string local = Directory.CreateTempSubdirectory().FullName;

    public ServerIOTests(FtpServer server)
    {
        this.server = server;
        LoginDates.TheFile = Path.Combine(local, "PeulotHeshbon", "login.avi");
    }

    static string Run(params string[] args)
    {
        StringWriter output = new StringWriter();
        // Console.SetOut replaces the output for the whole process. Trim drops the newline that
        // WriteLine adds.
        Console.SetOut(output);
        Program.Main(args);
        return output.ToString().Trim();
    }

    [Fact]
    public void UploadPutsTheSameBytesOnTheServer()
    {
        File.WriteAllBytes(Path.Combine(local, "up.bin"), everyByte);
        Assert.Equal("True", Run("upload", Path.Combine(local, "up.bin"), server.Uri + "up.bin"));
        Assert.Equal(everyByte, File.ReadAllBytes(Path.Combine(server.Folder, "up.bin")));
        // UploadFile1 takes the URI first and the local path second, the reverse of the upload
        // verb's order.
        ServerIO.UploadFile1(server.Uri + "up1.bin", Path.Combine(local, "up.bin"));
        Assert.Equal(everyByte, File.ReadAllBytes(Path.Combine(server.Folder, "up1.bin")));
    }

    [Fact]
    public void DownloadBringsTheSameBytesBack()
    {
        File.WriteAllBytes(Path.Combine(server.Folder, "down.bin"), everyByte);
        Assert.Equal("True", Run("download", server.Uri + "down.bin", Path.Combine(local, "down.bin")));
        Assert.Equal(everyByte, File.ReadAllBytes(Path.Combine(local, "down.bin")));
    }

    [Fact]
    public void DeleteRemovesTheFile()
    {
        File.WriteAllBytes(Path.Combine(server.Folder, "gone.bin"), everyByte);
        // Only the end of the output must be True, so delete may print more before it.
        Assert.EndsWith("True", Run("delete", server.Uri + "gone.bin"));
        Assert.False(File.Exists(Path.Combine(server.Folder, "gone.bin")));
    }

    [Fact]
    public void MissingFileAndNonFtpUriGiveFalse()
    {
        // An absent remote file and a non-FTP URI must both end with Main printing False.
        Assert.Equal("False", Run("download", server.Uri + "missing.bin", Path.Combine(local, "missing.bin")));
        Assert.Equal("False", Run("delete", "http://127.0.0.1/gone.bin"));
    }
}
