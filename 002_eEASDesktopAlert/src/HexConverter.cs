/*
 * Counts, checks and converts hexadecimal text. Non-hex characters are ignored, and when
 * converting they are counted as malformed. An odd trailing digit is dropped, and each remaining
 * digit pair becomes one byte. BytesToHex goes the other way, producing uppercase two-digit pairs.
 */
using System;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;

public sealed class HexConverter
{
    /// <summary>
    /// Counts whole bytes only: "A1 B2 C" has five hex digits, the odd one is dropped, and the
    /// result is 2.
    /// </summary>
    public static int CountHexBytes(string line)
    {
        int result = 0;
        for (int c = 0; c < line.Length; c++)
        {
            if (IsHexDigit(line[c]))
            {
                result++;
            }
        }

        if ((result % 2) != 0)
        {
            result--;
        }

        return result / 2;
    }

    /// <summary>
    /// Example: "0x1G2" keeps the digits "012", and 'x' and 'G' count as malformed. The odd final
    /// '2' is dropped as a third malformed character, so the output is {0x01} with countMalformed
    /// 3.
    /// </summary>
    public static byte[] HexToBytes(string hex, out int countMalformed)
    {
        countMalformed = 0;
        string hexToVerify = string.Empty;

        // skip all non-hex characters and count them as malformed
        for (int i = 0; i < hex.Length; i++)
        {
            char c = hex[i];
            if (IsHexDigit(c))
            {
                hexToVerify += c.ToString();
            }
            else
            {
                countMalformed++;
            }
        }
        // if odd number, drop the last character and count it as malformed
        if ((hexToVerify.Length % 2) != 0)
        {
            countMalformed++;
            hexToVerify = hexToVerify.Substring(0, hexToVerify.Length - 1); 
        }
        // create output var
        byte[] output = new byte[hexToVerify.Length / 2];
        // convert every two chars to a byte
        int pos = 0;
        // hexToVerify now has an even length, so pos + 1 always stays in range.
        for (int i = 0; i < output.Length; i++)
        {
            string bigNibble = new string(new char[] { hexToVerify[pos], hexToVerify[pos + 1] });
            output[i] = ConvertTobyte(bigNibble);
            pos += 2;
        }

        return output;
    }

    public static string BytesToHex(byte[] ary)
    {
        string hexStr = string.Empty;
        for (int i = 0; i < ary.Length; i++)
        {
            // "X02" gives two uppercase digits per byte, for example 10 becomes "0A".
            hexStr += ary[i].ToString("X02");
        }

        return hexStr;
    }

    /// <summary>
    /// An empty string has no non-hex character and so returns true.
    /// </summary>
    public static bool IsHexString(string hex)
    {
        bool result = true;
        foreach (char c in hex)
        {
            if (!IsHexDigit(c))
            {
                result = false;
                break;
            }
        }

        return result;
    }

    public static bool IsHexDigit(char c)
    {
        int A_val = Convert.ToInt32('A');
        int zeroVal = Convert.ToInt32('0');
        int ascii;

        c = Char.ToUpper(c);
        ascii = Convert.ToInt32(c);
        // The character is uppercased first, so both a–f and A–F pass.
        if ((ascii >= A_val) && (ascii < A_val + 6))
        {
            return true;
        }
        if ((ascii >= zeroVal) && (ascii < zeroVal + 10))
        {
            return true;
        }

        return false;
    }

    private static byte ConvertTobyte(string text /* must be two chars */)
    {
        if ((text.Length > 2) || (text.Length <= 0))
            throw new ArgumentException("text must be exactly two characters");
        // Two hex digits are at most FF, so the parse always fits in a byte.
        return byte.Parse(text, System.Globalization.NumberStyles.HexNumber);
    }
}    
