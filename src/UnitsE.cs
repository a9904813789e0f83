/*
 * Serializable speed units: KMH is 0 and MPH is 1.
 */
using System;

[Serializable]
public enum UnitsE
{
    KMH,
    MPH
}
