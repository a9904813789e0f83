/*
 * Shows a full-screen loading backdrop with a rotating icon and a localized caption. The
 * constructor registers the instance in Configuration.LoadScreen and lays out the caption. Build
 * hides other interface parts, except in the first scene, and creates the backdrop. OnGUI draws
 * the caption on each GUI pass, and Destroy removes the backdrop and clears the registration.
 */
using System;
using UnityEngine;

/// <summary>
/// Класс отображающий экран загрузки.
/// </summary>
public class LoadingScreen
{
    #region Переменные
    private String LoadingText;

    /// <summary>
    /// Прямоугольник под текст загрузки.
    /// </summary>
    private Rect LoadTextRect;

    /// <summary>
    /// Стиль шрифта текста загрузки.
    /// </summary>
    private GUIStyle LoadTextStyle;

    /// <summary>
    /// Фоновый экран загрузки.
    /// </summary>
    private GameObject ScreenTextureGO;

    /// <summary>
    /// Мигающее колёсико.
    /// </summary>
    private GameObject ScreenLoadGO;
    #endregion

    #region Конструктор
    public LoadingScreen()
    {
        Configuration.LoadScreen = this;

        LoadingText = Configuration.LangDictionary["LSLoadingText"];
        // The caption band spans the full width, starts at 6.25% of the screen height and is 60 px
        // tall; on a 600 px screen it starts at y = 37.5.
        LoadTextRect = new Rect(0f, 0.0625f * Screen.height, Screen.width, 60f);
        // The style is built as a copy, so the alignment and colour changes leave the shared list
        // style untouched.
        LoadTextStyle = new GUIStyle(StaticWindowController.ListTextStyle);
        LoadTextStyle.alignment = TextAnchor.MiddleCenter;
        LoadTextStyle.normal.textColor = new Color(1f, 1f, 1f);
    }
    #endregion

    #region Построение заставки
    public void Build()
    {
		// Если это не то, что запускается первым
        if (Application.loadedLevel != 0)
        {
            Configuration.ShowUserInformation(false);
            CreateMenu.VisibleHints(false);
            StaticHelpFunctions.VisibleGUIObject(false);
            StaticHelpFunctions.VisibleOtherObjects(false);
        }

        #region Создание подложки и круглого пиктограммного изображения
        Single screenwidth = Screen.width;
        // This is the height of a 16:9 backdrop at full width. If it is shorter than the screen,
        // the screen height is used instead: 800x600 gives 450, so 600 is taken.
        Single backheight = screenwidth * 0.5625f;

        ScreenTextureGO = StaticHelpFunctions.CreateGUITexture(5, "LoadingScreen", "wind1",
                                                                new Rect(0f, 0f, screenwidth, backheight <= Screen.height ? Screen.height : backheight));

        // The icon is a component of the backdrop object, so destroying that object in Destroy
        // removes the icon as well.
        RotatableGuiItem loadIcon = ScreenTextureGO.AddComponent<RotatableGuiItem>();

        Single iconwidth = Screen.width / 10f;

        loadIcon.texture = (Texture2D) Resources.Load("load", typeof (Texture2D));
        loadIcon.pos = new Vector2(Screen.width - iconwidth + 20, iconwidth * 0.7f);
        loadIcon.size = new Vector2(iconwidth, iconwidth);
        #endregion
    }
    #endregion

    public void OnGUI()
    {
        GUI.Label(LoadTextRect, LoadingText, LoadTextStyle);
    }

    public void Destroy()
    {
        GameObject.Destroy(ScreenTextureGO);
        Configuration.LoadScreen = null;
        CreateMenu.VisibleHints(true);
        Configuration.ShowUserInformation(true);
    }
}
