using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace WindowsInput
{
    /// <summary>
    /// Registers a system-wide hotkey for a window (user32 RegisterHotKey) and raises HotKeyPressed
    /// when the window gets WM_HOTKEY for it.
    /// </summary>
    public class HotKeyRegister : NativeWindow, IDisposable
    {
        [DllImport("user32.dll", SetLastError = true)]
        private static extern bool RegisterHotKey(IntPtr hWnd, int id, KeyModifiers fsModifiers, Keys vk);

        [DllImport("user32.dll", SetLastError = true)]
        private static extern bool UnregisterHotKey(IntPtr hWnd, int id);

        private const int WM_HOTKEY = 0x0312;

        private IntPtr hWnd;
        private int id;
        private bool disposed = false;

        public event EventHandler HotKeyPressed;

        public HotKeyRegister(IntPtr handle, int id, KeyModifiers modifiers, Keys key)
        {
            if (key == Keys.None || modifiers == KeyModifiers.None)
                throw new ArgumentException("The key or modifiers could not be None.");
            hWnd = handle;
            this.id = id;
            bool registered;
            try { registered = RegisterHotKey(hWnd, id, modifiers, key); }
            catch (TypeLoadException ex) { throw new ApplicationException("Hotkeys can't be registered on this system: " + ex.Message, ex); }
            if (!registered)
                throw new ApplicationException("The hotkey " + modifiers + "+" + key + " could not be registered: "
                    + new Win32Exception(Marshal.GetLastWin32Error()).Message);
            AssignHandle(hWnd);
        }

        /// <summary>
        /// Splits key data into the modifiers and the key; the key is None while only modifier keys are pressed.
        /// </summary>
        public static KeyModifiers GetModifiers(Keys keydata, out Keys key)
        {
            KeyModifiers modifiers = KeyModifiers.None;
            if ((keydata & Keys.Control) == Keys.Control) modifiers |= KeyModifiers.Control;
            if ((keydata & Keys.Alt) == Keys.Alt) modifiers |= KeyModifiers.Alt;
            if ((keydata & Keys.Shift) == Keys.Shift) modifiers |= KeyModifiers.Shift;
            key = keydata & Keys.KeyCode;
            if (key == Keys.ControlKey || key == Keys.ShiftKey || key == Keys.Menu || key == Keys.LWin || key == Keys.RWin)
                key = Keys.None;
            return modifiers;
        }

        protected override void WndProc(ref Message m)
        {
            if (m.Msg == WM_HOTKEY && m.WParam.ToInt32() == id && HotKeyPressed != null)
                HotKeyPressed(this, EventArgs.Empty);
            base.WndProc(ref m);
        }

        public void Dispose()
        {
            if (disposed) return;
            disposed = true;
            UnregisterHotKey(hWnd, id);
            ReleaseHandle();
        }
    }
}
