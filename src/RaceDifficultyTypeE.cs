/*
 * Serializable difficulty levels Low, Medium and Hard, numbered 0 to 2.
 */
using System;

[Serializable]
public enum RaceDifficultyTypeE
{
    Low,
    Medium,
    Hard
}
