/*
 * Flag bits that are distinct powers of two, so features combine with bitwise OR.
 */
using System;

[Flags]
public enum MaskFeatures
{
    Clipped = 1,
    SoftClipped = 2,
    StencilTest = 4,
    AlphaMask = 8,
    Grayed = 16,
    ColorFilter = 32,
}
