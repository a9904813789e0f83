/// <summary>
/// Four gear states, Early, Good, Perfect and Delay, numbered 0 to 3.
/// </summary>
public enum GearStateE
{
    Early,
    Good,
    Perfect,
    Delay
}
