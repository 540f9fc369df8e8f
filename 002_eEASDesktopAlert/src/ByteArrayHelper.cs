/*
 * Compares byte arrays element by element and finds every non-overlapping occurrence of a byte
 * pattern in a buffer. IndexOfAll copies a candidate window at each position whose byte equals the
 * pattern's first byte, then hands the comparison to ArrayEquals.
 */
using System;
using System.Collections.Generic;

public sealed class ByteArrayHelper
{
    public static bool ArrayEquals(byte[] first, byte[] second)
    {
        // Arrays of different length are unequal without looking at their contents, and two empty
        // arrays are equal.
        if (first.Length == second.Length)
        {
            for (int i = 0; i < first.Length; i++)
            {
                if (first[i] != second[i])
                {
                    return false;
                }
            }
            return true;
        }
        return false;
    }
    public static List<int> IndexOfAll(byte[] pattern, byte[] data)
    {
        int index;
        List<int> list = new List<int>();
        int patternLength = pattern.Length;
        int dataLength = data.Length;
        // The pattern needs at least one byte, because pattern[0] throws IndexOutOfRangeException
        // on an empty array.
        byte firstByte = pattern[0];
        for (index = 0; index < dataLength; index++)
        {
            if (firstByte == data[index] && dataLength - index >= patternLength)
            {
                byte[] array = new byte[patternLength];
                Array.Copy(data, index, array, 0, patternLength);
                if (ByteArrayHelper.ArrayEquals(array, pattern))
                {
                    list.Add(index);
                    // Jumping past a match keeps results from overlapping: pattern {1,1} in
                    // {1,1,1,1} gives 0 and 2, not 0, 1 and 2.
                    index += patternLength - 1;
                }
            }
        }
        return list;
    }
}
