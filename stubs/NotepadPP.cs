// Stand-in for Notepad++ itself: what the stand-in answers to the plug-in's messages.
// A host program sets the plug-ins config folder and loads the document (ScintillaGateway).
using System.IO;

namespace Kbg.NppPluginNET.PluginInfrastructure
{
    public static class NotepadPP
    {
        public const int UNI_8BIT = 0;     // ANSI buffer
        public const int UNI_COOKIE = 4;   // UTF-8 buffer

        public static string PluginsConfigDir { get; set; } = Path.Combine(Path.GetTempPath(), "npp", "plugins", "config");
        public static int BufferEncoding { get; set; } = UNI_COOKIE;
        public static LangType Language { get; set; } = LangType.L_TEXT;
    }
}
