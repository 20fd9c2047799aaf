// Stand-in for the Steam client's user stats, which can't run here (the .NET wrapper is not served by the
// registry): keeps each stat in memory for this process, with the three members the launcher calls.
using System.Collections.Generic;

namespace Steamworks
{
    public static class SteamUserStats
    {
        private static readonly Dictionary<string, int> stats = new Dictionary<string, int>();

        /// <summary>
        /// A stat that was never set reads 0.
        /// </summary>
        public static bool GetStat(string name, out int value)
        {
            stats.TryGetValue(name, out value);
            return true;
        }

        public static bool SetStat(string name, int value)
        {
            stats[name] = value;
            return true;
        }

        /// <summary>
        /// Nothing to upload: the stats stay in memory.
        /// </summary>
        public static bool StoreStats()
        {
            return true;
        }
    }
}
