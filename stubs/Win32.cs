// Stand-in for Notepad++'s plug-in infrastructure: Win32 as the plug-in calls it.
// SendMessage is answered by the stand-in Notepad++ (NotepadPP); the private-profile calls
// really read and write INI files, as Windows does (except that a missing folder is made).
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Kbg.NppPluginNET.PluginInfrastructure
{
    public static class Win32
    {
        public static IntPtr SendMessage(IntPtr hWnd, uint Msg, int wParam, StringBuilder lParam)
        {
            if (Msg == (uint)NppMsg.NPPM_GETPLUGINSCONFIGDIR)
            {
                lParam.Append(NotepadPP.PluginsConfigDir);
            }
            return IntPtr.Zero;
        }

        public static IntPtr SendMessage(IntPtr hWnd, uint Msg, int wParam, int lParam)
        {
            switch ((NppMsg)Msg)
            {
                case NppMsg.NPPM_GETCURRENTBUFFERID:
                    return (IntPtr)1;
                case NppMsg.NPPM_GETBUFFERENCODING:
                    return (IntPtr)NotepadPP.BufferEncoding;
                case NppMsg.NPPM_SETCURRENTLANGTYPE:
                    NotepadPP.Language = (LangType)lParam;
                    break;
            }
            return IntPtr.Zero;
        }

        // The stand-in has no docking frame: a registered or shown docking dialog opens as a window.
        public static IntPtr SendMessage(IntPtr hWnd, uint Msg, int wParam, ref NppTbData lParam)
        {
            return SendMessage(hWnd, (uint)NppMsg.NPPM_DMMSHOW, wParam, lParam.hClient);
        }

        public static IntPtr SendMessage(IntPtr hWnd, uint Msg, int wParam, IntPtr lParam)
        {
            if (Msg == (uint)NppMsg.NPPM_DMMSHOW)
            {
                System.Windows.Forms.Control.FromHandle(lParam).Show();
            }
            return IntPtr.Zero;
        }

        public static int GetPrivateProfileString(string section, string key, string def, char[] retVal, int size, string filePath)
        {
            string value;
            if (!ReadIni(filePath).TryGetValue(section + "\n" + key, out value))
            {
                value = def ?? "";
            }
            int n = Math.Min(value.Length, size - 1);
            Array.Clear(retVal, 0, retVal.Length);
            value.CopyTo(0, retVal, 0, n);
            return n;
        }

        public static int GetPrivateProfileInt(string section, string key, int def, string filePath)
        {
            string value;
            int i;
            if (ReadIni(filePath).TryGetValue(section + "\n" + key, out value) && int.TryParse(value.Trim(), out i))
            {
                return i;
            }
            return def;
        }

        // A null value deletes the key.
        public static bool WritePrivateProfileString(string section, string key, string val, string filePath)
        {
            List<string> lines = File.Exists(filePath) ? new List<string>(File.ReadAllLines(filePath)) : new List<string>();
            int sectionAt = lines.FindIndex(l => l.Trim().Equals("[" + section + "]", StringComparison.OrdinalIgnoreCase));
            if (sectionAt < 0)
            {
                if (val == null) return true;
                lines.Add("[" + section + "]");
                sectionAt = lines.Count - 1;
            }
            int end = sectionAt + 1;
            while (end < lines.Count && !lines[end].TrimStart().StartsWith("[")) end++;
            int keyAt = lines.FindIndex(sectionAt + 1, end - sectionAt - 1, l => l.Contains("=") && l.Substring(0, l.IndexOf('=')).Trim().Equals(key, StringComparison.OrdinalIgnoreCase));
            if (val == null) { if (keyAt >= 0) lines.RemoveAt(keyAt); }
            else if (keyAt >= 0) lines[keyAt] = key + "=" + val;
            else lines.Insert(end, key + "=" + val);
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(filePath)));
            File.WriteAllLines(filePath, lines);
            return true;
        }

        private static Dictionary<string, string> ReadIni(string filePath)
        {
            var values = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            if (string.IsNullOrEmpty(filePath) || !File.Exists(filePath)) return values;
            string section = "";
            foreach (string raw in File.ReadAllLines(filePath))
            {
                string line = raw.Trim();
                if (line.StartsWith("[") && line.EndsWith("]")) section = line.Substring(1, line.Length - 2);
                else if (line.Contains("=") && !line.StartsWith(";"))
                {
                    string k = section + "\n" + line.Substring(0, line.IndexOf('=')).Trim();
                    if (!values.ContainsKey(k)) values[k] = line.Substring(line.IndexOf('=') + 1);
                }
            }
            return values;
        }
    }
}
