/*
 * Stores the result of one finished race: its index, mode and difficulty, tutorial and police
 * flags, win, money amounts, shift counts, times, acceleration and top speed.
 */
using System;

public struct AfterRaceInfoStruct
{
    public int Index;

    public int Number;

    public int PowerLevel;

    public RaceModeTypeE Mode;

    public RaceDifficultyTypeE Difficulty;

    public bool AfterTutorial;

    public bool AfterPolicePursuit;

    public bool Win;

    public float PrizeCost;

    public float DebtPay;

    public float Fine;

    public int Shifts;

    public int GoodShifts;

    public int PerfectShifts;

    public float Time;

    public float Time402m;

    public float Time804m;

    public float AccelTime0to60;

    public float AccelTime0to100;

    public float MaxSpeed;

    public float FinishSepartionTime;
}
