/*
 * Entry point that runs one update check and any resulting download.
 */
namespace PluginUpdater {
    class Program {
        static void Main(string[] args) {
            UpdateManager updater = new UpdateManager();
            updater.GetUpdate();
        }
    }
}
