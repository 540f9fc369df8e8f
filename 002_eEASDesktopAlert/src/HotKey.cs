/*
 * Holds a parsed hot key as a flags set of modifiers plus one key; Matches requires both parts to
 * be exactly equal.
 */
using System.Windows.Forms;

public sealed class HotKey
{
  public HotKeyModifiers Modifiers;
  public Keys Key;

  public HotKey()
  {
  }

  public void AddModifier(HotKeyModifiers modifier)
  {
    Modifiers |= modifier;
  }

  public void SetKey(Keys key)
  {
    Key = key;
  }

  public bool Matches(HotKeyModifiers modifiers, Keys key)
  {
    return Modifiers == modifiers && Key == key;
  }
}
