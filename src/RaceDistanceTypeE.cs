/*
 * Serializable race lengths: quarter mile, half mile and mile.
 */
using System;

[Serializable]
public enum RaceDistanceTypeE
{
    QuarterMile,
    HalfMile,
    Mile
}
