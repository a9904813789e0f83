/// <summary>
/// Two picker modes, COLORWHEEL at 0 and COLORBOX at 1.
/// </summary>
public enum CPMODE
{
    COLORWHEEL,
    COLORBOX
}
