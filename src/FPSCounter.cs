/*
 * Measures frame rate in real time, averages it over one-second intervals into the static Fps, and
 * shows it with the quality level. When Fps stays below 8 for more than 10 seconds outside race
 * mode, after the first launch and above the lowest quality, it shows one confirmation offering
 * the settings menu. The shown flag is also stored in Configuration so the prompt appears only
 * once.
 */
using UnityEngine;

public class FPSCounter : MonoBehaviour {
    [HideInInspector]
    public static float Fps = 15;
    public bool GUIState = true;

    int Frames = 0;
    int GotIntervals = 0;
    float LastSample = 0;
    float Accum = 0;               // FPS accumulated over the interval
    float UpdateInterval = 1;     // How often should the number be updated
    float Timeleft = 0;
    string ScreenString = string.Empty;
    Rect ScreenRect;

    string CurrentQLevel = string.Empty;

    float LowFPS = 0;
    bool LowFPSWindowShow;

    void Start()
    {
        Timeleft = UpdateInterval;
        LastSample = Time.realtimeSinceStartup;

        ScreenRect = new Rect(Screen.width - 80, Screen.height - 60, 200, 20);
        LowFPSWindowShow = Configuration.LowFPSWindowShow;
    }
    void Update()
    {
        float now = Time.realtimeSinceStartup;
        float interval = now - LastSample; //time of the last frame
        LastSample = now;

        ++Frames;
        Timeleft -= interval;
        // Averages per-frame rates rather than frames over time; e.g. frames of 0.1 s and 0.5 s
        // give (10+2)/2 = 6, not 2/0.6, about 3.3.
        Accum += 1.0f / interval;

        if (Timeleft <= 0)
        {
            Fps = Accum / Frames;
            Timeleft = UpdateInterval;
            Accum = 0; Frames = 0; ++GotIntervals;
            ScreenString = Fps.ToString("f0")+" | "+CurrentQLevel;
        }

        // Fps only changes once per interval, so this test sees the last average on every frame in
        // between.
        if (Fps < 8)
        {
            if (!LowFPSWindowShow)
            {
                // Uses scaled Time.deltaTime, unlike the real-time sampling above.
                LowFPS += Time.deltaTime;
                if (LowFPS > 10 && Configuration.Mode != GameModeE.Race && Configuration.Data.NotFirstLaunch
                    && Configuration.Data.GraphicsQualityLevel > 0)
                {
                    System.Action<bool> _action = (bool _confirmed) =>
                        {
                            if (_confirmed)
                            {
                                // The settings menu opens only when the player confirms.
                                new SettingsMenu(2).Build();
                            }
                        };
                    new ConfirmationWindow(Configuration.LangDictionary["LowFPSAttention"], new DelegateVoidOneBool(_action.Invoke)).Build();
                    // Setting both flags stops the prompt from showing again, including in later
                    // FPSCounter instances that read Configuration in Start.
                    LowFPSWindowShow = Configuration.LowFPSWindowShow = true;
                }

            }
        }
        else
        {
            // Resets the timer when the rate recovers, so the 10 seconds must be continuous.
            if (LowFPS > 0)
                LowFPS = 0;
        }

        // Read every frame, but it reaches the screen text only at the next interval refresh.
        CurrentQLevel=QualitySettings.currentLevel.ToString();
    }

    void OnGUI()
    {
        if (GUIState)
          GUI.Label(ScreenRect, ScreenString);
    }
}
