/*
 * Checks an update server's version text and, when it is non-empty and differs from the local
 * version, downloads an executable into the working directory. GetUpdate drives the flow and
 * DownloadUpdate blocks until the file is saved.
 */
using System;
using System.Net;
using System.IO;
using System.ComponentModel;

namespace PluginUpdater {
    class UpdateManager {


        private string curVersion = "1";
        private string newVersion = "";
        /// <summary>
        /// Read once per instance; if the variable is unset, the fixed host is used.
        /// </summary>
        private string server = Environment.GetEnvironmentVariable("UPDATE_SERVER") ?? "https://updates.example";
        public void DownloadUpdate() {
            string url = server + "/AutoUpdate.exe";
            WebClient wc = new WebClient( );
            wc.DownloadFileCompleted+=new AsyncCompletedEventHandler(wc_DownloadFileCompleted);
            // Wait blocks the caller until the download task ends, rethrowing any failure as an
            // AggregateException.
            wc.DownloadFileTaskAsync(new Uri(url),Directory.GetCurrentDirectory()+"/PluginUpdater(1).exe").Wait();
        }

        void wc_DownloadFileCompleted(object sender, AsyncCompletedEventArgs e) {
            Console.WriteLine("Download Complete");
            Console.WriteLine(Directory.GetCurrentDirectory()+"/PluginUpdater(1).exe");
            Console.ReadKey();
        }

        public void GetUpdate() {
            System.Net.WebClient wc = new System.Net.WebClient();
            string webData = wc.DownloadString(server + "/AutoUpdaterVersion.txt");
            newVersion = webData;
            Console.WriteLine("CurVersion");
            Console.WriteLine(newVersion);

            string compareData = "";

            // Exact string comparison, so an empty response or the text "1" skips the download.
            if (newVersion != compareData && newVersion != curVersion) {

                DownloadUpdate();
            }
        }
    }
}
