/*
 * Defines menus as objects that describe their buttons and handlers and pass themselves to
 * CreateMenu.Init for display. The base constructor loads localized texts keyed by the runtime
 * type name. Each derived constructor then fills PointsHandles and PointsButtons in matching
 * order, because CreateMenu.Handler calls PointsHandles by the pressed index unless SharedHandle
 * is set. Going back destroys the shown menu and rebuilds the parent. StatisticsMenu also opens a
 * paged statistics window and hides the car while that window is shown.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Основной класс экранных меню.
/// </summary>
public class Menu
{
    /// <summary>
    /// Количество кнопок меню.
    /// </summary>
    public Int32 PointsCount;

    /// <summary>
    /// Название меню.
    /// </summary>
    public String MenuName;

    /// <summary>
    /// Описание меню.
    /// </summary>
    public String MenuDescription;

    /// <summary>
    /// Название боковой панели для иногда вызывающейся боковой панели.
    /// </summary>
    public String SidePanelTitle;

    /// <summary>
    /// Ссылка на родительское меню.
    /// </summary>
    public Menu Parent;

    /// <summary>
    /// Массив обработчиков кнопок меню.
    /// </summary>
    public DelegateVoidNoParams[] PointsHandles;
	
	/// <summary>
	/// Обработчик для топливника/улучшателя.
	/// </summary>
	public DelegateVoidNoParams SharedHandle;

    /// <summary>
    /// Массив ширин кнопок меню.
    /// </summary>
    public int[] PointsWidths;

    /// <summary>
    /// Массив названий кнопок меню.
    /// </summary>
    public String[] PointsButtons;

    /// <summary>
    /// Массив строк меню.
    /// </summary>
    public String[] PointsStrings;

    /// <summary>
    /// Массив описаний кнопок меню.
    /// </summary>
    public Boolean[] PointsShifts;

    /// <summary>
    /// Словарь строк локализации.
    /// </summary>
    public Dictionary<String, String> Dict;
    
	/// <summary>
    /// Контроллер интерфейса гаража.
    /// </summary>
    public GarageInterfaceController InterfaceC;

    /// <summary>
    /// Основной конструктор меню.
    /// </summary>
    public Menu()
    {
        // The full type name of the derived class, such as "StatisticsMenu", is the key into
        // MenuDictionary, so each menu class needs a matching localization entry. The dictionary
        // indexer throws if the key is missing.
        MenuName = GetType().ToString();

        MenuStrings menuStrings = Configuration.LangStruct.MenuDictionary[MenuName];

        MenuDescription = menuStrings.Description;
        SidePanelTitle = menuStrings.SidePanelTitle;
        PointsStrings = menuStrings.Buttons;
        // The count comes from the localized strings, but CreateMenu.Init takes its count from
        // PointsButtons and copies that many strings. PointsStrings must therefore hold at least
        // as many entries as PointsButtons.
        PointsCount = PointsStrings.Length;

        // Every button starts one unit wide; a derived menu may replace this array.
        PointsWidths = new Int32[PointsCount];

        for (Int32 i = 0; i < PointsCount; i++)
        {
            PointsWidths[i] = 1;
        }

        Dict = Configuration.LangDictionary;
        InterfaceC = Configuration.InterfaceControl;
    }
	
	/// <summary>
    /// Метод для построения меню вызвавшего его менеджера объектов меню.
    /// </summary>
    public virtual void Build() 
	{
		// Init destroys whatever menu is currently shown before it lays out this one.
		CreateMenu.Init(this);
	}
	
	/// <summary>
    /// Обработчик кнопки возврата в предыдущее меню.
    /// </summary>
    public virtual void BackButtonHandler()
    {
        // A menu without a parent ignores Back. Otherwise the current menu objects are destroyed
        // before the parent builds itself through Init.
        if (Parent != null)
        {
            CreateMenu.Destroy();
            Parent.Build();
        }
    }
}

/// <summary>
/// Основное меню, отображаемое при запуске.
/// </summary>
public class MainMenu : Menu
{
	public MainMenu()
	{
		// Entry i here must match PointsButtons[i] below, because the pressed button index selects
		// the handler.
		PointsHandles = new [] 
		{
            new DelegateVoidNoParams(RacePoint), 
            new DelegateVoidNoParams(GaragePoint), 
            new DelegateVoidNoParams(ShopPoint), 
            new DelegateVoidNoParams(StatisticsPoint),
            new DelegateVoidNoParams(SettingsPoint),
            new DelegateVoidNoParams(QuitPoint)
        };
		
		PointsButtons = new [] 
		{
            "race",
            "garage",
            "shop",
            "statistics",
            "settings",
            "quit"
        };
		
		PointsShifts = new [] 
		{
            true,
            true,
            true,
            true,
            true,
            true
        };
	}

    private void RacePoint()
    {
        new RaceMenu().Build();
    }

    private void GaragePoint()
    {
        // The mode is switched before building, so CreateMenu.Init sees the current mode when it
        // decides whether animation stays enabled.
        Configuration.SwitchGameMode(GameModeE.Garage);
        new GarageMenu().Build();
    }

    private void ShopPoint()
    {
        Configuration.SwitchGameMode(GameModeE.Shop);
        new ShopMenu().Build();
    }

    private void StatisticsPoint()
    {
        new StatisticsMenu().Build();
    }

    private void SettingsPoint()
    {
        new SettingsMenu().Build();
    }

    private void QuitPoint()
    {
        // Progress is saved first, and the car cameras are switched off before the application
        // exits.
        HistoryController.Save();
        GameObject.Find("Main Camera").GetComponent<CarCameras>().enabled = false;
        Application.Quit();
    }
}

/// <summary>
/// Экран показывающий статистику игрока.
/// </summary>
public class StatisticsMenu : Menu
{
    public StatisticsMenu()
    {
        PointsHandles = new[] {new DelegateVoidNoParams(ClearStatistics)};
        PointsButtons = new[] {"delete"};
        PointsShifts = new Boolean[1];

        // Back from statistics always leads to a newly created main menu.
        Parent = new MainMenu();

        // The statistics window opens during construction, before Build shows the menu buttons.
        BuildWindow();
    }

    private void BuildWindow()
    {
        // Крыша была бы мешает смотреть статистику.
        StaticCarsController.LookAround(false);

        // Both pages split the width 69/31 between the label column and the value column.
        new ThumbedThroughWindow(new[]
                                 {
                                     new WindowListStruct(Dict["GeneralStatistics"], new[] {0.69f, 0.31f}, GenerateGeneralStatisticsString()),
                                     new WindowListStruct(Dict["RacesStatistics"], new[] {0.69f, 0.31f}, GenerateRacesStatisticsString()),
                                 }).Build();

        StaticCarsController.VisibleCar(false); // Make car unperceivable, because user can walk around the car.
    }

    private void ClearStatistics()
    {
		// Вложенные делегаты выглядят кошмарно, но деваться некуда: ConfirmationWindow использует DelegateVoidOneBool,
		// тогда как нам требуется динамическое создание метода в данной функции.
        DelegateVoidOneBool handle = new DelegateVoidOneBool(_confirmed =>
                                                             {
                                                                 // Confirming resets all game progress; declining
                                                                 // reopens the statistics window.
                                                                 if (_confirmed)
                                                                 {
                                                                     Configuration.ResetGameProgress();
                                                                 }
                                                                 else
                                                                 {
                                                                     BuildWindow();
                                                                 }
                                                             });

        new ConfirmationWindow(Dict["ClearStatsConfirmation"], handle).Build();
    }

    private String[] GenerateGeneralStatisticsString()
    {
        HistoryStruct history = Configuration.Data;

        // Returns two column texts: a localized block of labels and the values joined by line
        // breaks, so the value order must follow the label lines of the localized string. Losses
        // are derived as RaceCount minus RaceWin; 12 races with 5 wins show 7.
        return new[]
                           {
                               Dict["GeneralStatisticsStrings"],
                               String.Join(" \n",
                                           new[]
                                           {
                                               ReturnFormat.Money(history.EarnedMoney),
                                               ReturnFormat.Money(history.SpentMoney),
                                               history.BuyCars.ToString(),
                                               ReturnFormat.Time(history.GameTime, FormatPostfixTypeE.Text),
                                               ReturnFormat.Time(history.RacesTime, FormatPostfixTypeE.Text),
                                               history.RaceCount.ToString(),
                                               history.RaceWin.ToString(),
                                               (history.RaceCount - history.RaceWin).ToString()
                                           })
                           };
    }

    private String[] GenerateRacesStatisticsString()
    {
        HistoryStruct history = Configuration.Data;

        // Uses the same two-column layout as the general page, with shift counts, best times for
        // the distances and acceleration runs, top speed and finish separation formatted as text.
        return new[]
                           {
                               Dict["RacesStatisticsStrings"],
                               String.Join(" \n",
                                           new[]
                                           {
                                               history.Shifts.ToString(),
                                               history.PerfectShifts.ToString(),
                                               history.GoodShifts.ToString(),
                                               ReturnFormat.Time(history.BestTime402m, FormatPostfixTypeE.Text),
                                               ReturnFormat.Time(history.BestTime804m, FormatPostfixTypeE.Text),
                                               ReturnFormat.Time(history.BestAccelTime0to60, FormatPostfixTypeE.Text),
                                               ReturnFormat.Time(history.BestAccelTime0to100, FormatPostfixTypeE.Text),
                                               ReturnFormat.Speed(history.MaxSpeed, FormatPostfixTypeE.Text),
                                               ReturnFormat.Time(history.MaxFinishSepartionTime, FormatPostfixTypeE.Text)
                                           })
                           };
    }

    public override void BackButtonHandler()
    {
        // The base handler rebuilds the main menu first. The window is then removed, and the
        // look-around and car visibility turned off in BuildWindow are restored.
        base.BackButtonHandler();
        StaticWindowController.DestroyWindow();
        StaticCarsController.LookAround(true);
        StaticCarsController.VisibleCar(true);
    }
}
