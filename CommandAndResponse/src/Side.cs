/*
 * Left is 0 and Right is 1; Count, at 2, gives the number of sides.
 */
using System.Diagnostics.CodeAnalysis;

public enum Side
{
    Left = 0,
    Right,
    Count
};
