using System;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using log4net;

/// <summary>
/// Registers one system-wide hotkey, given as text such as "CONTROL+ALT+F1", and raises Pressed
/// when Windows reports it to the registrar's own message window.
/// </summary>
public sealed class HotKeyRegistrar : NativeWindow
{
    /// <summary>
    /// Valued as RegisterHotKey takes them, so a parsed combination is handed over as it is.
    /// </summary>
    [Flags]
    public enum HotkeyModifiers
    {
        ALT = 1,
        CONTROL = 2,
        SHIFT = 4,
        WIN = 8
    }

    private const int WM_HOTKEY = 0x0312;
    private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
    private static int lastId;
    private int id;

    public event EventHandler Pressed;

    [DllImport("user32.dll")]
    private static extern bool RegisterHotKey(IntPtr hWnd, int id, uint fsModifiers, uint vk);

    /// <summary>
    /// Returns false when the text parses but the hotkey cannot be registered, e.g. when another
    /// program holds it or user32 is absent; text that is no key throws from the parser.
    /// </summary>
    public bool Register(string hotKey)
    {
        KeyCombination combination = HotkeyParser.ParseHotkey(hotKey);
        try
        {
            if (Handle == IntPtr.Zero)
            {
                CreateHandle(new CreateParams());
            }
            id = ++lastId;
            return RegisterHotKey(Handle, id, (uint)combination.modifiers, (uint)combination.key);
        }
        catch (Exception ex)
        {
            log.Warn("Hotkey " + hotKey + " not registered: " + ex.Message);
            return false;
        }
    }

    protected override void WndProc(ref Message m)
    {
        if (m.Msg == WM_HOTKEY && m.WParam.ToInt32() == id && Pressed != null)
        {
            Pressed(this, EventArgs.Empty);
        }
        base.WndProc(ref m);
    }
}
