using System;
using System.Runtime.InteropServices;

namespace WindowsInput
{
    /// <summary>
    /// The type of input that was sent.
    /// </summary>
    public enum InputType : uint
    {
        /// <summary>
        /// The input was simulated as a mouse movement, mouse button press or release, or mouse wheel movement.
        /// </summary>
        MOUSE = 0,
        /// <summary>
        /// The input was simulated as a key press or release.
        /// </summary>
        KEYBOARD = 1,
        /// <summary>
        /// The input was not simulated by this library.
        /// </summary>
        HARDWARE = 2
    }

    [Flags]
    public enum KeyModifiers
    {
        None = 0,
        Alt = 1,
        Control = 2,
        Shift = 4,
        Windows = 8
    }

    public enum KeyboardFlag : uint
    {
        /// <summary>
        /// If specified, the scan code was preceded by a prefix byte that has the value 0xE0 (224).
        /// </summary>
        EXTENDEDKEY = (0x0001),
        /// <summary>
        /// If specified, the key is being released. If not specified the key is being pressed.
        /// </summary>
        KEYUP = (0x0002),
        /// <summary>
        ///If specified, <see cref="KEYBDINPUT.Scan"/> represents a Unicode character.
        /// </summary>
        UNICODE = (0x0004),
        /// <summary>
        /// If specified, <see cref="KEYBDINPUT.Scan"/> has no meaning.
        /// </summary>
        SCANCODE = (0x0008)
    }

    public enum XButton : uint
    {
        /// <summary>
        /// Set if the first X button is pressed or released.
        /// </summary>
        XBUTTON1 = 0x0001,
        /// <summary>
        /// Set if the second X button is pressed or released.
        /// </summary>
        XBUTTON2 = 0x0002
    }

    [StructLayout(LayoutKind.Sequential)]
    internal struct MOUSEINPUT
    {
        /// <summary>
        /// The absolute position of the mouse, or the amount of motion since the last mouse event was generated, depending on the value of the dwFlags member. Absolute data is specified as the x coordinate of the mouse; relative data is specified as the number of pixels moved.
        /// </summary>
        public int X;
        /// <summary>
        /// The absolute position of the mouse, or the amount of motion since the last mouse event was generated, depending on the value of the dwFlags member. Absolute data is specified as the y coordinate of the mouse; relative data is specified as the number of pixels moved.
        /// </summary>
        public int Y;
        /// <summary>
        /// If dwFlags contains MOUSEEVENTF_WHEEL, then mouseData specifies the amount of wheel movement. A positive value indicates that the wheel was rotated forward, away from the user; a negative value indicates that the wheel was rotated backward, toward the user. One wheel click is defined as WHEEL_DELTA, which is 120.
        ///Windows Vista: If dwFlags contains MOUSEEVENTF_HWHEEL, then dwData specifies the amount of wheel movement. A positive value indicates that the wheel was rotated to the right; a negative value indicates that the wheel was rotated to the left. One wheel click is defined as WHEEL_DELTA, which is 120.
        ///If dwFlags does not contain MOUSEEVENTF_WHEEL, MOUSEEVENTF_XDOWN, or MOUSEEVENTF_XUP, then mouseData should be zero.
        ///If dwFlags contains MOUSEEVENTF_XDOWN or MOUSEEVENTF_XUP, then mouseData specifies which X buttons were pressed or released. This value may be any combination of the following flags.
        /// XBUTTON1
        /// </summary>
        public uint MouseData;
        /// <summary>
        /// A set of bit flags that specify various aspects of mouse motion and button clicks. 
        /// </summary>
        public uint Flags;
        /// <summary>
        /// The time stamp for the event, in milliseconds. If this parameter is 0, the system will provide its own time stamp.
        /// </summary>
        public uint Time;
        /// <summary>
        /// An additional value associated with the mouse event. An application calls GetMessageExtraInfo to obtain this extra information. 
        /// </summary>
        public IntPtr ExtraInfo;
    }

    [StructLayout(LayoutKind.Sequential)]
    internal struct KEYBDINPUT
    {
        /// <summary>
        /// A virtual-key code. The code must be a value in the range 1 to 254. If the dwFlags member specifies KEYEVENTF_UNICODE, wVk must be 0.
        /// </summary>
        public ushort Vk;
        /// <summary>
        /// A hardware scan code for the key. If dwFlags specifies KEYEVENTF_UNICODE, wScan specifies a Unicode character which is to be sent to the foreground application.
        /// </summary>
        public ushort Scan;
        /// <summary>
        /// Specifies various aspects of a keystroke. See the <see cref="KeyboardFlag"/> enumeration for more information.
        /// </summary>
        public uint Flags;
        /// <summary>
        /// The time stamp for the event, in milliseconds. If this parameter is zero, the system will provide its own time stamp.
        /// </summary>
        public uint Time;
        /// <summary>
        /// An additional value associated with the keystroke. Use the GetMessageExtraInfo function to obtain this information.
        /// </summary>
        public IntPtr ExtraInfo;
    }

    [StructLayout(LayoutKind.Sequential)]
    internal struct HARDWAREINPUT
    {
        /// <summary>
        /// The message generated by the hardware.
        /// </summary>
        public uint Msg;
        /// <summary>
        /// The low-order word of the lParam parameter for uMsg.
        /// </summary>
        public ushort ParamL;
        /// <summary>
        /// The high-order word of the lParam parameter for uMsg.
        /// </summary>
        public ushort ParamH;
    }

    [StructLayout(LayoutKind.Explicit)]
    internal struct MOUSEKEYBDHARDWAREINPUT
    {
        [FieldOffset(0)]
        public MOUSEINPUT Mouse;
        [FieldOffset(0)]
        public KEYBDINPUT Keyboard;
        [FieldOffset(0)]
        public HARDWAREINPUT Hardware;
    }

    [StructLayout(LayoutKind.Sequential)]
    internal struct INPUT
    {
        /// <summary>
        /// The type of the input event.
        /// </summary>
        public UInt32 Type;
        /// <summary>
        /// The data of the mouse, keyboard or hardware input event.
        /// </summary>
        public MOUSEKEYBDHARDWAREINPUT Data;
    }
}
