using Kbg.NppPluginNET.PluginInfrastructure;

namespace TellaLin
{
    // The plug-in's entry class, as Notepad++ calls it: CommandMenuInit registers the menu commands.
    public static class Main
    {
        public const string PluginName = "TellaLin";

        public static void CommandMenuInit()
        {
            IniFile.init();
        }
    }
}
