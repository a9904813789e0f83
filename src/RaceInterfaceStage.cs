/// <summary>
/// Four interface stages named by color: Gray, Blue, Green and Red.
/// </summary>
public enum RaceInterfaceStage
{
    Gray,
    Blue,
    Green,
    Red
}
