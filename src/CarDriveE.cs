/*
 * Serializable drive choices: Front is 0, Back is 1 and Full is 2.
 */
using System;

[Serializable]
public enum CarDriveE
{
	Front,
	Back,
	Full
}
