/*
 * Three static string-to-integer dictionaries shared across the assembly; each stays null until
 * assigned.
 */
using System;
using System.Collections.Generic;

internal class SharedTables
{
    internal static Dictionary<string, Int32> Primary;
    internal static Dictionary<string, Int32> Secondary;
    internal static Dictionary<string, Int32> Tertiary;
}
