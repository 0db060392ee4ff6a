/*
 * Print mode flags; Test and Direct use separate bits, so they can be combined.
 */
using System;

namespace SyvaTor.Enums
{
    [Flags]
    public enum PrintMode
    {
        Test = 1,
        Direct = 2,
    }
}
