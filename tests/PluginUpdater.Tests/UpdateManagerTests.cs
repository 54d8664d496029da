/*
 * Tests the updater end to end: a local HTTP listener answers requests ending in ".txt" with the
 * version string and all other requests with a three-byte payload. The updater runs as a child
 * process pointed at that server, and its output and any downloaded file are checked.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using Xunit;

public class UpdateManagerTests {
    [Theory]
    [InlineData("", "CurVersion")]
    [InlineData("1", "CurVersion")]
    [InlineData("2", "Download Complete")]
    public void GetUpdateDownloadsOnlyANewVersion(string version, string expected) {
        byte[] update = { 1, 2, 3 };
        HttpListener listener = new HttpListener();
        listener.Prefixes.Add("http://127.0.0.1:8123/");
        listener.Start();
        Task.Run(() => {
            while (true) {
                HttpListenerContext context = listener.GetContext();
                context.Response.Close(context.Request.RawUrl.EndsWith(".txt") ? Encoding.ASCII.GetBytes(version) : update, false);
            }
        });
        string dir = Directory.CreateTempSubdirectory().FullName;
        // The script command runs the updater under a pseudo-terminal and discards its typescript
        // to /dev/null.
        ProcessStartInfo info = new ProcessStartInfo("script", "-qec \"dotnet " + AppContext.BaseDirectory + "PluginUpdater.dll\" /dev/null") { WorkingDirectory = dir, RedirectStandardInput = true, RedirectStandardOutput = true };
        info.Environment["UPDATE_SERVER"] = "http://127.0.0.1:8123";
        Process process = Process.Start(info);
        // A newline on standard input lets a pending line read return.
        process.StandardInput.WriteLine();
        // This blocks until the child closes its output.
        string output = process.StandardOutput.ReadToEnd();
        listener.Stop();
        Assert.Contains(expected, output);
        string path = dir + "/PluginUpdater(1).exe";
        // Only version "2" should leave a file matching the payload; "" and "1" must leave none.
        if (version != "2") Assert.False(File.Exists(path));
        else Assert.Equal(update, File.ReadAllBytes(path));
    }
}
