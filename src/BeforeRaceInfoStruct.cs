/*
 * Describes a race before it starts: its index, mode, difficulty, rival car and tutorial setup.
 */
using System;

public struct BeforeRaceInfoStruct
{
    public int Index;

    public int Number;

    public int PowerLevel;

    public int RivalCarId;

    public RaceModeTypeE Mode;

    public RaceDifficultyTypeE DifficultyType;

    public bool Tutorial;

    public int BeforeTutorialCarId;
}
