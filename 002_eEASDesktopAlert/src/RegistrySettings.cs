/*
 * Stores an on/off state as a DWORD value in the current user's registry. ReadEnabledState checks
 * one key, and WriteEnabledState writes the same value name under three keys. The result is true
 * unless the first key exists and its value, as text, equals the string that
 * WriteEnabledState(true) writes. Each opened key is passed to CloseKey, which tolerates null.
 */
using Microsoft.Win32;
using System;

internal sealed class RegistrySettings
{
  public RegistrySettings()
  {
  }

  public static bool ReadEnabledState()
  {
    bool result = true;
    // A missing key gives null here, the comparison is skipped, and the method returns true.
    RegistryKey registryKey = Registry.CurrentUser.OpenSubKey(StringTable.ov(2132122631), true);
    // An absent value returns the default argument, the same string WriteEnabledState(false)
    // writes, so a missing value also reads as enabled.
    if (registryKey != null && registryKey.GetValue(StringTable.ov(2132122825), StringTable.ov(2132138610)).ToString().Equals(StringTable.ov(2132122866)))
    {
      result = false;
    }
    CloseKey(registryKey);
    return result;
  }

  /// <summary>
  /// Writes the same value under three keys. If the first key is missing, missing keys are created;
  /// otherwise all three keys must exist; a missing one makes SetValue throw, which is swallowed and
  /// leaves later keys unwritten.
  /// </summary>
  public static void WriteEnabledState(bool disable)
  {
    RegistryKey registryKey = Registry.CurrentUser.OpenSubKey(StringTable.ov(2132122631), true);
    RegistryKey registryKey2 = Registry.CurrentUser.OpenSubKey(StringTable.ov(2132122874), true);
    RegistryKey registryKey3 = Registry.CurrentUser.OpenSubKey(StringTable.ov(2132122796), true);
    if (disable)
    {
      try
      {
        if (registryKey != null)
        {
          // SetValue with RegistryValueKind.DWord converts the string to a 32-bit integer, so a
          // table string that does not parse makes it throw into the empty catch.
          registryKey.SetValue(StringTable.ov(2132122825), StringTable.ov(2132122866), RegistryValueKind.DWord);
          registryKey2.SetValue(StringTable.ov(2132122825), StringTable.ov(2132122866), RegistryValueKind.DWord);
          registryKey3.SetValue(StringTable.ov(2132122825), StringTable.ov(2132122866), RegistryValueKind.DWord);
        }
        else
        {
          registryKey = Registry.CurrentUser.CreateSubKey(StringTable.ov(2132122631));
          // The ?? operator keeps keys that opened above and creates only the ones that were
          // missing.
          registryKey2 = registryKey2 ?? Registry.CurrentUser.CreateSubKey(StringTable.ov(2132122874));
          registryKey3 = registryKey3 ?? Registry.CurrentUser.CreateSubKey(StringTable.ov(2132122796));
          registryKey.SetValue(StringTable.ov(2132122825), StringTable.ov(2132122866), RegistryValueKind.DWord);
          registryKey2.SetValue(StringTable.ov(2132122825), StringTable.ov(2132122866), RegistryValueKind.DWord);
          registryKey3.SetValue(StringTable.ov(2132122825), StringTable.ov(2132122866), RegistryValueKind.DWord);
        }
      }
      catch (Exception)
      {
      }
    }
    else
    {
      try
      {
        if (registryKey != null)
        {
          registryKey.SetValue(StringTable.ov(2132122825), StringTable.ov(2132138610), RegistryValueKind.DWord);
          registryKey2.SetValue(StringTable.ov(2132122825), StringTable.ov(2132138610), RegistryValueKind.DWord);
          registryKey3.SetValue(StringTable.ov(2132122825), StringTable.ov(2132138610), RegistryValueKind.DWord);
        }
        else
        {
          registryKey = Registry.CurrentUser.CreateSubKey(StringTable.ov(2132122631));
          registryKey2 = registryKey2 ?? Registry.CurrentUser.CreateSubKey(StringTable.ov(2132122874));
          registryKey3 = registryKey3 ?? Registry.CurrentUser.CreateSubKey(StringTable.ov(2132122796));
          registryKey.SetValue(StringTable.ov(2132122825), StringTable.ov(2132138610), RegistryValueKind.DWord);
          registryKey2.SetValue(StringTable.ov(2132122825), StringTable.ov(2132138610), RegistryValueKind.DWord);
          registryKey3.SetValue(StringTable.ov(2132122825), StringTable.ov(2132138610), RegistryValueKind.DWord);
        }
      }
      catch (Exception)
      {
      }
    }
    // All three keys are closed even after a failed write, because the catch above swallows the
    // exception.
    CloseKey(registryKey);
    CloseKey(registryKey2);
    CloseKey(registryKey3);
  }

  /// <summary>
  /// For a null key, reading Handle throws, the empty catch absorbs that, and the finally skips
  /// Close. For an open key, both the handle close and Close run.
  /// </summary>
  private static void CloseKey(RegistryKey key)
  {
    try
    {
      key.Handle.Close();
    }
    catch
    {
    }
    finally
    {
      if (key != null)
      {
        key.Close();
      }
    }
  }
}
