/*
 * Runs the built CoHFEW.exe under mono as its own process, in a temporary game folder that holds
 * only the shipped locale. HOME points at a temporary home whose save folder holds Steam-enabled
 * settings and a given fewlocal.dat. One test checks the log and the rewritten statistics after a
 * normal exit. The other breaks the statistics and checks that the process stays waiting on the
 * error dialog.
 */
using System.Diagnostics;
using System.IO;
using System.Linq;

using Xunit;

namespace FarEastMod.Tests
{
    /// <summary>
    /// Runs the built program in a game folder of its own, with a home of its own, as a player starts it.
    /// </summary>
    public class StartTests
    {
        private static Process Start(string fewlocal, out string gameFolder, out string saveFolder)
        {
            gameFolder = GameFolder.NewTempFolder();
            File.Copy("Locale.ini", Path.Combine(gameFolder, "Locale.ini"));
            string ucs = "Far_East_Mod/Locale/English/Far_East_Mod.English.ucs";
            Directory.CreateDirectory(Path.GetDirectoryName(Path.Combine(gameFolder, ucs)));
            File.Copy(ucs, Path.Combine(gameFolder, ucs));

            string home = GameFolder.NewTempFolder();
            saveFolder = GameFolder.SaveFolderIn(home);
            Directory.CreateDirectory(saveFolder);
            // enable_steam=1 makes Main take the branch that stores the statistics.
            File.WriteAllText(Path.Combine(saveFolder, "settings.data"), "enable_steam=1\n");
            File.WriteAllText(Path.Combine(saveFolder, "fewlocal.dat"), fewlocal);

            ProcessStartInfo info = new ProcessStartInfo("mono", '"' + Path.GetFullPath("CoHFEW.exe") + '"')
            {
                WorkingDirectory = gameFolder,
                UseShellExecute = false,
            };
            // Under mono the user's Personal folder follows HOME, so the save folder resolves
            // inside this temporary home.
            info.EnvironmentVariables["HOME"] = home;
            return Process.Start(info);
        }

        [Fact]
        public void StartLoadsLocaleAndSettingsAndSavesStatistics()
        {
            string gameFolder, saveFolder;
            using (Process start = Start("fe_pinned=3\nfe_pinned=4\nfe_kamikaze=2\n", out gameFolder, out saveFolder))
            {
                Assert.True(start.WaitForExit(60000));
                Assert.Equal(0, start.ExitCode);
            }
            // The locale timing line is filtered out because its text varies from run to run.
            Assert.Equal(new[]
            {
                "[Info]\t\tLoading locale: Far_East_Mod/Locale/English/Far_East_Mod.English.ucs",
                "[Info]\t\tLoaded Settings",
                "[Info]\t\tSaved all statistics",
            }, File.ReadAllLines(Path.Combine(gameFolder, "CoHFEW.exe.log")).Where(l => !l.Contains("Loaded locale in")));
            // The duplicate fe_pinned collapses to its first value, 3.
            Assert.Equal(new[] { "fe_pinned=3", "fe_kamikaze=2" }, File.ReadAllLines(Path.Combine(saveFolder, "fewlocal.dat")));
        }

        [Fact]
        public void StartLogsFatalAndKeepsErrorDialogOpenWhenStatisticsAreBroken()
        {
            // "three" is not a number, so reading the statistics throws a FormatException, which
            // Main logs as fatal before showing the dialog.
            using (Process start = Start("fe_pinned=three\n", out string gameFolder, out string saveFolder))
            {
                // The error-report dialog is modal: the program waits on it until it is closed.
                Assert.False(start.WaitForExit(8000));
                // Still running after 8 s shows it is blocked on the dialog. Killing it ends the
                // run before the log is read.
                start.Kill();
                string log = File.ReadAllText(Path.Combine(gameFolder, "CoHFEW.exe.log"));
                Assert.Contains("[Fatal]\t\tSystem.FormatException", log);
                Assert.DoesNotContain("Saved all statistics", log);
            }
        }
    }
}
