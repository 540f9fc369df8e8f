using System;

namespace Galdedor.Core
{
    /// <summary>
    /// The desktop client's numbered errors: the code goes in an exception's message and the text
    /// the user is shown in its inner exception.
    /// </summary>
    public class GaldedorDesktopErrors
    {
        public static readonly GaldedorDesktopErrors Conn1 = new GaldedorDesktopErrors("CONN1", "Could not connect to the Galdedor server.");
        public static readonly GaldedorDesktopErrors Reg2 = new GaldedorDesktopErrors("REG2", "The Galdedor server did not register this device.");
        public static readonly GaldedorDesktopErrors Ver2 = new GaldedorDesktopErrors("VER2", "The Galdedor server version is not supported.");
        public static readonly GaldedorDesktopErrors Msg6 = new GaldedorDesktopErrors("MSG6", "A system component failed");

        public String ErrorCode { get; private set; }
        public String ClientErrorText { get; private set; }

        private GaldedorDesktopErrors(String pErrorCode, String pClientErrorText)
        {
            ErrorCode = pErrorCode;
            ClientErrorText = pClientErrorText;
        }
    }
}
