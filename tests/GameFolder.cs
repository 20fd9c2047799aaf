using System;
using System.IO;

using Xunit;

// The launcher keeps its state in files of the working directory and of the user's folder: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace FarEastMod.Tests
{
    /// <summary>
    /// The folders the launcher reads: the game folder it runs in (the test output, which the build fills)
    /// and its save folder under the user's documents.
    /// </summary>
    static class GameFolder
    {
        public static readonly string GameLogs = GameLogsIn(Environment.GetFolderPath(Environment.SpecialFolder.Personal));
        public static readonly string SaveFolder = SaveFolderIn(Environment.GetFolderPath(Environment.SpecialFolder.Personal));

        public static string GameLogsIn(string home)
        {
            return Path.Combine(home, "my games", "Company of Heroes Relaunch");
        }

        public static string SaveFolderIn(string home)
        {
            return Path.Combine(GameLogsIn(home), "Savegames", "Far_East_Mod");
        }

        public static string NewTempFolder()
        {
            string path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(path);
            return path;
        }

        public static void WriteSaveFile(string name, string text)
        {
            Directory.CreateDirectory(SaveFolder);
            File.WriteAllText(Path.Combine(SaveFolder, name), text);
        }
    }
}
