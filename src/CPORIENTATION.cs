/// <summary>
/// A layout choice: VERTICAL is 0 and HORIZONTAL is 1.
/// </summary>
public enum CPORIENTATION
{
    VERTICAL,
    HORIZONTAL
}
