namespace PluginUpdater {
    class Program {
        static void Main(string[] args) {
            UpdateManager program = new UpdateManager();
            program.GetUpdate();
        }
    }
}
