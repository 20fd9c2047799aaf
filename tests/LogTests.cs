/*
 * Checks that Log.Clear empties the log file and that each level then appends one tagged line.
 * Tabs pad the shorter tags, and an unthrown exception is written as its type name and message.
 */
using System;
using System.IO;

using FarEastMod.Debugging;

using Xunit;

namespace FarEastMod.Tests
{
    public class LogTests
    {
        [Fact]
        public void ClearThenEachLevelAddsItsLine()
        {
            Log.Info("before clear");
            Log.Clear();
            Log.Info("loaded");
            Log.Warning("missing key");
            Log.Fatal("broken file");
            Log.Fatal(new InvalidOperationException("stopped"));

            Assert.Equal(new[]
            {
                "[Info]\t\tloaded",
                "[Warning]\tmissing key",
                "[Fatal]\t\tbroken file",
                "[Fatal]\t\tSystem.InvalidOperationException: stopped",
            }, File.ReadAllLines(Log.LogFile));
        }
    }
}
