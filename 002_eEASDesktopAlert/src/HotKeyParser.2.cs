/*
 * Turns a hot-key string into a HotKey by stripping modifier tokens and converting the remaining
 * text with KeysConverter. GetModifiers and GetKey each run a full Parse. VerifyBindings parses
 * five fixed table strings and compares each result with its expected combination. It returns
 * false if any comparison fails or any parse throws.
 */
using System;
using System.Windows.Forms;

public sealed class HotKeyParser
{
  public HotKeyParser()
  {
  }

  public static HotKeyModifiers GetModifiers(string key)
  {
    return Parse(key).Modifiers;
  }

  public static Keys GetKey(string key)
  {
    return Parse(key).Key;
  }

  public static HotKey Parse(string key)
  {
    HotKey appKey = new HotKey();

    // Upper-casing first makes matching case-insensitive for the input, so a token only matches if
    // the table holds it in upper case.
    key = key.ToUpper();

    // Each token is removed wherever it occurs before the next check, and its flag is OR-ed in, so
    // a repeated modifier sets its flag once.
    if (key.Contains(StringTable.ov(2132121724)))
    {
      key = key.Replace(StringTable.ov(2132121724), string.Empty);
      appKey.AddModifier(HotKeyModifiers.Control);
    }

    if (key.Contains(StringTable.ov(2132121696)))
    {
      key = key.Replace(StringTable.ov(2132121696), string.Empty);
      appKey.AddModifier(HotKeyModifiers.Alt);
    }

    if (key.Contains(StringTable.ov(2132121621)))
    {
      key = key.Replace(StringTable.ov(2132121621), string.Empty);
      appKey.AddModifier(HotKeyModifiers.Win);
    }

    if (key.Contains(StringTable.ov(2132121630)))
    {
      key = key.Replace(StringTable.ov(2132121630), string.Empty);
      appKey.AddModifier(HotKeyModifiers.Shift);
    }

    KeysConverter keysConverter = new KeysConverter();
    // Whatever text remains is handed to KeysConverter; text it cannot convert makes it throw, and
    // Parse does not catch that.
    Keys viewKey = (Keys)keysConverter.ConvertFromString(key);
    appKey.SetKey(viewKey);
    return appKey;
  }

  public static bool VerifyBindings()
  {
    try
    {
      Check(Parse(StringTable.ov(2132121613)).Matches(HotKeyModifiers.Control | HotKeyModifiers.Shift, Keys.F10), StringTable.ov(2132121613));
      Check(Parse(StringTable.ov(2132121650)).Matches(HotKeyModifiers.Control | HotKeyModifiers.Alt, Keys.A), StringTable.ov(2132121650));
      Check(Parse(StringTable.ov(2132121633)).Matches(HotKeyModifiers.Win | HotKeyModifiers.Shift, Keys.F10), StringTable.ov(2132121633));
      Check(Parse(StringTable.ov(2132121810)).Matches(HotKeyModifiers.Win | HotKeyModifiers.Control, Keys.F10), StringTable.ov(2132121810));
      Check(Parse(StringTable.ov(2132121801)).Matches(HotKeyModifiers.Control | HotKeyModifiers.Alt, Keys.D1), StringTable.ov(2132121801));
    }
    catch (Exception)
    {
      Console.WriteLine(StringTable.ov(2132121855));
      return false;
    }

    return true;
  }

  /// <summary>
  /// Throwing ends VerifyBindings at the first failed binding through its catch, which returns
  /// false without reading this message.
  /// </summary>
  private static void Check(bool condition, string binding)
  {
    if (!condition)
    {
      throw new Exception(StringTable.ov(2132121755) + binding);
    }
  }
}
