// Host example: plays Notepad++'s part for the TellaLin plug-in on the stand-in in stubs/.
// Usage: NppHost.exe --config DIR [--file F] [--select START:LENGTH] [--ansi] [--run "Command"]
using System;
using System.IO;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using Kbg.NppPluginNET.PluginInfrastructure;

static class Program
{
    [STAThread]
    static int Main(string[] args)
    {
        string Arg(string name) { int i = Array.IndexOf(args, name); return i >= 0 && i + 1 < args.Length ? args[i + 1] : null; }
        string config = Path.GetFullPath(Arg("--config") ?? "npp-config");
        // Notepad++'s folders: the plug-ins config dir it answers, and the user's AppData (Mono reads XDG_CONFIG_HOME).
        NotepadPP.PluginsConfigDir = Path.Combine(config, "plugins", "config");
        Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(config, "AppData"));
        if (args.Contains("--ansi")) NotepadPP.BufferEncoding = NotepadPP.UNI_8BIT;

        TellaLin.Main.CommandMenuInit();
        Console.WriteLine("Plug-in " + TellaLin.Main.PluginName + " commands:");
        foreach (FuncItem item in PluginBase._funcItems) Console.WriteLine("  " + item._itemName);

        if (Arg("--file") != null)
        {
            string[] sel = (Arg("--select") ?? "0:0").Split(':');
            ScintillaGateway.Load(File.ReadAllText(Arg("--file")), int.Parse(sel[0]), int.Parse(sel[1]));
        }
        if (Arg("--run") != null)
        {
            FuncItem command = PluginBase._funcItems.FirstOrDefault(f => f._itemName == Arg("--run"));
            if (command == null) { Console.Error.WriteLine("No such command: " + Arg("--run")); return 1; }
            command._pFunc();
            if (Application.OpenForms.Count > 0) Application.Run(Application.OpenForms[0]);
        }
        if (Arg("--file") != null) PrintDocument();
        return 0;
    }

    static void PrintDocument()
    {
        var editor = new ScintillaGateway(PluginBase.GetCurrentScintilla());
        Console.WriteLine("--- document ---");
        Console.WriteLine(editor.GetText());
        Console.WriteLine("--- styles (byte start, length, style, colour); language " + NotepadPP.Language + " ---");
        byte[] styles = ScintillaGateway.GetStyles();
        var colours = ScintillaGateway.GetStyleColours();
        for (int start = 0, i = 1; i <= styles.Length; i++)
        {
            if (i < styles.Length && styles[i] == styles[start]) continue;
            if (styles[start] != 0) Console.WriteLine($"{start,6} {i - start,5}  style {styles[start],2}  {(colours.TryGetValue(styles[start], out var c) ? ColorTranslator.ToHtml(c) : "")}");
            start = i;
        }
    }
}
