/// <summary>
/// Race modes stored by both race info structs: Career or Quick.
/// </summary>
public enum RaceModeTypeE
{
    Career,
    Quick
}
