using Kbg.NppPluginNET.PluginInfrastructure;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace TellaLin
{
    public static class IniFile
    {
        public static string OldIniFilePath { get; private set; } = null;
        public static string OldIniFileName { get; private set; } = null;
        public static string SharedBasePath { get; private set; } = null;
        public static string SharedProfilePath { get; private set; } = null;
        public static string SharedLicensePath { get; private set; } = null;
        public static string SharedSettingsPath { get; private set; } = null;
        public static string SharedLicenseFileName { get; private set; } = null;
        private static string SharedSettingsJsonFileName { get; set; } = null;

        public static string IniFilePath { get; set; } = null;
        public static string IniFileName { get; set; } = null;
        public static string Language { get; set; } = "en";
        public static int ColorVelvoTec { get; set; } = 0;
        public static int ColorSQL { get; set; } = 0;
        public static int ColorKeep { get; set; } = 0;

        public static int EULAaccepted { get; set; } = 0;

        public static int LiveFormattingON { get; set; } = 0;

        public static int LivePreviewON { get; set; } = 0;

        public static int ToolTipShown { get; set; } = 0;

        public static bool StandAlone { get; set; } = false;

        public static bool NppPlugin { get; set; } = true;
        public static int FormatDocumentWhenNothingSelected { get; set; } = 1;
        public static int FormatSelectedText { get; set; } = 1;
        public static int ShowExampleBox { get; set; } = 1;
        public static string PendingMigrationMessage { get; set; } = null;

        private static readonly string TOOL_NAME = "Npp";

        public static void init()
        {
            StringBuilder pluginPath = new StringBuilder(260);

            if (NppPlugin)
            {
                Win32.SendMessage(PluginBase.nppData._nppHandle, (uint)NppMsg.NPPM_GETPLUGINSCONFIGDIR, pluginPath.Capacity, pluginPath);
            }
            else
            {
                pluginPath.Append(AppDomain.CurrentDomain.BaseDirectory);
            }

            // Old paths (used for migration)
            OldIniFilePath = Path.Combine(pluginPath.ToString(), "VelvoTec");
            OldIniFileName = Path.Combine(OldIniFilePath, "velvotecgui.cfg");

            // Shared paths in %appdata%
            SharedBasePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "VelvoTec");
            SharedProfilePath = Path.Combine(SharedBasePath, "Profiles");
            SharedLicensePath = Path.Combine(SharedBasePath, "License");
            SharedSettingsPath = Path.Combine(SharedBasePath, "Settings");
            SharedLicenseFileName = Path.Combine(SharedLicensePath, "license.cfg");
            SharedSettingsJsonFileName = Path.Combine(SharedBasePath, "settings.json");

            // Ensure shared directories exist
            EnsureDirectoryExists(SharedBasePath);
            EnsureDirectoryExists(SharedProfilePath);
            EnsureDirectoryExists(SharedLicensePath);
            EnsureDirectoryExists(SharedSettingsPath);

            // Migrate profiles from old location to shared path
            MigrateToSharedProfiles();

            // Use Settings/nppsettings.cfg if it exists, otherwise the old INI location
            string migratedIni = Path.Combine(SharedSettingsPath, "nppsettings.cfg");
            if (File.Exists(migratedIni))
            {
                IniFileName = migratedIni;
            }
            else
            {
                IniFileName = OldIniFileName;
            }
            IniFilePath = Path.GetDirectoryName(IniFileName) ?? SharedBasePath;

            // Check if profilePathChars is still the old path - if so, update it to shared path
            char[] val = new char[260];
            Win32.GetPrivateProfileString("VelvoTec", "profilePathChars", "", val, 260, IniFileName);
            string currentProfilePath = new string(val).TrimEnd('\0');
            if (string.IsNullOrEmpty(currentProfilePath) || currentProfilePath.Equals(OldIniFilePath, StringComparison.OrdinalIgnoreCase))
            {
                setProfilePath(SharedProfilePath);
            }

            // Migrate license file if still in old location
            MigrateLicenseFile();

            // Migrate profile names from INI to JSON
            MigrateProfileNamesToJson();

            RefreshProperties();

            int sp = ColorVelvoTec + ColorSQL + ColorKeep;
            if (sp == 0)
            {
                ColorVelvoTec = 1;
                setBoolParm("colourVelvoTecradioButton.Checked", true);
            }

            if (sp > 1)
            {
                if (ColorVelvoTec == 1)
                {
                    ColorSQL = 0;
                    setBoolParm("colourSQLradioButton.Checked", false);
                    ColorKeep = 0;
                    setBoolParm("colourKeepradioButton.Checked", false);
                }
                else
                {
                    ColorSQL = 1;
                    setBoolParm("colourSQLradioButton.Checked", true);
                    ColorKeep = 0;
                    setBoolParm("colourKeepradioButton.Checked", false);
                }
            }

        }

        /// <summary>
        /// Migrates profiles from the old host-specific directory to the shared directory.
        /// </summary>
        private static void MigrateToSharedProfiles()
        {
            // Check migration marker in settings.json
            if (IsMigrationDone()) return;

            string oldProfilePath = GetOldProfilePath();
            if (oldProfilePath == null || !Directory.Exists(oldProfilePath))
            {
                SetMigrationDone();
                return;
            }

            try
            {
                string backupSource = NppPlugin ? "OldNpp" : "OldDesktop";
                string oldDir = Path.Combine(SharedProfilePath, backupSource);
                EnsureDirectoryExists(oldDir);

                // Check if shared profiles already exist (from another host)
                bool sharedProfilesExist = SharedProfilesExist();

                // Backup all profile.json files to the backup folder
                foreach (string file in Directory.GetFiles(oldProfilePath, "profile*.json"))
                {
                    string fileName = Path.GetFileName(file);
                    string destFile = Path.Combine(oldDir, fileName);
                    if (!File.Exists(destFile))
                    {
                        File.Copy(file, destFile);
                    }
                }

                // Only copy profile files if shared profiles don't already exist
                if (!sharedProfilesExist)
                {
                    for (int i = 1; i <= 5; i++)
                    {
                        string workFile = Path.Combine(oldProfilePath, $"profile{i}_work.json");
                        string saveFile = Path.Combine(oldProfilePath, $"profile{i}_save.json");
                        string oldFile = Path.Combine(oldProfilePath, $"profile{i}.json");

                        string sourceFile = null;
                        if (File.Exists(workFile)) sourceFile = workFile;
                        else if (File.Exists(saveFile)) sourceFile = saveFile;
                        else if (File.Exists(oldFile)) sourceFile = oldFile;

                        if (sourceFile != null)
                        {
                            string destFile = Path.Combine(SharedProfilePath, $"profile{i}.json");
                            if (!File.Exists(destFile))
                            {
                                File.Copy(sourceFile, destFile);
                            }
                        }
                    }
                }

                // Mark migration as done in settings.json
                SetMigrationDone();

                if (!sharedProfilesExist)
                {
                    PendingMigrationMessage = $"Your profiles have been migrated to:\n\n{SharedProfilePath}" +
                        $"\n\nA backup of your old profiles has been saved to:\n\n{oldDir}";
                }
                else
                {
                    PendingMigrationMessage = $"Shared profiles already exist in:\n\n{SharedProfilePath}" +
                        $"\n\nA backup of your old {MigrationSourceLabel} profiles has been saved to:\n\n{oldDir}";
                }
            }
            catch (Exception)
            {
                // Migration failed silently
            }
        }

        /// <summary>
        /// The per-host migration key used in settings.json.
        /// </summary>
        private static string MigrationKey
        {
            get
            {
                if (!NppPlugin) return "DesktopSharedProfilesMigrated";
                return "N++SharedProfilesMigrated";
            }
        }

        /// <summary>
        /// The per-host label used in migration messages.
        /// </summary>
        private static string MigrationSourceLabel
        {
            get
            {
                if (!NppPlugin) return "Desktop";
                return "Notepad++";
            }
        }

        /// <summary>
        /// Checks if this host's migration has been completed by reading settings.json.
        /// </summary>
        private static bool IsMigrationDone()
        {
            if (!File.Exists(SharedSettingsJsonFileName)) return false;
            try
            {
                string content = File.ReadAllText(SharedSettingsJsonFileName);
                return content.Contains("\"" + MigrationKey + "\"") && content.Contains("\"true\"");
            }
            catch { return false; }
        }

        /// <summary>
        /// Marks this host's migration as done in settings.json, preserving other keys.
        /// </summary>
        private static void SetMigrationDone()
        {
            try
            {
                string content = "{}";
                if (File.Exists(SharedSettingsJsonFileName))
                    content = File.ReadAllText(SharedSettingsJsonFileName);

                if (!content.Contains("\"" + MigrationKey + "\""))
                {
                    // Insert before the closing brace, preserving existing content
                    string trimmed = content.TrimEnd();
                    string inner = trimmed.Length > 2 ? trimmed.Substring(1, trimmed.Length - 2).Trim() : "";
                    if (inner.Length > 0)
                        content = "{\n  " + inner + ",\n  \"" + MigrationKey + "\": \"true\"\n}";
                    else
                        content = "{\n  \"" + MigrationKey + "\": \"true\"\n}";
                }

                File.WriteAllText(SharedSettingsJsonFileName, content);
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Checks if shared profiles already exist from another host.
        /// </summary>
        private static bool SharedProfilesExist()
        {
            for (int i = 1; i <= 5; i++)
            {
                string file = Path.Combine(SharedProfilePath, $"profile{i}.json");
                if (File.Exists(file)) return true;
            }
            return false;
        }

        /// <summary>
        /// Gets the profile path from the old location (before migration).
        /// </summary>
        private static string GetOldProfilePath()
        {
            if (!File.Exists(OldIniFileName))
            {
                // INI doesn't exist, check default old location directly
                if (Directory.Exists(OldIniFilePath))
                    return OldIniFilePath;
                return null;
            }

            char[] val = new char[260];
            Win32.GetPrivateProfileString("VelvoTec", "profilePathChars", "", val, 260, OldIniFileName);
            string path = new string(val).TrimEnd('\0');

            if (!string.IsNullOrEmpty(path) && Directory.Exists(path))
                return path;
            // Fallback to default old path
            if (Directory.Exists(OldIniFilePath))
                return OldIniFilePath;
            return null;
        }

        /// <summary>
        /// Migrates the license file to the shared License directory.
        /// </summary>
        private static void MigrateLicenseFile()
        {
            string oldLicenseFile = Path.Combine(OldIniFilePath, "velvoteclicense.cfg");
            if (!File.Exists(oldLicenseFile)) return;

            try
            {
                string content = File.ReadAllText(oldLicenseFile).Trim();
                if (string.IsNullOrEmpty(content)) return;

                // Determine license file name based on license type
                string fileName;
                if (content.Contains("Notepad"))
                {
                    fileName = "license_npp.cfg";
                }
                else
                {
                    fileName = "license.cfg";
                }

                string sharedLicenseFile = Path.Combine(SharedLicensePath, fileName);
                if (!File.Exists(sharedLicenseFile))
                {
                    File.WriteAllText(sharedLicenseFile, content);
                }
            }
            catch (Exception)
            {
                // Migration failed silently
            }
        }

        /// <summary>
        /// Migrates profile names stored in INI to profileNames.json.
        /// Called after license migration. Reads from both the current IniFileName
        /// and old INI locations to handle all migration paths.
        /// </summary>
        private static void MigrateProfileNamesToJson()
        {
            try
            {
                // Collect profile names from all INI locations
                Dictionary<int, string> namesFromIni = new Dictionary<int, string>();

                // Read from current INI (may already be in settings path after INI migration)
                ReadProfileNamesFromIni(IniFileName, namesFromIni);

                // Also read from old INI if different
                if (!string.Equals(IniFileName, OldIniFileName, StringComparison.OrdinalIgnoreCase))
                {
                    ReadProfileNamesFromIni(OldIniFileName, namesFromIni);
                }

                if (namesFromIni.Count == 0) return;

                // Check if profileNames.json already has actual custom names (not just standard placeholders).
                // If it already has any non-standard names (user customizations), skip migration to avoid overwriting.
                string jsonPath = Path.Combine(SharedProfilePath, "profileNames.json");
                bool jsonHasRealNames = false;
                if (File.Exists(jsonPath))
                {
                    Dictionary<string, string> existing = readProfileNamesJson();
                    foreach (KeyValuePair<string, string> kvp in existing)
                    {
                        if (!string.IsNullOrEmpty(kvp.Value) &&
                            !kvp.Value.StartsWith("Profile ") &&
                            !kvp.Value.StartsWith("Team "))
                        {
                            jsonHasRealNames = true;
                            break;
                        }
                    }
                }

                // Only write if INI had custom names and JSON doesn't have any
                if (!jsonHasRealNames)
                {
                    Dictionary<string, string> names = readProfileNamesJson();
                    foreach (KeyValuePair<int, string> entry in namesFromIni)
                    {
                        string key = $"profile{entry.Key}";
                        names[key] = entry.Value;
                    }
                    writeProfileNamesJson(names);
                }

                // Always delete profile name keys from INI files (lazy migration cleanup)
                DeleteProfileNamesFromIni(IniFileName);
                if (!string.Equals(IniFileName, OldIniFileName, StringComparison.OrdinalIgnoreCase))
                {
                    DeleteProfileNamesFromIni(OldIniFileName);
                }
            }
            catch (Exception)
            {
                // Migration failed silently
            }
        }

        /// <summary>
        /// Reads profile names from an INI file into a dictionary.
        /// Only reads non-default (custom) names to avoid overwriting JSON migration data.
        /// </summary>
        private static void ReadProfileNamesFromIni(string iniPath, Dictionary<int, string> names)
        {
            if (string.IsNullOrEmpty(iniPath) || !File.Exists(iniPath)) return;
            for (int i = 1; i <= 5; i++)
            {
                if (!names.ContainsKey(i))
                {
                    char[] val = new char[260];
                    Win32.GetPrivateProfileString("VelvoTec", $"profile{i}Name", "", val, 260, iniPath);
                    string savedName = new string(val).TrimEnd('\0');
                    if (!string.IsNullOrEmpty(savedName) &&
                        !savedName.Equals($"Profile {i}", StringComparison.OrdinalIgnoreCase))
                    {
                        names[i] = savedName;
                    }
                }
            }
        }

        /// <summary>
        /// Deletes profileNames keys from an INI file (no longer used after JSON migration).
        /// </summary>
        private static void DeleteProfileNamesFromIni(string iniPath)
        {
            if (string.IsNullOrEmpty(iniPath) || !File.Exists(iniPath)) return;
            for (int i = 1; i <= 5; i++)
            {
                Win32.WritePrivateProfileString("VelvoTec", $"profile{i}Name", null, iniPath);
            }
        }

        private static void EnsureDirectoryExists(string path)
        {
            if (!Directory.Exists(path))
            {
                try
                {
                    Directory.CreateDirectory(path);
                }
                catch (Exception) { }
            }
        }

        private static void RefreshProperties()
        {
            ColorVelvoTec = Win32.GetPrivateProfileInt("VelvoTec", "colourVelvoTecradioButton.Checked", 0, IniFileName);
            ColorSQL = Win32.GetPrivateProfileInt("VelvoTec", "colourSQLradioButton.Checked", 0, IniFileName);
            ColorKeep = Win32.GetPrivateProfileInt("VelvoTec", "colourKeepradioButton.Checked", 0, IniFileName);
            EULAaccepted = Win32.GetPrivateProfileInt("VelvoTec", "EULA.Checked", 0, IniFileName);
            LiveFormattingON = Win32.GetPrivateProfileInt("VelvoTec", "liveFormattingONcheckBox.Checked", 0, IniFileName);
            LivePreviewON = Win32.GetPrivateProfileInt("VelvoTec", "livePreviewONcheckBox.Checked", 1, IniFileName);
            ToolTipShown = Win32.GetPrivateProfileInt("VelvoTec", "ToolTip.Shown", 0, IniFileName);
            FormatDocumentWhenNothingSelected = Win32.GetPrivateProfileInt("VelvoTec", "formatDocumentWhenNothingSelected.Checked", 1, IniFileName);
            FormatSelectedText = Win32.GetPrivateProfileInt("VelvoTec", "formatSelectedCode.Checked", 1, IniFileName);
            ShowExampleBox = Win32.GetPrivateProfileInt("VelvoTec", "showExampleBox.Checked", 1, IniFileName);
        }

        public static string getProfileName(int p_profileId)
        {
            string key = $"profile{p_profileId}";
            var names = readProfileNamesJson();
            if (names.ContainsKey(key) && !string.IsNullOrEmpty(names[key]))
            {
                return names[key];
            }
            if (IsUseTeamProfile())
            {
                return $"Team {p_profileId}";
            }
            return $"Profile {p_profileId}";
        }

        public static string getLastUsedVersion()
        {
            char[] value = new char[260];
            Win32.GetPrivateProfileString("VelvoTec", "currentVersion", "", value, 260, IniFileName);
            return new string(value).TrimEnd('\0');
        }

        public static void setLanguage(string text)
        {
            Win32.WritePrivateProfileString("VelvoTec", "language", text, IniFileName);
            RefreshProperties();
        }

        public static void updateProfileName(string text, int currentProfileId)
        {
            string key = $"profile{currentProfileId}";
            var names = readProfileNamesJson();
            names[key] = text;
            writeProfileNamesJson(names);
        }

        public static void setLastUsedVersion(string assemblyVersion)
        {
            Win32.WritePrivateProfileString("VelvoTec", "currentVersion", assemblyVersion, IniFileName);
        }
        public static void setProfilePath(string profilePath)
        {
            Win32.WritePrivateProfileString("VelvoTec", "profilePathChars", profilePath, IniFileName);
        }

        public static void storeEULAAccepted(bool b)
        {
            setBoolParm("EULA.Checked", b);
        }

        public static string getProfilePath()
        {
            if (IsUseTeamProfile())
            {
                string teamPath = GetTeamProfilesPath();
                if (!string.IsNullOrEmpty(teamPath) && Directory.Exists(teamPath))
                {
                    return teamPath;
                }
            }

            char[] val = new char[260];
            Win32.GetPrivateProfileString("VelvoTec", "profilePathChars", "", val, 260, IniFileName);
            string s = new string(val).TrimEnd('\0');
            if (s == null)
            {
                s = SharedProfilePath;
                setProfilePath(s);
            }

            if (s.Equals(""))
            {
                s = SharedProfilePath;
                setProfilePath(s);
            }

            if (!Directory.Exists(s))
            {
                MessageBox.Show("Profile folder does not exist anymore. Path has been reset to default.", "Profile Path Info", MessageBoxButtons.OK, MessageBoxIcon.Information);
                s = SharedProfilePath;
                setProfilePath(s);
            }

            return s;
        }

        public static void setBoolParm(string property, bool flag)
        {
            Win32.WritePrivateProfileString("VelvoTec", property, flag ? "1" : "0", IniFileName);
            RefreshProperties();
        }

        public static int getIntParm(string property, int defaultValue)
        {
            return Win32.GetPrivateProfileInt("VelvoTec", property, defaultValue, IniFileName);
        }

        public static void setIntParm(string property, int value)
        {
            Win32.WritePrivateProfileString("VelvoTec", property, value.ToString(), IniFileName);
        }

        public static string getStringParm(string property, string defaultValue)
        {
            char[] val = new char[260];
            Win32.GetPrivateProfileString("VelvoTec", property, defaultValue, val, 260, IniFileName);
            return new string(val).TrimEnd('\0');
        }

        public static void setStringParm(string property, string value)
        {
            Win32.WritePrivateProfileString("VelvoTec", property, value ?? "", IniFileName);
        }

        public static string GetTeamProfilesPath()
        {
            try
            {
                if (File.Exists(SharedSettingsJsonFileName))
                {
                    string content = File.ReadAllText(SharedSettingsJsonFileName);
                    int keyIdx = content.IndexOf("\"teamProfileDirectory\"");
                    if (keyIdx >= 0)
                    {
                        int colonIdx = content.IndexOf(':', keyIdx);
                        if (colonIdx >= 0)
                        {
                            int start = content.IndexOf('"', colonIdx + 1);
                            int end = content.IndexOf('"', start + 1);
                            if (start >= 0 && end > start)
                            {
                                string dirPath = content.Substring(start + 1, end - start - 1);
                                dirPath = dirPath.Replace("\\\\", "\\");
                                if (!string.IsNullOrEmpty(dirPath))
                                    return dirPath;
                            }
                        }
                    }
                }
            }
            catch (Exception) { }
            return null;
        }

        public static void SetTeamProfilesPath(string dirPath)
        {
            try
            {
                string content = "{}";
                if (File.Exists(SharedSettingsJsonFileName))
                    content = File.ReadAllText(SharedSettingsJsonFileName);

                string escaped = (dirPath ?? "").Replace("\\", "\\\\");
                if (content.Contains("\"teamProfileDirectory\""))
                {
                    int keyIdx = content.IndexOf("\"teamProfileDirectory\"");
                    int colonIdx = content.IndexOf(':', keyIdx);
                    int start = content.IndexOf('"', colonIdx + 1);
                    int end = content.IndexOf('"', start + 1);
                    content = content.Substring(0, start + 1) + escaped + content.Substring(end);
                }
                else
                {
                    // Insert before closing brace, preserving existing content
                    string trimmed = content.TrimEnd();
                    string inner = trimmed.Length > 2 ? trimmed.Substring(1, trimmed.Length - 2).Trim() : "";
                    if (inner.Length > 0)
                        content = "{\n  " + inner + ",\n  \"teamProfileDirectory\": \"" + escaped + "\"\n}";
                    else
                        content = "{\n  \"teamProfileDirectory\": \"" + escaped + "\"\n}";
                }
                File.WriteAllText(SharedSettingsJsonFileName, content);
            }
            catch (Exception) { }
        }

        public static bool IsUseTeamProfile()
        {
            try
            {
                string key = "\"" + TOOL_NAME + "_useTeamProfile\"";
                if (File.Exists(SharedSettingsJsonFileName))
                {
                    string content = File.ReadAllText(SharedSettingsJsonFileName);
                    int keyIdx = content.IndexOf(key);
                    if (keyIdx >= 0)
                    {
                        return content.IndexOf("true", keyIdx, StringComparison.OrdinalIgnoreCase) >= 0 &&
                               content.IndexOf("true", keyIdx, StringComparison.OrdinalIgnoreCase) < content.IndexOfAny(new[] { ',', '\n', '}' }, keyIdx);
                    }
                }
            }
            catch (Exception) { }
            return false;
        }

        public static void SetUseTeamProfile(bool useTeam)
        {
            try
            {
                string content = "{}";
                if (File.Exists(SharedSettingsJsonFileName))
                    content = File.ReadAllText(SharedSettingsJsonFileName);

                string key = TOOL_NAME + "_useTeamProfile";
                string jsonKey = "\"" + key + "\"";
                string val = useTeam ? "true" : "false";
                if (content.Contains(jsonKey))
                {
                    // Replace only the value after the colon for this key
                    int keyIdx = content.IndexOf(jsonKey);
                    int colonIdx = content.IndexOf(':', keyIdx) + 1;
                    while (colonIdx < content.Length && content[colonIdx] == ' ') colonIdx++;
                    int valEnd = colonIdx;
                    while (valEnd < content.Length && content[valEnd] != ',' && content[valEnd] != '\n' && content[valEnd] != '}') valEnd++;
                    content = content.Substring(0, colonIdx) + " " + val + content.Substring(valEnd);
                }
                else
                {
                    // Insert before closing brace, preserving existing content
                    string trimmed = content.TrimEnd();
                    string inner = trimmed.Length > 2 ? trimmed.Substring(1, trimmed.Length - 2).Trim() : "";
                    if (inner.Length > 0)
                        content = "{\n  " + inner + ",\n  " + jsonKey + ": " + val + "\n}";
                    else
                        content = "{\n  " + jsonKey + ": " + val + "\n}";
                }
                File.WriteAllText(SharedSettingsJsonFileName, content);
            }
            catch (Exception) { }
        }

        public static bool IsTeamProfileDirectoryAvailable()
        {
            string teamPath = GetTeamProfilesPath();
            return !string.IsNullOrEmpty(teamPath) && Directory.Exists(teamPath);
        }

        public static void EnsureProfileNamesExist(string dirPath, bool isTeam = false)
        {
            string namesPath = Path.Combine(dirPath, "profileNames.json");
            if (File.Exists(namesPath)) return;

            try
            {
                string prefix = isTeam ? "Team" : "Profile";
                var names = new System.Collections.Generic.Dictionary<string, string>();
                for (int i = 1; i <= 5; i++)
                {
                    names[$"profile{i}"] = $"{prefix} {i}";
                }

                var lines = new System.Collections.Generic.List<string>();
                foreach (var kvp in names)
                {
                    lines.Add("    \"" + kvp.Key + "\": \"" + kvp.Value + "\"");
                }
                string json = "{\n" + string.Join(",\n", lines) + "\n}";

                File.WriteAllText(namesPath, json);
            }
            catch (Exception) { }
        }

        public static bool ProfileFileExists(string dirPath, int profileId)
        {
            string profilePath = Path.Combine(dirPath, $"profile{profileId}.json");
            return File.Exists(profilePath);
        }

        /// <summary>
        /// Reads profile names from profileNames.json in the profile directory.
        /// Returns a dictionary with keys like "profile1" and their names.
        /// </summary>
        private static System.Collections.Generic.Dictionary<string, string> readProfileNamesJson()
        {
            var names = new System.Collections.Generic.Dictionary<string, string>();
            try
            {
                string dirPath = getProfilePath();
                string namesPath = Path.Combine(dirPath, "profileNames.json");
                if (!File.Exists(namesPath)) return names;

                string content = File.ReadAllText(namesPath).Trim();
                if (!content.StartsWith("{") || !content.EndsWith("}")) return names;

                foreach (Match pair in Profile.pair.Matches(content))
                {
                    string key = Regex.Unescape(pair.Groups[1].Value);
                    string value = Regex.Unescape(pair.Groups[2].Value);
                    if (!string.IsNullOrEmpty(key))
                        names[key] = value;
                }
            }
            catch (Exception) { }
            return names;
        }

        /// <summary>
        /// Writes profile names as a JSON object to profileNames.json using plain File I/O.
        /// </summary>
        private static void writeProfileNamesJson(System.Collections.Generic.Dictionary<string, string> names)
        {
            try
            {
                string dirPath = getProfilePath();
                string namesPath = Path.Combine(dirPath, "profileNames.json");

                if (!Directory.Exists(dirPath))
                {
                    Directory.CreateDirectory(dirPath);
                }

                var lines = new System.Collections.Generic.List<string>();
                foreach (var kvp in names)
                {
                    // Escape backslashes and quotes in the name value
                    string escaped = kvp.Value.Replace("\\", "\\\\").Replace("\"", "\\\"");
                    lines.Add("    \"" + kvp.Key + "\": \"" + escaped + "\"");
                }
                string json = "{\n" + string.Join(",\n", lines) + "\n}";

                File.WriteAllText(namesPath, json);
            }
            catch (Exception) { }
        }

    }
}
