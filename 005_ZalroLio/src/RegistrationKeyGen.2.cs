using System;
using System.Linq;
using System.Web;
using System.Text;
using System.Security.Cryptography;

namespace ZalroLio
{
    /// <summary>
    /// Builds registration keys by hiding a millisecond timestamp bit by bit in 128 random bytes
    /// and returning them as hex.
    /// </summary>
    public class RegistrationKeyGen
    {
        #region Main Methods
        /// <summary>
        /// Each byte becomes two uppercase hex digits, so 128 bytes give 256 characters and an
        /// empty array gives an empty string.
        /// </summary>
        public static string byteArrToString(byte[] pArr)
        {
            StringBuilder sb = new StringBuilder();
            foreach (byte b in pArr)
            {
                sb.Append(b.ToString("X2"));
            }
            return sb.ToString();
        }

        /// <summary>
        /// The cast applies to TotalSeconds before the multiply, so fractions of a second are
        /// dropped and the result is always a multiple of 1000; 1.5 s becomes 1000 ms.
        /// </summary>
        public static long GetEpochTimeInMs()
        {
            // get the number of seconds since 1/1/1970
            // multiplay that by 1000 to get the number of epoch time in milliseconds
            return (long)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalSeconds * 1000;
        }
        
        /// <summary>
        /// Generates a key as a hex string of 128 bytes (256 hex digits) that hides the current
        /// epoch time, the number of ms since 1/1/1970
        /// </summary>
        /// <returns></returns>
        public static string GenerateKey()
        {
            // Convert.ToUInt64 throws OverflowException on a negative value, so a clock set before
            // 1970 would fail here.
            return Enc(Convert.ToUInt64(GetEpochTimeInMs()));
        }

        /// <summary>
        /// Creates a byte array that is 128 bytes in length, filled with random values.  The encoding of the timestamp just toggles bits on and off.
        /// The 64 bits of the timestamp are stored one per byte, starting at byte 21.
        /// 
        /// Encoding procedure is as follows:
        ///     For each bit n of the timestamp [0 through 63]
        ///         Set bit (n + 3) % 8 of byte n + 21 to the value of that bit
        ///     Next bit
        /// 
        /// Decode procedure is also straight forward:
        ///     For each byte (starting at ofset), check the same bit.  If it is a 1, then set the value of the 64 bit location.
        /// </summary>
        /// <param name="pTimestamp"></param>
        /// <returns></returns>
        private static string Enc(ulong pTimestamp)
        {
            // Only bytes 21 through 84 carry timestamp bits, one bit each, and every other byte
            // stays random. For example, timestamp bit 0 lands in bit 3 of byte 21, and bit 5
            // lands in bit 0 of byte 26.
            byte[] buffer = new byte[128];  // 128 bytes
            
            // generate random numbers in the array
            using (RNGCryptoServiceProvider rng = new RNGCryptoServiceProvider())
            {
                rng.GetBytes(buffer);
            }

            // take our time key and modify the bits
            for (int ct = 0; ct < 64; ct++)
            {
                // get our bit value, result will be a 0 or 1
                bool state = ((pTimestamp >> ct) & 0x01) == 0x01;

                // call our bit modifier, after an offset of 21 bytes - offset the value by 3 bits each iteration
                byte newVal = bit_modify(buffer[ct + 21], (ct + 3) % 8, state);

                // store the value
                buffer[ct + 21] = newVal;
            }

            // decode.  pTimestamp should be the same as newTs
            ulong newTs = 0x00;
            for (int ct = 0; ct < 64; ct++)
            {
                // store something
                newTs = bit_modify_long(newTs, ct, Decode(buffer[ct + 21], Convert.ToByte((ct + 3) % 8)));
            }

            // Each carrier byte keeps its other seven random bits, so the hex alone does not show
            // which bit holds the timestamp.
            return byteArrToString(buffer);
        }


        // Test some visual functionality
        public static void test()
        {
            // test the encryption and decription funtions
            ulong ts = 12379813812177893520;
            Enc(ts);


            // run generate just to see some output
            GenerateKey();

            // test ftn 1 - it works!
            if (bit_modify_long(0xFF, 0, false) == 0xFE)
            {
                Console.WriteLine("first test works!");
            }
            // test ftn 2 - it works!
            if (bit_modify_long(0x100000000, 32, false) == 0x00000000)
            {
                Console.WriteLine("second test works!");
            }
            // test the decode function
            int foo = 1;
            if (Decode((Byte)foo, 0))
            {
                Console.WriteLine("third test works!");
            }
            // test the encode function
            if (bit_modify((byte)foo, 0, false) == 0x00)
            {
                Console.WriteLine("fourth test works!");
            }
        }

        /// <summary>
        /// Change our bits - have to assume that we are doing a 64 bit number
        /// </summary>
        /// <param name="input"></param>
        /// <param name="pBitNum"></param>
        /// <returns></returns>
        public static ulong bit_modify_long(ulong input, int pBitNum, bool pValue)
        {
            // Shifts on a ulong use only the low six bits of the count, so a pBitNum of 64 acts as
            // 0.
            return pValue ? (input | (1ul <<pBitNum)) : (input & ~(1ul << pBitNum));
        }

        /// <summary>
        /// Sets bit pPosition (0 is the least significant) to pOn and leaves the other seven bits
        /// unchanged.
        /// </summary>
        public static byte bit_modify(byte pInput, int pPosition, bool pOn)
        {
            // there are only 8 bits in a byte! (0-7)
            if (pPosition > 7)
            {
                throw new ArgumentException("Value must be between 0 and 7", "pPosition");
            }

            // grab the value at the bit
            bool currentBitValue = Decode(pInput, pPosition);

            // if it's already on, and we are turning on OR if it's off and we are turning off, don't do anything
            if ((pOn && !currentBitValue) || (!pOn && currentBitValue))
            {
                // XOR flips just this bit, and it only runs when the bit differs from the wanted
                // state.
                pInput ^= (byte)(1 << pPosition);
            }

            // return the Byte
            return pInput;
        }

        /// <summary>
        /// Decodes a state of bit stored at position.  0 for FALSE, 0 for not set
        /// </summary>
        /// <param name="input"></param>
        /// <param name="pPosition"></param>
        /// <returns></returns>
        private static bool Decode(byte input, int pPosition)
        {
            // shift our bits over, taking the and result to return a 1 or 0
            return (((input >> pPosition) & 0x01) == 0x01);
        }

        #endregion

    }
}
