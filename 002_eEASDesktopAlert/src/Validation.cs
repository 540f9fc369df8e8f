/*
 * Throws for any value above 1, so only 0 and 1 pass. The exception message is the Msg6 error
 * code, and its inner exception holds the client text plus the formatted value.
 */
using System;
using Galdedor.Core;

public static class Validation
{
    public static void ThrowIfGreaterThanOne(uint value)
    {
        if (value > 1u)
        {
            throw new Exception(GaldedorDesktopErrors.Msg6.ErrorCode, new Exception(GaldedorDesktopErrors.Msg6.ClientErrorText + StringLookup.zt(-1634811870) + value.ToString(StringLookup.zt(-1634810755))));
        }
    }
}
