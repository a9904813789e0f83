/*
 * Serializable upgradable parts, from Engine at 0 through Tires at 5.
 */
using System;

[Serializable]
public enum UpgradeCarPartsE
{
    Engine,
    Turbo,
    Transmission,
    Nitro,
    Weight,
    Tires
}
