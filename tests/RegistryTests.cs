/*
 * Checks the two registries kept in the save folder. SettingsRegistry reads settings.data and
 * writes it back in the same key=value lines under a fresh "Last Saved" header.
 * AchievementRegistry reads fewlocal.dat and stores its stats both to SteamUserStats and back to
 * that file.
 */
using System.IO;
using System.Linq;

using FarEastMod.Registry;

using Steamworks;

using Xunit;

namespace FarEastMod.Tests
{
    public class RegistryTests
    {
        [Fact]
        public void SettingsAreReadAndSavedBackInTheSameForm()
        {
            // SettingsRegistry loads once a process, on first use: this is the only test that uses it.
            string[] written = { "# Last Saved: earlier", "ingame_settings=0", "enable_steam=0", "enable_dlc_camera=1",
                "always_show_configuration=0", "has_shown_configuration_first=1" };
            // ingame_settings=0 is expected to read as IngameSettings.Recommended.
            GameFolder.WriteSaveFile("settings.data", string.Join("\n", written) + "\n");

            Assert.Equal(IngameSettings.Recommended, SettingsRegistry.IngameSettings);
            Assert.Equal(BOOL.FALSE, SettingsRegistry.EnableSteam);
            Assert.Equal(BOOL.TRUE, SettingsRegistry.EnableCamera);
            SettingsRegistry.SaveSettings();

            string[] saved = File.ReadAllLines(Path.Combine(GameFolder.SaveFolder, "settings.data"));
            Assert.StartsWith("# Last Saved: ", saved[0]);
            // Apart from the header, every line comes back in the same order with the same value.
            Assert.Equal(written.Skip(1), saved.Skip(1));

            // As on a first run, the save folder is not there yet when the settings are saved.
            Directory.Delete(GameFolder.SaveFolder, true);
            // SaveSettings must create the missing save folder itself.
            SettingsRegistry.SaveSettings();
            Assert.Equal(saved.Skip(1), File.ReadAllLines(Path.Combine(GameFolder.SaveFolder, "settings.data")).Skip(1));
        }

        [Fact]
        public void AchievementsAreReadSetAndStoredToSteamAndFile()
        {
            // fe_pinned appears twice: the first value, 120, is kept, and the file is later
            // rewritten with one line for it.
            GameFolder.WriteSaveFile("fewlocal.dat", "fe_pinned=120\nfe_pinned=5\nfe_kamikaze=7\n");
            AchievementRegistry achievements = new AchievementRegistry();
            Assert.Equal(120, achievements.GetStatValue("fe_pinned"));
            // A stat absent from the file reads 0.
            Assert.Equal(0, achievements.GetStatValue("fe_chemistry"));
            Assert.Equal(500u, achievements.GetMax("fe_pinned"));
            // A name the registry does not know gets a maximum of 1.
            Assert.Equal(1u, achievements.GetMax("fe_unknown"));
            Assert.Equal(250, achievements.div_by("fe_surrender"));

            achievements.SetStatValue("fe_kamikaze", 8);
            achievements.SetStatValue("fe_chemistry", 40);
            achievements.StoreStats();

            // Stats are stored to Steam under other names: fe_kamikaze becomes
            // fe_stat_ija_kamikaze and fe_chemistry becomes fe_stat_ija_chemical.
            Assert.True(SteamUserStats.GetStat("fe_stat_ija_kamikaze", out int kamikaze));
            Assert.Equal(8, kamikaze);
            Assert.True(SteamUserStats.GetStat("fe_stat_ija_chemical", out int chemistry));
            Assert.Equal(40, chemistry);
            // The file keeps the order in which stats were read and appends the newly set
            // fe_chemistry after them.
            Assert.Equal(new[] { "fe_pinned=120", "fe_kamikaze=8", "fe_chemistry=40" },
                File.ReadAllLines(Path.Combine(GameFolder.SaveFolder, "fewlocal.dat")));
        }
    }
}
