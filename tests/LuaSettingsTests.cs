/*
 * Exercises LuaSettings on a small configuration.lua. It reads values by setting name, changes
 * them, saves them and reads them back, and copies one instance into another. It also checks the
 * embedded resources that ResourceWriter writes out. Each test works in a fresh temporary folder.
 */
using System.IO;
using System.Linq;

using FarEastMod.Resources;
using FarEastMod.Settings;

using Xunit;

namespace FarEastMod.Tests
{
    public class LuaSettingsTests
    {
        private static string WriteConfiguration()
        {
            string path = Path.Combine(GameFolder.NewTempFolder(), "configuration.lua");
            // Two entries, camera 1 and difficulty 2, followed by a trailing version line that
            // saving must keep.
            File.WriteAllText(path, "configuration = \n{\n\n\t{\n\t\tsetting = \"camera\",\n\t\tvalue = 1,\n\t\tvalueType = 0,\n\t},\n" +
                "\n\t{\n\t\tsetting = \"difficulty\",\n\t\tvalue = 2,\n\t\tvalueType = 1,\n\t},\n}\nversion = 7\n");
            return path;
        }

        [Fact]
        public void SettingsAreReadSetSavedAndReadBack()
        {
            string path = WriteConfiguration();
            LuaSettings settings = new LuaSettings(path);
            Assert.Equal(2, settings.GetSetting("difficulty"));
            settings.SetSetting("difficulty", 3);
            settings.SetSetting("unknown", 5);
            // SetSetting adds no entry for a name not in the file, which still reads -1, also
            // after saving and rereading.
            Assert.Equal(-1, settings.GetSetting("unknown"));
            settings.Save(path);

            LuaSettings reread = new LuaSettings(path);
            Assert.Equal(1, reread.GetSetting("camera"));
            Assert.Equal(3, reread.GetSetting("difficulty"));
            Assert.Equal(-1, reread.GetSetting("unknown"));
            // The version line is written back unchanged as the last line.
            Assert.Equal("version = 7", File.ReadAllLines(path).Last());
        }

        [Fact]
        public void CopyKeepsVersionAndLeavesSourceAlone()
        {
            string path = WriteConfiguration();
            LuaSettings source = new LuaSettings(path);
            // The copy constructor takes the source's values and version line.
            LuaSettings copy = new LuaSettings(source);
            copy.SetSetting("camera", 0);
            string copyPath = path + ".copy";
            copy.Save(copyPath);

            // Changing the copy left the source at 1, so the two hold separate values.
            Assert.Equal(1, source.GetSetting("camera"));
            Assert.Equal(0, new LuaSettings(copyPath).GetSetting("camera"));
            Assert.Equal("version = 7", File.ReadAllLines(copyPath).Last());
        }

        [Fact]
        public void EmbeddedResourcesAreWrittenToDisk()
        {
            string folder = GameFolder.NewTempFolder();
            ResourceWriter.WriteTo(Properties.Resources.configuration_few, Path.Combine(folder, "configuration.lua"));
            ResourceWriter.WriteTo(Properties.Resources.A_Sea_Camera, Path.Combine(folder, "A_Sea_Camera.sga"));

            Assert.Equal(1, new LuaSettings(Path.Combine(folder, "configuration.lua")).GetSetting("camera"));
            // The written camera archive must match, byte for byte, the one in the test output
            // folder.
            Assert.Equal(File.ReadAllBytes("A_Sea_Camera.sga"), File.ReadAllBytes(Path.Combine(folder, "A_Sea_Camera.sga")));
        }
    }
}
