/*
 * Serializable traffic kinds, from Empty at 0 through PoliceJeep at 8.
 */
using System;

[Serializable]
public enum TrafficType
{
    Empty,
    Normal,
    Bus,
    Taxi,
    Lerning,
    Roadhog,
    Resentful,
    PolicePatrol,
    PoliceJeep
}
