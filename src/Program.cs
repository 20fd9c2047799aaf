/*
 * Starts the launcher: clears the log, loads the locale and, when Steam is enabled in the
 * settings, stores the achievement statistics; any exception is logged as fatal and the error
 * dialog is shown.
 */
using System;

using FarEastMod.Debugging;
using FarEastMod.ErrorHandling;
using FarEastMod.Localization;
using FarEastMod.Registry;

namespace FarEastMod
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Log.Clear();
            try
            {
                Locale.LoadLocale();
                if (SettingsRegistry.EnableSteam == BOOL.TRUE)
                {
                    new AchievementRegistry().StoreStats();
                }
            }
            catch (Exception e)
            {
                Log.Fatal(e);
                ErrorOccured.HandleError();
            }
        }
    }
}
