namespace WindowsInput.Native
{
    /// <summary>
    /// Windows virtual-key codes of the keys the hotkey tool sends.
    /// </summary>
    public enum VirtualKeyCode : ushort
    {
        CONTROL = 0x11,
        VK_C = 0x43,
        VK_V = 0x56
    }
}
