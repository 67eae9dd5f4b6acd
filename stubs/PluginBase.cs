// Stand-in for Notepad++'s plug-in infrastructure (Kbg.NppPluginNET.PluginInfrastructure).
// Notepad++ can't run here: this keeps the handles Notepad++ hands to a plug-in and the
// menu commands the plug-in registers, so that a host program can play Notepad++'s part.
using System;
using System.Collections.Generic;

namespace Kbg.NppPluginNET.PluginInfrastructure
{
    public delegate void NppFuncItemDelegate();

    public struct NppData
    {
        public IntPtr _nppHandle;
        public IntPtr _scintillaMainHandle;
        public IntPtr _scintillaSecondHandle;
    }

    public class FuncItem
    {
        public string _itemName;
        public NppFuncItemDelegate _pFunc;
        public int _cmdID;
    }

    public static class PluginBase
    {
        public static NppData nppData;
        public static readonly List<FuncItem> _funcItems = new List<FuncItem>();

        public static void SetCommand(int index, string commandName, NppFuncItemDelegate functionPointer)
        {
            _funcItems.RemoveAll(f => f._cmdID == index);
            _funcItems.Insert(Math.Min(index, _funcItems.Count), new FuncItem { _cmdID = index, _itemName = commandName, _pFunc = functionPointer });
        }

        public static IntPtr GetCurrentScintilla()
        {
            return nppData._scintillaMainHandle;
        }
    }
}
