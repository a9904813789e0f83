/// <summary>
/// A callback that takes an int named _arrow and returns a string.
/// </summary>
public delegate string SettingsChange(int _arrow);
