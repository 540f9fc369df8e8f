/*
 * Saves and reads small settings files: a colour value is written as a "foreground=" line in hex
 * and read back by parsing that line, and free text is written and read whole. IsValidCode
 * range-checks colours before they are written. FormatHex and ParseHex convert between the stored
 * hex text and the integer. Every method catches its own exceptions and reports failure as false
 * or zero, so callers never see an exception from these helpers.
 */
using log4net;
using System;
using System.IO;
using System.Reflection;

/// <summary>
/// Provides reusable low level file system related operations.
/// </summary>
internal sealed class FileUtility
{
    private static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

    /// <summary>
    /// Replaces or set a text in the file.
    /// </summary>
    /// <param name="path">Path where file will be saved.</param>
    /// <param name="file">File name where text will be saved.</param>
    /// <param name="value">Text value that will be saved in the file.</param>
    /// <returns>True if text is saved succesfully, otherwise false</returns>
    public static bool WriteIntToFile(string path, string file, int value)
    {
        bool result = false;
        try
        {
            // The directory is created before the value check, so it exists even when the value is
            // then rejected.
            if (!Directory.Exists(path))
            {
                Log.Warn("'Could not find the file path ' - Missing Directory:" + path);
                Directory.CreateDirectory(path);
            }

            // File.CreateText below truncates an existing file, so an older value is simply
            // overwritten; this check only logs.
            if(File.Exists(path + @"\" + file))
            {
                Log.Warn(file + "has been found, tagging for deletion");
            }


            // Only values from 300 to 0xFFFFFF inclusive are written; anything else returns false
            // and leaves any existing file untouched.
            if(!IsValidCode(value))
            {
                Log.Warn("tried to save an improper value ");
                return result;
            }
            StreamWriter tw = File.CreateText(path + @"\" + file);
            // For example 300 is written as "foreground=012C" and 0x00FF00 as "foreground=00FF00",
            // which ReadIntSetting parses back to the same integers.
            tw.WriteLine("foreground=" + FormatHex(value));
            tw.Flush();
            tw.Close();
            Log.Info("wrote '" + value.ToString() + "' to file");

            result = true;
        }
        catch (Exception ex)
        {
            Log.Error("could not save coloring information to temp directory ", ex);
        }
        return result;
    }

    /// <summary>
    /// Writes the text as one line and replaces any existing file without validating it, so even an
    /// empty value produces a file holding just a line break; returns false only if creating the
    /// directory or writing throws.
    /// </summary>
    public static bool WriteTextToFile(string path, string file, string value)
    {
        bool result = false;
        try
        {
            if (!Directory.Exists(path))
            {
                Log.Warn("'Could not find the file path ' - Missing Directory:" + path);
                Directory.CreateDirectory(path);
            }

            if (File.Exists(path + @"\" + file))
            {
                Log.Warn(file + "has been found, tagging for deletion.");
            }

            StreamWriter tw = File.CreateText(path + @"\" + file);
            // WriteLine appends a line break, so ReadTextFile later returns the value with that
            // trailing break.
            tw.WriteLine(value);
            tw.Flush();
            tw.Close();
            Log.Info("wrote '" + value + "' to file.");

            result = true;
        }
        catch (Exception ex)
        {
            Log.Error("could not save coloring information to temp directory ", ex);
        }
        return result;
    }

    /// <summary>
    /// Open the configuration file for alert/ticker status
    /// </summary>
    /// <param name="file">path to configuration file which holds alert/ticker status</param>
    /// <param name="foreground">reference parameter for alert/ticker foreground color</param>
    /// <returns>Returns true if alert/ticker status successfully loaded from file.</returns>
    public static bool ReadIntSetting(string file, ref int foreground)
    {
        Log.Debug("opening '" + file);
        bool result = false;
        try
        {
            if (File.Exists(file))
            {
                // Lines that do not split into exactly two parts on '=' are ignored, and the key
                // match is case sensitive; when several foreground lines exist, the caller
                // receives the last one parsed.
                string[] lines = File.ReadAllLines(file);
                for(int i = 0; i < lines.Length; i++)
                {
                    string[] parts = lines[i].Split('=');
                    if(parts.Length == 2)
                    {
                        string key = parts[0];
                        string value = parts[1];

                        if(key.Equals("foreground"))
                        {
                            foreground = ParseHex(value);
                            // ParseHex returns 0 on bad input, so zero counts as not loaded; a
                            // missing file also leaves result false and foreground unchanged.
                            if(foreground != 0)
                            {
                                result = true;

                            }
                        }
                    }
                }
                    
               
            }
        }
        catch (Exception ex)
        {
            Log.Error("failed to open file ", ex);
        }

        return result;
    }
    /// <summary>
    /// Reads the whole file into result; a missing, unreadable or empty file yields false with
    /// result left empty, and exceptions are swallowed without logging.
    /// </summary>
    public static bool ReadTextFile(string file, ref string result)
    {
        bool success = false;
        result = string.Empty;
        try
        {
            result = File.ReadAllText(file);
            if(result != null && result.Length > 0)
            {
                success = true;
            }
            
        }
        catch
        {
            success = false;
        }
        return success;
    }

    /// <summary>
    /// Converts hexadecimal to int.
    /// </summary>
    /// <param name="hexValue">hexValue to convert</param>
    /// <returns>what the hex converted to</returns>
    public static int ParseHex(string hexValue)
    {
        // Returns 0 for null or for text that is not valid base 16, e.g. "12C" gives 300 but "xyz"
        // gives 0, so 0 doubles as the failure value.
        int intValue = 0;
        try
        {
            if(hexValue != null)
            {
                intValue = Convert.ToInt32(hexValue, 16);
            }
            
        }
        catch (Exception ex)
        {
            Log.Error("hex to int failed ", ex);
        }
        return intValue;
    }

    /// <summary>
    /// Values below 65535 are padded to four hex digits and values from 65535 to 0xFFFFFF to six,
    /// e.g. 300 gives "012C" and 65535 gives "00FFFF"; larger values return "0000", and negative
    /// values take the first branch and print as eight digits.
    /// </summary>
    public static string FormatHex(int colorValue)
    {
        string retVal = "0000";
        try
        {
            if (colorValue < 65535)
            {
                retVal = colorValue.ToString("X").PadLeft(4, '0');
            }
            else if(colorValue <= 0xFFFFFF)
            {
                retVal = colorValue.ToString("X").PadLeft(6, '0');
            }
        }
        catch
        {
            Log.Error("failed to convert hex to int");
        }
        return retVal;
    }

    public static bool IsValidCode(int colorIndex)
    {
        bool result = false;
        if (colorIndex >= 300 && colorIndex <= 0xFFFFFF)
            result = true;
        return result;
    }
    /// <summary>
    /// Null, unparseable text and results outside 300..0xFFFFFF all give false; "012C" gives true.
    /// </summary>
    public static bool IsValidHexString(String value)
    {
        if(value == null)
        {
            return false;
        }
        int hexValue = ParseHex(value);
        return IsValidCode(hexValue);

    }
}
