/// <summary>
/// Two window kinds: CarrerRacesWindow is 0 and QiuckRacesWindow is 1.
/// </summary>
public enum RectangleWindowType
{
    CarrerRacesWindow,
    QiuckRacesWindow
}
