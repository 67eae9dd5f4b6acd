// Stand-in for Notepad++'s plug-in infrastructure: the Notepad++ messages the plug-in sends, the docking data
// (values as in Notepad++'s Notepad_plus_msgs.h) and the language type it asks for.
namespace Kbg.NppPluginNET.PluginInfrastructure
{
    public enum NppMsg : uint
    {
        NPPMSG = 0x400 + 1000,
        NPPM_SETCURRENTLANGTYPE = NPPMSG + 6,
        NPPM_DMMSHOW = NPPMSG + 30,
        NPPM_DMMREGASDCKDLG = NPPMSG + 33,
        NPPM_GETPLUGINSCONFIGDIR = NPPMSG + 46,
        NPPM_GETCURRENTBUFFERID = NPPMSG + 60,
        NPPM_GETBUFFERENCODING = NPPMSG + 66
    }

    // A docking dialog's registration (Notepad++'s tTbData).
    public struct NppTbData
    {
        public System.IntPtr hClient;
        public string pszName;
        public int dlgID;
        public int uMask;
        public string pszModuleName;
    }

    public enum LangType
    {
        L_TEXT = 0,
        L_SQL = 17
    }
}
