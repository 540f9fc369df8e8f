/*
 * Holds a hotkey as OR-combined modifier flags plus one key. Matches is true only when both the
 * whole modifier set and the key are equal.
 */
using System.Windows.Forms;

public sealed class KeyCombination
{
    public HotKeyRegistrar.HotkeyModifiers modifiers;

    public Keys key;

    public KeyCombination()
    {
    }
    public void AddModifier(HotKeyRegistrar.HotkeyModifiers modifier)
    {
        this.modifiers |= modifier;
    }
    public void SetKey(Keys value)
    {
        this.key = value;
    }
    public bool Matches(HotKeyRegistrar.HotkeyModifiers otherModifiers, Keys otherKey)
    {
        return this.modifiers == otherModifiers && this.key == otherKey;
    }
}
