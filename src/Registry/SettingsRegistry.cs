/*
 * Keeps five user settings in static fields. They are loaded once from settings.data under the
 * user's Documents folder the first time the class is used, or set to defaults when that file is
 * absent. The properties read and change the fields in memory only. SaveSettings writes them back
 * as key=value lines after a comment line; LoadSettings skips that line because its key matches no
 * case.
 */
using System;
using System.IO;

namespace FarEastMod.Registry
{
    public enum IngameSettings
    {
        Recommended = 0,
        UserSettings = 1,
    }

    /// <summary>
    /// The values 1 and 0 are what the settings file stores for each flag.
    /// </summary>
    public enum BOOL
    {
        TRUE = 1,
        FALSE = 0,
    }

    public static class SettingsRegistry
    {
        /// <summary>
        /// As a static constructor, this runs before the first use of any member. CanLoadSettings
        /// must run first because it sets _settingsPath, which SaveSettings also relies on.
        /// </summary>
        static SettingsRegistry()
        {
            if (CanLoadSettings())
            {
                LoadSettings();
                Debugging.Log.Info("Loaded Settings");
            }
            else
            {
                CreateDefaultSettings();
                Debugging.Log.Info("Creating Settings");
            }
        }

        #region Settings
        private static IngameSettings _settings;
        private static BOOL _steam;
        private static BOOL _camera;
        private static BOOL _openConfigAlways;
        private static BOOL _hasShownConfigFirstUse;
        #endregion

        #region Paths
        private static string _settingsPath;
        #endregion

        #region Serialization
        private static bool CanLoadSettings()
        {
            _settingsPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + @"\my games\Company of Heroes Relaunch\Savegames\Far_East_Mod\settings.data";
            return File.Exists(_settingsPath);
        }
        private static void CreateDefaultSettings()
        {
            _settings = IngameSettings.UserSettings;
            _steam = BOOL.TRUE;
            // The camera flag defaults on only if its archive is present; the path is relative to
            // the working directory.
            _camera = File.Exists(@"Far_East_Mod/Archives/A_Sea_Camera.sga") ? BOOL.TRUE : BOOL.FALSE;
            _openConfigAlways = BOOL.TRUE;
            _hasShownConfigFirstUse = BOOL.FALSE;
        }
        private static void LoadSettings()
        {
            string[] lines = File.ReadAllLines(_settingsPath);
            for(int i = 0; i < lines.Length; i++)
            {
                // Unknown keys, the "# Last Saved" line among them, fall through the switch. A
                // known key without '=' or with a non-integer value throws, and because this runs
                // inside the static constructor the class then fails with
                // TypeInitializationException. Any integer is accepted by the enum casts, for
                // example 2 for a flag.
                string[] split = lines[i].Split('=');
                switch(split[0])
                {
                    case "ingame_settings": _settings = (IngameSettings)int.Parse(split[1]); break;
                    case "enable_steam": _steam = (BOOL)int.Parse(split[1]); break;
                    case "enable_dlc_camera": _camera = (BOOL)int.Parse(split[1]); break;
                    case "always_show_configuration": _openConfigAlways = (BOOL)int.Parse(split[1]); break;
                    case "has_shown_configuration_first": _hasShownConfigFirstUse = (BOOL)int.Parse(split[1]); break;
                }
            }
        }
        public static void SaveSettings()
        {
            // On a first run the save folder may not exist yet.
            Directory.CreateDirectory(Path.GetDirectoryName(_settingsPath));
            // File.Create truncates any earlier file, so no stale lines remain.
            using(StreamWriter sw = new StreamWriter(File.Create(_settingsPath)))
            {
                sw.WriteLine($"# Last Saved: {DateTime.Now}");

                sw.WriteLine($"ingame_settings={(int)_settings}");
                sw.WriteLine($"enable_steam={(int)_steam}");
                sw.WriteLine($"enable_dlc_camera={(int)_camera}");
                sw.WriteLine($"always_show_configuration={(int)_openConfigAlways}");
                sw.WriteLine($"has_shown_configuration_first={(int)_hasShownConfigFirstUse}");

                sw.Close();
            }
        }
        #endregion

        #region Accessors
        public static IngameSettings IngameSettings
        {
            get { return _settings; }
            set { _settings = value; }
        }
        public static BOOL EnableSteam
        {
            get { return _steam; }
            set { _steam = value; }
        }
        public static BOOL EnableCamera
        {
            get { return _camera; }
            set { _camera = value; }
        }
        public static BOOL AlwaysShowConfig
        {
            get { return _openConfigAlways; }
            set { _openConfigAlways = value; }
        }
        public static BOOL FirstConfigShown
        {
            get { return _hasShownConfigFirstUse; }
            set { _hasShownConfigFirstUse = value; }
        }
        #endregion
    }
}
