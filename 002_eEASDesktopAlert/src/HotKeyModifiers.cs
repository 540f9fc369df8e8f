using System;

/// <summary>
/// The modifier flags of a HotKey, valued as RegisterHotKey takes them.
/// </summary>
[Flags]
public enum HotKeyModifiers
{
    Alt = 1,
    Control = 2,
    Shift = 4,
    Win = 8
}
