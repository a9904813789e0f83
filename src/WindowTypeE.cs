/*
 * Serializable window kinds: Hide, Information, Confirmation and ThumbedThrough.
 */
using System;

[Serializable]
public enum WindowTypeE
{
    Hide,
    Information,
    Confirmation,
    ThumbedThrough
}
