/*
 * Tracks progress counters for Steam achievements and saves them both to Steam and to a local
 * file. Three fixed tables, keyed by achievement id, give each achievement's target count, the
 * Steam stat it feeds, and a step size. The constructor loads saved counters from a key=value file
 * under the user's Documents folder, creating the folder and an empty file first if they are
 * absent. Callers read and update counters through GetStatValue and SetStatValue. StoreStats then
 * pushes each counter to its Steam stat, commits them, and rewrites the local file.
 */
using System;
using System.Collections.Generic;
using System.IO;

using Steamworks;

using FarEastMod.Debugging;

namespace FarEastMod.Registry
{
    public class AchievementRegistry
    {
        /// <summary>
        /// Target count for each achievement; GetMax returns 1 for an id that is not listed.
        /// </summary>
        private Dictionary<string, uint> m_max;
        /// <summary>
        /// Maps each achievement id to the Steam stat name that StoreStats writes its counter into.
        /// </summary>
        private Dictionary<string, string> m_associated_stats;
        /// <summary>
        /// Step size for each id, returned by div_by; it has the same keys as m_max.
        /// </summary>
        private Dictionary<string, int> m_divisible;
        /// <summary>
        /// Current counters, filled from the local file and changed by SetStatValue; this is the
        /// set that StoreStats saves.
        /// </summary>
        private Dictionary<string, int> m_storedValues;
        public AchievementRegistry()
        {
            this.m_max = new Dictionary<string, uint>
            {
                { "fe_fifty_nra", 50 },
                { "fe_fifty_ija", 50 },
                { "fe_sun_tzu", 100 },
                { "fe_emperors_choice", 100 },
                { "fe_njra_lose_fifteen", 15 },
                { "fe_ija_lose_fifteen", 15 },
                { "fe_tear_down_the_wall", 100 },
                { "fe_kamikaze", 100 },
                { "fe_occupation_legacy", 2000 },
                { "fe_chemistry", 100 },
                { "fe_ija_regulars", 1500 },
                { "fe_nra_regulars", 1500 },
                { "fe_pinned", 500 },
                { "fe_reinforce", 500 },
                { "fe_surrender", 1000 },
            };

            m_associated_stats = new Dictionary<string, string>
            {
                { "fe_fifty_nra", "fe_stat_nra_fifty" },
                { "fe_fifty_ija", "fr_stat_ija_fifty" },
                { "fe_sun_tzu", "fe_stat_nra_hundred" },
                { "fe_emperors_choice", "fe_stat_ija_hundred" },
                { "fe_njra_lose_fifteen", "fe_stat_nra_fifteen" },
                { "fe_ija_lose_fifteen", "fe_stat_ija_fifteen" },
                { "fe_tear_down_the_wall", "fe_stat_ija_wallbreaker" },
                { "fe_kamikaze", "fe_stat_ija_kamikaze" },
                { "fe_occupation_legacy", "fe_stat_com_chinese_infantry" },
                { "fe_chemistry", "fe_stat_ija_chemical" },
                { "fe_ija_regulars", "fe_stat_ija_regulars" },
                { "fe_nra_regulars", "fe_stat_nra_regulars" },
                { "fe_pinned", "fe_stat_com_pinned" },
                { "fe_reinforce", "fe_stat_com_reinforce" },
                { "fe_surrender", "fe_stat_com_surrender" },
            };

            m_divisible = new Dictionary<string, int>
            {
                { "fe_fifty_nra", 10 },
                { "fe_fifty_ija", 10 },
                { "fe_sun_tzu", 15 },
                { "fe_emperors_choice", 15 },
                { "fe_njra_lose_fifteen", 5 },
                { "fe_ija_lose_fifteen", 5 },
                { "fe_tear_down_the_wall", 10 },
                { "fe_kamikaze", 10 },
                { "fe_occupation_legacy", 250 },
                { "fe_chemistry", 10 },
                { "fe_ija_regulars", 50 },
                { "fe_nra_regulars", 50 },
                { "fe_pinned", 50 },
                { "fe_reinforce", 100 },
                { "fe_surrender", 250 },
            };

            m_storedValues = new Dictionary<string, int>();
            using (StreamReader sr = new StreamReader(File.OpenRead(GetOrCreateLocalDataPathIfNotFound())))
            {
                string l = string.Empty;
                while((l = sr.ReadLine()) != null)
                {
                    // Each line must have the form id=number. A line without '=' (an empty line
                    // included) makes split[1] throw, and a non-integer makes int.Parse throw;
                    // either exception escapes the constructor. For a repeated id, the first line
                    // wins.
                    string[] split = l.Split('=');
                    string aid = split[0];
                    int value = int.Parse(split[1]);
                    if (!m_storedValues.ContainsKey(aid))
                    {
                        m_storedValues.Add(aid, value);
                    }
                }
                sr.Close();
            }
        }

        /// <summary>
        /// Builds the save path under Documents and creates the folder and an empty fewlocal.dat
        /// when they are missing, so both the constructor and StoreStats get a path that exists.
        /// </summary>
        private string GetOrCreateLocalDataPathIfNotFound()
        {
            string path = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + @"\my games\Company of Heroes Relaunch\Savegames\Far_East_Mod\";
            if (Directory.Exists(path))
            {
                path += @"fewlocal.dat";
            }
            else
            {
                Directory.CreateDirectory(path);
                path += @"fewlocal.dat";
            }
            if (!File.Exists(path))
            {
                // File.Create returns an open stream; closing it at once releases the handle, so
                // the file can be opened again for reading.
                File.Create(path).Close();
            }
            return path;
        }

        public uint GetMax(string aid)
        {
            uint max;
            if(m_max.TryGetValue(aid, out max))
            {
                return max;
            }
            return 1u;
        }
        public int GetStatValue(string aid)
        {
            if(m_storedValues.ContainsKey(aid))
            {
                return m_storedValues[aid];
            }
            return 0;
        }

        /// <summary>
        /// Indexes the table directly, so an id missing from m_divisible throws
        /// KeyNotFoundException.
        /// </summary>
        public int div_by(string aid)
        {
            return m_divisible[aid];
        }

        public void SetStatValue(string aid, int new_value)
        {
            if(m_storedValues.ContainsKey(aid))
            {
                m_storedValues[aid] = new_value;
                return;
            }
            m_storedValues.Add(aid, new_value);
        }

        /// <summary>
        /// Every stored id must be in m_associated_stats; a missing one throws before the Steam
        /// commit and the local write. A stat is written only when Steam can first read it, so
        /// unknown stat names are skipped rather than created.
        /// </summary>
        public void StoreStats()
        {
            foreach (var stats in m_storedValues)
            {
                int v;
                if (SteamUserStats.GetStat(m_associated_stats[stats.Key], out v))
                {
                    SteamUserStats.SetStat(m_associated_stats[stats.Key], stats.Value);
                }
            }

            // Commits the values set above to Steam; its result is not checked, so the local file
            // is written either way.
            SteamUserStats.StoreStats();

            // File.Create truncates the file, so it ends up holding exactly the current counters,
            // one id=value line each, in the format the constructor reads.
            using (StreamWriter sw = new StreamWriter(File.Create(GetOrCreateLocalDataPathIfNotFound())))
            {
                foreach (var stats in m_storedValues)
                {
                    sw.WriteLine($"{stats.Key}={stats.Value}");
                }
                sw.Close();
            }

            Log.Info("Saved all statistics");
        }
    }
}
