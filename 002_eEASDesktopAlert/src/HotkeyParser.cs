/*
 * Turns hotkey text such as "CONTROL+SHIFT+F10" into a KeyCombination of HotKeyRegistrar modifier
 * flags and a Windows Forms key. GetModifiers and GetKeys each run the full parse and return one
 * half of the result. ValidateHotkeys is a self-check: it parses fixed sample strings, compares
 * each through Matches, and reports any mismatch or parse exception as false.
 */
using System;
using System.Windows.Forms;

public sealed class HotkeyParser
{
    public HotkeyParser()
    {
    }

    public static HotKeyRegistrar.HotkeyModifiers GetModifiers(string keyEvent)
    {
        return ParseHotkey(keyEvent).modifiers;
    }

    public static Keys GetKeys(string keyEvent)
    {
        return ParseHotkey(keyEvent).key;
    }

    /// <summary>
    /// Modifier names are removed from the string and what is left, without the '+' that joined
    /// them, goes to KeysConverter, so "CONTROL+ALT+A" becomes "A" before conversion.
    /// </summary>
    public static KeyCombination ParseHotkey(string keyEvent)
    {
        KeyCombination retEvent = new KeyCombination();

        keyEvent = keyEvent.ToUpper(); //standardizing input string to upper case

        // Each modifier is found as a substring anywhere in the text and every occurrence is
        // removed, leaving the '+' separators behind; a modifier written twice is still added
        // once.
        if (keyEvent.Contains("CONTROL"))
        {
            keyEvent = keyEvent.Replace("CONTROL", string.Empty);
            retEvent.AddModifier(HotKeyRegistrar.HotkeyModifiers.CONTROL);
        }

        if (keyEvent.Contains("ALT"))
        {
            keyEvent = keyEvent.Replace("ALT", string.Empty);
            retEvent.AddModifier(HotKeyRegistrar.HotkeyModifiers.ALT);
        }

        if (keyEvent.Contains("WIN"))
        {
            keyEvent = keyEvent.Replace("WIN", string.Empty);
            retEvent.AddModifier(HotKeyRegistrar.HotkeyModifiers.WIN);
        }

        if (keyEvent.Contains("SHIFT"))
        {
            keyEvent = keyEvent.Replace("SHIFT", string.Empty);
            retEvent.AddModifier(HotKeyRegistrar.HotkeyModifiers.SHIFT);
        }


        //Now convert the remaining part of the string to a action key
        KeysConverter converter = new KeysConverter();
        // Trim drops only leading and trailing '+', so "WIN+SHIFT+F10" stripped to "++F10" reaches
        // the converter as "F10"; a remainder that is not a key name makes ConvertFromString throw
        // to the caller.
        Keys k = (Keys)converter.ConvertFromString(keyEvent.Trim('+'));
        retEvent.SetKey(k);
        return retEvent;
    }

    public static bool ValidateHotkeys()
    {
        try
        {
            Assert(ParseHotkey("CONTROL+SHIFT+F10").Matches(HotKeyRegistrar.HotkeyModifiers.CONTROL | HotKeyRegistrar.HotkeyModifiers.SHIFT, Keys.F10), "CONTROL+SHIFT+F10");
            Assert(ParseHotkey("CONTROL+ALT+A").Matches(HotKeyRegistrar.HotkeyModifiers.CONTROL | HotKeyRegistrar.HotkeyModifiers.ALT, Keys.A), "CONTROL+ALT+A");
            Assert(ParseHotkey("WIN+SHIFT+F10").Matches(HotKeyRegistrar.HotkeyModifiers.WIN | HotKeyRegistrar.HotkeyModifiers.SHIFT, Keys.F10), "WIN+SHIFT+F10");
            Assert(ParseHotkey("WIN+CONTROL+F10").Matches(HotKeyRegistrar.HotkeyModifiers.WIN | HotKeyRegistrar.HotkeyModifiers.CONTROL, Keys.F10), "WIN+CONTROL+F10");
            Assert(ParseHotkey("CONTROL+ALT+D1").Matches(HotKeyRegistrar.HotkeyModifiers.CONTROL | HotKeyRegistrar.HotkeyModifiers.ALT, Keys.D1), "CONTROL+ALT+D1");
        }
        catch (Exception)
        {
            System.Console.WriteLine("Failed to parse keys");
            return false;
        }

        return true;
    }

    /// <summary>
    /// Throws rather than returning, so the first failed sample ends ValidateHotkeys through its
    /// catch, which prints a message and returns false.
    /// </summary>
    static private void Assert(bool assertion, string comment)
    {
        if (!assertion)
        {
            throw new Exception("Test Failure: " + comment);
        }
    }
}
