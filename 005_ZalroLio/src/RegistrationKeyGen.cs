using System;
using System.Security.Cryptography;
using System.Text;

namespace ZalroLio
{
    /// <summary>
    /// This class generates a Registration Key. The encoded registration key
    /// contains the epoch time in milliseconds.
    /// 
    /// Each bit of the 64 bit epoch time is stored in a different byte of the key,
    /// starting at byte index 21. Bit i of the time is held in bit ((i + 3) % 8) of
    /// byte (i + 21). All other bits of the key are random.
    /// </summary>
    public class RegistrationKeyGen
    {
        public RegistrationKeyGen() { }


        /// <summary>
        /// Writes each byte as two lowercase hex digits, so 128 bytes become 256 characters. An
        /// empty array gives an empty string.
        /// </summary>
        public static string byteArrToString(byte[] pArr) 
        {
            StringBuilder buffer = new StringBuilder();
            foreach (byte b in pArr) 
            { 
                buffer.Append(b.ToString("x2")); 
            }
            return buffer.ToString();
        }

        public static long GetEpochTimeInMs()
        {
            DateTime jan1St1970 = new DateTime(1970, 1, 1);
            // Whole seconds are cast to long before multiplying by 1000, so the result always ends
            // in 000; for example, 1.5 s after the epoch gives 1000.
            return (long)((DateTime.UtcNow - jan1St1970).TotalSeconds) * 1000;
        }

        public static string GenerateKey()
        {
            // The signed millisecond count is reinterpreted as ulong, and each of its 64 bits is
            // encoded.
            return generateKey((ulong)GetEpochTimeInMs());
        }

        /// <summary>
        /// A registration key is 128 bytes long, written as 256 hex digits.
        /// The epoch time is encoded into bytes 21 to 84; everything else is random.
        /// </summary>
        /// <param name="epochTimeInMs"></param>
        /// <returns></returns>
        private static string generateKey(UInt64 epochTimeInMs)
        {
            int i;

            //One bit in each of the bytes 21-84 is overwritten in this method. 
            //All bytes are filled with random values first.
            byte[] randomSeqOfRegistrationKey = new byte[128];

            // Every byte is filled with random data before any time bit is placed, so all bits
            // that carry no time bit stay random.
            using (RNGCryptoServiceProvider pRand = new RNGCryptoServiceProvider())
            {
                pRand.GetBytes(randomSeqOfRegistrationKey);
            }

            // Time bit i goes to byte i + 21 at bit (i + 3) % 8. For example, i = 0 is bit 3 of
            // byte 21, i = 5 is bit 0 of byte 26, and i = 63 is bit 2 of byte 84. The offsets must
            // match those used when the key is read back.
            for (i = 0; i < 64; i++)
            {
            
                //if LSB is 0, false, if LSB is 1, true.  
                bool lsb =  ((epochTimeInMs >> i) & 0x1) == 1;

                byte value = (byte)(randomSeqOfRegistrationKey[i + 21] | (1 << ((i + 3) % 8)));

                //if we should have 1 because it's odd, we check if there is a zero, and modify to 1
                //if we should have zero because it's even, we check if there is a one, and unflip it to zero
                bool shouldBeOne = lsb;
                // bit_modify sets the bit to the time bit whatever value line 70 left in it.
                value = bit_modify(value, ((i + 3) % 8), shouldBeOne);

                randomSeqOfRegistrationKey[i + 21] = value;
            }

            // Read the time back out of the encoded bytes.
            UInt64 testTime = 0;
            // Reverses the encoding with the same byte and bit offsets to rebuild the 64-bit time.
            for (i = 0; i < 64; i++)
            {
                byte cur = randomSeqOfRegistrationKey[i + 21];
                testTime = bit_modify_long(testTime, i, bit_test(cur,Convert.ToByte((i + 3)%8 )));
            }
            return byteArrToString(randomSeqOfRegistrationKey);
        }

        /**
         * This method runs a few self-checks and prints a line for each one that passes
         */
        public static void test()
        {
            UInt64 bitResult = 0;
            // This value has its top bit set, so it exercises i = 63 as well as the lower bits.
            generateKey((UInt64)12379813812177893520L);
            GenerateKey();

            //Make sure we're not overflowing the 64 bits in ulong
            bitResult = bit_modify_long((UInt64)255, 0, false);
            if (bitResult == 254) { Console.WriteLine("Pass: We haven't overflowed"); }

            // 4294967296 is 2^32, so clearing bit 32 must give 0. This only works because the
            // shift is done on a ulong.
            bitResult = bit_modify_long((UInt64)4294967296, 32, false);
            if (bitResult == 0) { Console.WriteLine("Pass: OverflowError test #2"); }

            byte bitResult2 = 1;
            if (bit_test((byte)1, 0)) { Console.WriteLine("Pass: Only one bit set, so bit is at 0th position"); }

            bitResult2 = bit_modify((byte)bitResult2, 0, false);
            if (bitResult2 == 0) { Console.WriteLine("Pass: use bit_modify turn check the 0th bit to false"); }



        }

        //The following bit_modify methods are used to modify the bytes such that we can encode the key.

        public static ulong bit_modify_long(ulong input, int pBitNum, bool pValue)
        {

            // The cast to ulong before shifting lets positions 32 to 63 work; an int shift would
            // wrap the count mod 32.
            return pValue ? input | ((ulong)1 << pBitNum) : input & ~((ulong)1 << pBitNum);
        }

        /// <summary>
        /// The modify method modifies a particular bit at position pPosition = [0-7], of byte pInput to be
        /// set or unset (1 or 0 respectively)
        /// </summary>
        /// <param name="pInput"></param>
        /// <param name="pPosition"></param>
        /// <param name="pOn"></param>
        /// <returns></returns>
        public static byte bit_modify(byte pInput, int pPosition, bool pOn)
        {
            // Positions above 7 are rejected because a byte has only bits 0 to 7.
            if (pPosition > 7)
            {
                throw new System.ArgumentException("Byte index out of range",
                        "Confirm that pPosition is be in the range [0 - 7]");
            }

            bool curr = bit_test(pInput, pPosition);

            // Flips the bit only when its current state differs from the one requested, so calling
            // it again gives the same result.
            if ((pOn && !curr) || (!pOn && curr))
            {
                pInput ^= (byte)(1 << pPosition);

            }

            return pInput;
        }

        /// <summary>
        /// The test method returns true if the bit at position pPosition is set to 1
        /// </summary>
        /// <param name="pInput"></param>
        /// <param name="pPosition"></param>
        /// <returns></returns>
        private static bool bit_test(byte pInput, Int32 pPosition)
        {
            // Shifts the wanted bit down to position 0 and masks it. For example, 0x08 at position
            // 3 gives true.
            return ((pInput >> pPosition) & 0x1) == 1;

        }
    }
}
