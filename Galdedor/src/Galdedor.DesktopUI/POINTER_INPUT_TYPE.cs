namespace Galdedor.DesktopUI
{
    /// <summary>
    /// The pointer kinds GetPointerType reports, shared by the lock screen and the screen saver
    /// window.
    /// </summary>
    public enum POINTER_INPUT_TYPE
    {
        PT_POINTER = 1,
        PT_TOUCH = 2,
        PT_PEN = 3,
        PT_MOUSE = 4
    }
}
