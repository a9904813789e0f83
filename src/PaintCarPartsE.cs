/*
 * Serializable paintable parts: Body, Disk and Gift, numbered 0 to 2.
 */
using System;

[Serializable]
public enum PaintCarPartsE
{
    Body,
    Disk,
    Gift
}
