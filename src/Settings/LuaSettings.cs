/*
 * Reads, edits and rewrites a Lua-style configuration table of settings plus a version line; each
 * setting has an id, an integer value and an integer type. The path constructor parses the file
 * into an in-memory list, SetSetting and GetSetting find entries by id, and Save writes the list
 * back in the same block layout the parser expects. The copy constructor builds a separate list,
 * so edits to one instance leave the other unchanged.
 */
using System;
using System.Collections.Generic;
using System.IO;

using FarEastMod.Debugging;

namespace FarEastMod.Settings
{
    public class LuaSettings
    {
        /// <summary>
        /// Keeps the file's order, so Save writes the settings back in the order they were read.
        /// </summary>
        private List<Setting> fileSettings;
        /// <summary>
        /// Stays null when the file has no version line; Save then writes "version = " with nothing
        /// after it.
        /// </summary>
        private string settingVersion;
        
        /// <summary>
        /// Copies the settings list and the version.
        /// </summary>
        public LuaSettings(LuaSettings copyFrom)
        {
            this.settingVersion = copyFrom.settingVersion;
            this.fileSettings = new List<Setting>();
            for(int i = 0; i < copyFrom.fileSettings.Count; i++)
            {
                this.fileSettings.Add(new Setting(copyFrom.fileSettings[i].SettingID, copyFrom.fileSettings[i].SettingValue, copyFrom.fileSettings[i].SettingType));
            }
        }
        /// <summary>
        /// A missing file is only logged and leaves an empty list, so Save on that instance writes
        /// a table with no settings.
        /// </summary>
        public LuaSettings(string path)
        {
            this.fileSettings = new List<Setting>();
            if(File.Exists(path))
            {
                using (StreamReader sr = new StreamReader(File.OpenRead(path)))
                {
                    string l = string.Empty;
                    while((l = sr.ReadLine()) != null)
                    {
                        // Tabs are removed before the prefix checks, so tab indentation has no
                        // effect, but leading spaces would make a prefix fail to match.
                        l = l.Replace("\t", "");
                        if (l.StartsWith("configuration"))
                        {
                            // Reads past the table's opening brace so that the next branch sees
                            // only the braces of single entries.
                            sr.ReadLine(); // {
                        }
                        else if (l.StartsWith("{"))
                        {
                            // An entry is exactly three lines after its brace: setting, value,
                            // valueType, in that order. For example, 'setting = "x",' becomes x
                            // and 'value = 1,' becomes 1. A line without '=' or a non-integer
                            // value throws, and running out of lines gives a null that throws on
                            // Replace.
                            string setting = sr.ReadLine().Replace("\t", "");
                            string value = sr.ReadLine().Replace("\t", "");
                            string type = sr.ReadLine().Replace("\t", "");
                            // A block whose first line is not a setting line is dropped, together
                            // with the three lines already read from it.
                            if (setting.StartsWith("setting"))
                            {
                                setting = setting.Split('=')[1].Replace(" ", "").Replace("\"", "").Replace(",", "");
                                value = value.Split('=')[1].Replace(" ", "").Replace(",", "");
                                type = type.Split('=')[1].Replace(" ", "").Replace(",", "");
                                // Duplicate ids are all kept, and lookups find only the first one.
                                fileSettings.Add(new Setting(setting, int.Parse(value), int.Parse(type)));
                            }
                        }
                        else if (l.StartsWith("version"))
                        {
#pragma warning disable RECS0165
                            // Takes the text after the '=' with its spaces removed.
                            this.settingVersion = l.Split('=')[1].Replace(" ", "");
#pragma warning restore
                        }
                    }
                }

                Log.Info($"Loaded '{fileSettings.Count}' settings in {path}");
            }
            else
            {
                Log.Warning("Unable to locate settings file: " + path);
            }
        }

        /// <summary>
        /// Settings are structs inside the list, so the element is replaced with a new Setting that
        /// keeps the old type. Only the first match changes; an unknown id is logged and nothing is
        /// added.
        /// </summary>
        public void SetSetting(string sID, int value)
        {
            for(int i = 0; i < fileSettings.Count; i++)
            {
                if(fileSettings[i].SettingID == sID)
                {
                    fileSettings[i] = new Setting(sID, value, fileSettings[i].SettingType);
                    return;
                }
            }

            Log.Warning($"Unable to find setting '{sID}'");
        }
        /// <summary>
        /// Returns -1 for an unknown id, which a caller cannot tell apart from a stored value of
        /// -1.
        /// </summary>
        public int GetSetting(string sID)
        {
            for (int i = 0; i < fileSettings.Count; i++)
            {
                if (fileSettings[i].SettingID == sID)
                {
                    return fileSettings[i].SettingValue;
                }
            }
            Log.Warning($"Unable to find setting '{sID}'");
            return -1;
        }
        public void Save(string path)
        {
            // Emptying the file first matters because OpenWrite does not truncate: a shorter new
            // text would otherwise leave the end of the old file after it.
            if(File.Exists(path))
            {
                File.WriteAllText(path, string.Empty);
            }
            using (StreamWriter sw = new StreamWriter(File.OpenWrite(path)))
            {
                // The layout matches what the path constructor reads: a configuration line, an
                // opening brace, then for each entry a blank line, a brace, the three key lines
                // and a closing brace.
                sw.WriteLine("configuration = ");
                sw.WriteLine("{");

                foreach(Setting s in fileSettings)
                {
                    sw.WriteLine("");
                    sw.WriteLine("\t{");
                    sw.WriteLine($"\t\tsetting = \"{s.SettingID}\",");
                    sw.WriteLine($"\t\tvalue = {s.SettingValue},");
                    sw.WriteLine($"\t\tvalueType = {s.SettingType},");
                    sw.WriteLine("\t},");
                }

                sw.WriteLine("}");
                sw.WriteLine($"version = {settingVersion}");
                sw.Close();
            }

            Log.Info("Saved Lua Settings");
        }

        /// <summary>
        /// Holds one entry and cannot be changed after creation; SetSetting replaces the whole
        /// value instead.
        /// </summary>
        private struct Setting
        {
            private string settingID;
            private int settingValue;
            private int settingType;

            public string SettingID
            {
                get
                {
                    return settingID;
                }
            }
            public int SettingValue
            {
                get
                {
                    return settingValue;
                }
            }
            public int SettingType
            {
                get
                {
                    return settingType;
                }
            }

            public Setting(string sID, int sV, int sT)
            {
                this.settingID = sID;
                this.settingValue = sV;
                this.settingType = sT;
            }
        }
    }
}
