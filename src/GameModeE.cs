/// <summary>
/// Game modes; WhiteSceneControl initializes Configuration with Studio.
/// </summary>
public enum GameModeE
{
    Main,
    Race,
    Garage,
    Shop,
    Studio
}
