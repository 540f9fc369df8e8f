/*
 * Turns a COM HRESULT into an exception: 0 and 1 pass, and any larger value throws with the code
 * in hex.
 */
using System;
using Galdedor.Core;

public static class ComHelper
{
    public static void ThrowIfFailed(uint hresult)
    {
        if (hresult > 1)
        {
            throw new Exception(GaldedorDesktopErrors.Msg6.ErrorCode, new Exception(GaldedorDesktopErrors.Msg6.ClientErrorText + ": " + hresult.ToString("X")));
        }
    }
}
