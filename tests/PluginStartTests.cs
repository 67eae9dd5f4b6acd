using System;
using System.IO;
using System.Linq;
using Kbg.NppPluginNET.PluginInfrastructure;
using TellaLin;
using VelvoTec;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TellaLin.Tests
{
    // Starts the plug-in as Notepad++ does, with its config dir and AppData in a fresh temp folder.
    public static class NppStart
    {
        public static string Run()
        {
            IniFile.PendingMigrationMessage = null;
            foreach (System.Windows.Forms.Form f in System.Windows.Forms.Application.OpenForms.Cast<System.Windows.Forms.Form>().ToList()) f.Close();
            string dir = Path.Combine(Path.GetTempPath(), "tellalin-tests", Guid.NewGuid().ToString("N"));
            NotepadPP.PluginsConfigDir = Path.Combine(dir, "plugins", "config");
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(dir, "AppData"));
            Main.CommandMenuInit();
            return dir;
        }
    }

    public class PluginStartTests
    {
        [Fact]
        public void StartMakesSharedFoldersAndDefaultSettings()
        {
            string dir = NppStart.Run();
            string shared = Path.Combine(dir, "AppData", "VelvoTec");
            Assert.Equal(new[] { "Format SQL", "VelvoTec" }, PluginBase._funcItems.Select(f => f._itemName));
            Assert.Equal(shared, IniFile.SharedBasePath);
            foreach (string sub in new[] { "Profiles", "License", "Settings" })
                Assert.True(Directory.Exists(Path.Combine(shared, sub)), sub);
            Assert.Equal(Path.Combine(dir, "plugins", "config", "VelvoTec", "velvotecgui.cfg"), IniFile.IniFileName);
            Assert.Equal(1, IniFile.ColorVelvoTec);
            Assert.Equal(IniFile.SharedProfilePath, IniFile.getProfilePath());
        }

        [Fact]
        public void SettingsRoundTripThroughIniFile()
        {
            NppStart.Run();
            IniFile.setBoolParm("formatSelectedCode.Checked", false);
            Assert.Equal(0, IniFile.FormatSelectedText);
            Assert.Equal(0, IniFile.getIntParm("formatSelectedCode.Checked", 1));
            IniFile.setIntParm("someNumber", 42);
            Assert.Equal(42, IniFile.getIntParm("someNumber", 0));
            Assert.Equal("dflt", IniFile.getStringParm("missing", "dflt"));
            IniFile.setStringParm("language", "de");
            Assert.Equal("de", IniFile.getStringParm("language", "en"));
        }

        [Fact]
        public void TeamFolderIsUsedOnlyWhenFlagSetAndFolderExists()
        {
            string dir = NppStart.Run();
            string team = Path.Combine(dir, "team");
            IniFile.SetTeamProfilesPath(team);
            IniFile.SetUseTeamProfile(true);
            Assert.True(IniFile.IsUseTeamProfile());
            Assert.Equal(IniFile.SharedProfilePath, IniFile.getProfilePath()); // team folder missing
            Directory.CreateDirectory(team);
            Assert.Equal(team, IniFile.getProfilePath());
            Assert.Equal("Team 2", IniFile.getProfileName(2));
            IniFile.SetUseTeamProfile(false);
            Assert.False(IniFile.IsUseTeamProfile());
            Assert.Equal("Profile 2", IniFile.getProfileName(2));
            // settings.json is shared with the other tools, which may write it on one line.
            string settings = Path.Combine(IniFile.SharedBasePath, "settings.json");
            File.WriteAllText(settings, "{\"VSCode_useTeamProfile\": false, \"Npp_useTeamProfile\": true}");
            Assert.True(IniFile.IsUseTeamProfile());
            File.WriteAllText(settings, "{\"Npp_useTeamProfile\": false, \"VSCode_useTeamProfile\": true}");
            Assert.False(IniFile.IsUseTeamProfile());
        }

        [Fact]
        public void OldProfilesAreMigratedToSharedFolder()
        {
            string dir = Path.Combine(Path.GetTempPath(), "tellalin-tests", Guid.NewGuid().ToString("N"));
            string old = Path.Combine(dir, "plugins", "config", "VelvoTec");
            Directory.CreateDirectory(old);
            File.WriteAllText(Path.Combine(old, "profile3_work.json"), "{}");
            NotepadPP.PluginsConfigDir = Path.Combine(dir, "plugins", "config");
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(dir, "AppData"));
            Main.CommandMenuInit();
            Assert.True(File.Exists(Path.Combine(IniFile.SharedProfilePath, "profile3.json")));
            Assert.NotNull(IniFile.PendingMigrationMessage);
        }
    }

    public class LicenseTests
    {
        [Fact]
        public void MissingLicenseFileIsReportedAndRefused()
        {
            NppStart.Run();
            License license = new License(IniFile.SharedLicensePath, "Notepad");
            Assert.Equal("License File not found.", license.getCheckMessage());
            Assert.False(license.checklicenseKeyOK());
        }

        [Fact]
        public void WrongKeyIsRefused()
        {
            NppStart.Run();
            File.WriteAllText(Path.Combine(IniFile.SharedLicensePath, "license_npp.cfg"), "Ann|Smith|PRO|WRONG-KEY|2099-12-31|\n");
            License license = new License(IniFile.SharedLicensePath, "Notepad");
            Assert.False(license.checklicenseKeyOK());
            Assert.Equal("License Info not OK", license.getCheckMessage());
            Assert.False(license.isUniversalLicense);
        }
    }
}
