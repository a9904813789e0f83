/*
 * Serializable settings groups: General, Sounds and Graphics.
 */
using System;

[Serializable]
public enum SettingsCategories
{
    General,
    Sounds,
    Graphics
}
