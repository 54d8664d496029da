using System;
using System.Net;
using System.IO;
using System.ComponentModel;

namespace PluginUpdater {
    class UpdateManager {


        private string curVersion = "1";
        private string newVersion = "";
        public void DownloadUpdate() {
            string url = "https://updates.example/AutoUpdate.exe";
            WebClient wc = new WebClient( );
            wc.DownloadFileCompleted+=new AsyncCompletedEventHandler(wc_DownloadFileCompleted);
            wc.DownloadFileAsync(new Uri(url),Directory.GetCurrentDirectory()+"/PluginUpdater(1).exe");
        }

        void wc_DownloadFileCompleted(object sender, AsyncCompletedEventArgs e) {
            Console.WriteLine("Download Complete");
            Console.WriteLine(Directory.GetCurrentDirectory()+"/PluginUpdater(1).exe");
            Console.ReadKey();
        }

        public void GetUpdate() {
            System.Net.WebClient wc = new System.Net.WebClient();
            string webData = wc.DownloadString("https://updates.example/AutoUpdaterVersion.txt");
            newVersion = webData;
            Console.WriteLine("CurVersion");
            Console.WriteLine(newVersion);

            string compareData = "";

            if (newVersion != compareData) {

                DownloadUpdate();
            }
        }
    }
}
