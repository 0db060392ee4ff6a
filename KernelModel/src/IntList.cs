/*
 * Keeps integers in an array that doubles when it is full; Add returns each value's position, and
 * ToArray copies only the used part.
 */
using System;

/// <summary>
/// Growable list of integers.
/// </summary>
internal sealed class IntList
{
    private int[] items;
    private int count;

    public IntList()
    {
        items = new int[16];
    }

    public int Count
    {
        get
        {
            return count;
        }
    }

    public int this[int index]
    {
        get
        {
            return items[index];
        }
    }

    /// <summary>
    /// Appends a value and returns its index.
    /// </summary>
    public int Add(int value)
    {
        if (count == items.Length)
        {
            // Capacity starts at 16 and so is never zero, which means doubling always grows it:
            // the 17th Add copies 16 items into a 32-slot array.
            int[] grown = new int[count * 2];
            Array.Copy(items, 0, grown, 0, count);
            items = grown;
        }
        items[count] = value;
        return count++;
    }

    public int[] ToArray()
    {
        int[] result = new int[count];
        Array.Copy(items, 0, result, 0, count);
        return result;
    }
}
