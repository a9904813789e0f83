// TEMPORARY: empty shells so that the build runs while the real classes are written. Each class
// here is deleted from this file when its real file is added.
public class CareerMenu : Menu { }
public class QuickRaceMenu : Menu { }
public partial class RaceController { public static void PauseGame() { } public static void QuitAfterRace() { } }
