/*
 * Checks LoadLocale and TryGetString against the shipped locale and against a German locale built
 * in a temporary folder. That folder is the working directory only while loading.
 */
using System;
using System.IO;

using FarEastMod.Localization;

using Xunit;

namespace FarEastMod.Tests
{
    public class LocaleTests
    {
        [Fact]
        public void ShippedLocaleGivesCaptionsAndNoKeyForMissingOnes()
        {
            Locale.LoadLocale();
            Assert.Equal("English", Locale.Language);
            Assert.Equal("Do Not Send", Locale.TryGetString(11005491).Value.GetValue());
            Assert.Equal("v1.0.0.0", Locale.TryGetString(Locale.ModVersionKey).Value.GetValue());
            // A key with no entry gives the text "$key No Key" instead of failing.
            Assert.Equal("$11005507 No Key", Locale.TryGetString(11005507).Value.GetValue());
        }

        [Fact]
        public void LoadKeepsFirstKeyInRangeAndFillsArguments()
        {
            string folder = GameFolder.NewTempFolder();
            // The language is named in lowercase after a comment line, and the German folder and
            // file are still found.
            File.WriteAllText(Path.Combine(folder, "Locale.ini"), "; the language\nlang = german\n");
            Directory.CreateDirectory(Path.Combine(folder, "Far_East_Mod", "Locale", "German"));
            // The entries 11005480 and 11005508 fall outside the accepted key range and are
            // dropped. 11005482 appears twice, and the first value is kept.
            File.WriteAllText(Path.Combine(folder, "Far_East_Mod", "Locale", "German", "Far_East_Mod.German.ucs"),
                "11005480\tbelow\n11005508\tabove\n11005482\tfirst\n11005482\tsecond\n11005483\t%ARG0% und %ARG1%\\n%ARG0%\n");
            string here = Environment.CurrentDirectory;
            try
            {
                // The locale files are found relative to the working directory, so it is switched
                // here and restored in finally.
                Environment.CurrentDirectory = folder;
                Locale.LoadLocale();
            }
            finally
            {
                Environment.CurrentDirectory = here;
            }

            Assert.Equal("first", Locale.TryGetString(11005482).Value.GetValue());
            // Each %ARGn% takes GetValue's n-th argument and the escaped \n becomes a newline, so
            // "%ARG0% und %ARG1%\n%ARG0%" with a and b gives "a und b", a newline, then "a".
            Assert.Equal("a und b\na", Locale.TryGetString(11005483).Value.GetValue("a", "b"));
            Assert.Equal("$11005480 No Key", Locale.TryGetString(11005480).Value.GetValue());
            Assert.Equal("$11005508 No Key", Locale.TryGetString(11005508).Value.GetValue());
            Assert.Equal("v0.0.0.0", Locale.TryGetString(Locale.ModVersionKey).Value.GetValue());
        }
    }
}
