using System.ComponentModel;
using System.Runtime.InteropServices;
using WindowsInput.Native;

namespace WindowsInput
{
    /// <summary>
    /// Simulates keyboard input through user32 SendInput.
    /// </summary>
    public class InputSimulator
    {
        private readonly KeyboardSimulator keyboard = new KeyboardSimulator();

        public KeyboardSimulator Keyboard
        {
            get { return keyboard; }
        }
    }

    public class KeyboardSimulator
    {
        [DllImport("user32.dll", SetLastError = true)]
        private static extern uint SendInput(uint numberOfInputs, INPUT[] inputs, int sizeOfInputStructure);

        /// <summary>
        /// Presses the modifier, strokes the key and releases the modifier, e.g. CONTROL + VK_C.
        /// </summary>
        public void ModifiedKeyStroke(VirtualKeyCode modifierKeyCode, VirtualKeyCode keyCode)
        {
            INPUT[] inputs =
            {
                keyInput(modifierKeyCode, false),
                keyInput(keyCode, false),
                keyInput(keyCode, true),
                keyInput(modifierKeyCode, true)
            };
            uint sent = SendInput((uint)inputs.Length, inputs, Marshal.SizeOf(typeof(INPUT)));
            if (sent != inputs.Length)
                throw new Win32Exception(Marshal.GetLastWin32Error());
        }

        private static INPUT keyInput(VirtualKeyCode keyCode, bool keyUp)
        {
            INPUT input = new INPUT();
            input.Type = (uint)InputType.KEYBOARD;
            input.Data.Keyboard.Vk = (ushort)keyCode;
            input.Data.Keyboard.Flags = keyUp ? (uint)KeyboardFlag.KEYUP : 0;
            return input;
        }
    }
}
