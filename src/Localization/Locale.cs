using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;

using FarEastMod.Debugging;

namespace FarEastMod.Localization
{
    /// <summary>
    /// The Locale controls loading the current locale and returning the loaded localized string by an Int ID
    /// Example:
    ///     You want to display "Entering Caen" in your window when a user does something:
    ///     window.label = Locale.TryGetString(my_entering_key);
    /// </summary>
    public static class Locale
    {
        /// <summary>
        /// Represents the file path to locale.ini
        /// </summary>
        public const string LanguageIniFile = "Locale.ini";
        /// <summary>
        /// Represents the locale file path pattern to Far_East_Mod.ucs
        /// </summary>
        public const string LocaleFilePath = @"Far_East_Mod/Locale/{LanguageID}/Far_East_Mod.{LanguageID}.ucs";

        /// <summary>
        /// The Minimum key Range value
        /// </summary>
        public const int MinRange = 11005481;
        /// <summary>
        /// The Maximum key Range value
        /// </summary>
        public const int MaxRange = 11005507;

        /// <summary>
        /// The key of the mod's release version string
        /// </summary>
        public const int ModVersionKey = 11005481;

        /// <summary>
        /// The current Client Language ID
        /// </summary>
        public static string Language;
        /// <summary>
        /// The path to Far_East_Mod.{LanguageID}.ucs
        /// </summary>
        public static string LanguageFile;

        /// <summary>
        /// Stays null until LoadLocale succeeds; TryGetString throws before that.
        /// </summary>
        private static LocalizedString[] localizedStrings;

        /// <summary>
        /// Loads the Locale specified by Locale.ini (Far East Mod Folder)
        /// This function will fail if a Locale is unable to be loaded
        /// </summary>
        public static void LoadLocale()
        {
            // Uses the first line that starts with "lang"; for example "lang = english" gives
            // "english".
            string[] lines = File.ReadAllLines(LanguageIniFile);
            for (int i = 0; i < lines.Length; i++)
            {
                if (lines[i].StartsWith("lang"))
                {
                    Language = lines[i].Replace("lang", "").Replace(" ", "").Replace("=", "");
                    break;
                }
            }
            // Throws if no lang line is found (Language is null) or if its value is empty.
            char c = Language.First();
            // The first letter is capitalized to match the folder name; for example "english"
            // becomes "English".
            Language = c.ToString().ToUpper() + Language.Substring(1);
            LanguageFile = LocaleFilePath.Replace("{LanguageID}", Language);

            // A missing file is logged and the method returns, so localizedStrings stays null.
            if (!File.Exists(LanguageFile)) { Log.Fatal("Failed to locate file: " + LanguageFile); return; }

            List<LocalizedString> localization = new List<LocalizedString>();

            Log.Info("Loading locale: " + LanguageFile);
            Stopwatch sw = new Stopwatch();
            sw.Start();
            using (StreamReader sr = new StreamReader(File.OpenRead(LanguageFile)))
            {
                string l = string.Empty;
                while((l = sr.ReadLine()) != null)
                {
                    string[] split = l.Split('\t');
                    int key;
                    // Only keys from 11005481 to 11005507 are kept; other lines are skipped.
                    if(int.TryParse(split[0], out key) && key >= MinRange && key <= MaxRange)
                    {
                        // A matching line with no tab throws IndexOutOfRange.
                        localization.Add(new LocalizedString(key, split[1]));
                    }
                }
            }
            sw.Stop();

            Log.Info($"Loaded locale in {sw.ElapsedMilliseconds * 0.001}s");

            localizedStrings = localization.ToArray();
        }
        /// <summary>
        /// Tries to retrieve a key, returns Nullable if cannot get key
        /// </summary>
        /// <param name="key">The Localized String's ID by Int</param>
        /// <returns>A Nullable of type LocalizedString</returns>
        public static Nullable<LocalizedString> TryGetString(int key)
        {
            // Linear search; if a key appears twice, the first one wins.
            for(int i = 0; i < localizedStrings.Length; i++)
            {
                if(localizedStrings[i].Key == key)
                {
                    return localizedStrings[i];
                }
            }

            // The version key gets a placeholder so the mail body can still be built.
            if(key == ModVersionKey)
            {
                Log.Warning("Unable to find version key!");
                return new LocalizedString(-1, "v0.0.0.0");
            }

            Log.Fatal("Failed to locate ID " + key);
            // Never returns null; a missing key yields visible "No Key" text instead.
            return new LocalizedString(-1, $"${key} No Key");
        }
    }
}
