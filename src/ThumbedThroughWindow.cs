using System;
using UnityEngine;

/// <summary>
/// На основе пролистываемого окна реализуем окно выбора значения из списка.
/// </summary>
public sealed class ThumbedThroughWindow : TitleExtendedWindow
{
    #region Переменные

    #region Переменные с данными списков

    /// <summary>
    /// Общее количество списков.
    /// </summary>
    private Int32 ListsCount;

    /// <summary>
    /// Структуры описаний списков.
    /// </summary>
    private WindowListStruct[] ListsStructs;

    /// <summary>
    /// Описание текущего списка.
    /// </summary>
    private WindowListStruct CurrentListStruct;

    #endregion

    #region Для работы с колонками

    /// <summary>
    /// Количество колонок.
    /// </summary>
    private Int32 ColumnsCount;

    /// <summary>
    /// Элементы (прямоугольники) колонок.
    /// </summary>
    private Rect[] ColumnsRect;

    /// <summary>
    /// Тексты колонок.
    /// </summary>
    private String[] ColumnsStrings;

    #endregion

    #region Переменные со значениями списков

    /// <summary>
    /// Номер текущего списка.
    /// </summary>
    private Int32 CurrentListNumber;

    /// <summary>
    /// Флаг закрытия окна при нажатии.
    /// </summary>
    private Boolean CloseAtClick;

    /// <summary>
    /// Вызываемый метод при закрытии окна.
    /// </summary>
    private CallbackVoid CloseAtClickCB;

    #endregion

    #region Переменные для работы с текстурами изображений стрелочек

    /// <summary>
    /// Массив прямоугольников под текстуры.
    /// </summary>
    private Rect[] ArrowsRects;

    /// <summary>
    /// Текстуры изображения.
    /// </summary>
    private GUITexture[] ArrowsGTs;

    #endregion

    #region Переменные для надписей

    /// <summary>
    /// Объект с описанием стиля шрифта надписей.
    /// </summary>
    private GUIStyle ListTextStyle;

    #endregion

    #region Переменные для нажатия

    /// <summary>
    /// Номер нажатого изображения.
    /// </summary>
    private Int32 ArrowPush = -1;

    #endregion

    #endregion

    #region Конструктор

    /// <summary>
    /// Конструктор без указания номера начального списка.
    /// </summary>
    /// <param name="_lists_structs">Описания списков.</param>
    public ThumbedThroughWindow(WindowListStruct[] _lists_structs) : this(0, _lists_structs)
    {
    }

    /// <summary>
    /// Конструктор без указания делегата onClick.
    /// </summary>
    /// <param name="_lists_structs">Описания списков.</param>
    /// <param name="_start_list_index">Номер начального списка.</param>
    public ThumbedThroughWindow(Int32 _start_list_index, WindowListStruct[] _lists_structs) : this(_start_list_index, _lists_structs, null)
    {
    }

    /// <summary>
    /// Конструктор.
    /// </summary>
    /// <param name="_start_list_index">Номер начального списка.</param>
    /// <param name="_lists_structs">Описания списков.</param>
    /// <param name="_close_at_click_cb">Вызываемый метод при закрытии окна.</param>
    public ThumbedThroughWindow(Int32 _start_list_index, WindowListStruct[] _lists_structs, CallbackVoid _close_at_click_cb)
    {
        ListsCount = _lists_structs.Length;

        if (_start_list_index < 0 || _start_list_index >= ListsCount)
        {
            _start_list_index = 0;
        }

        CurrentListNumber = _start_list_index;

        if (_close_at_click_cb != null)
        {
            CloseAtClick = true;
            CloseAtClickCB = _close_at_click_cb;
        }

        ListsStructs = _lists_structs;

        CurrentListStruct = ListsStructs[CurrentListNumber];

        ColumnsCount = CurrentListStruct.ColumnsCount;
        ColumnsStrings = CurrentListStruct.ColumnsStrings;
        ColumnsRect = new Rect[ColumnsCount];

        Title = CurrentListStruct.Title;

        ListTextStyle = StaticWindowController.ListTextStyle;
        ListTextStyle.fontSize = Mathf.FloorToInt(16f + 16f * (((Single)Screen.height / 480) - 1));
    }

    #endregion

    #region Построение окна
    public override void Build()
    {
        base.Build();

        Configuration.ShowUserInformation(false);

        #region Создание прямоугольников колонок

        Single colum_x_indent = 0.08f * Screen.width;
        Single colum_y_indent = colum_x_indent / ColumnsCount;

        for (Int32 i = 0; i < ColumnsCount; i++)
        {
            Single colum_with = CurrentListStruct.ColumnsWidths[i] * Position.width - colum_y_indent;
            Single colum_x = Position.x;
            Single colum_y = Position.y + (ScreenValues.SmallResolution ? 35 : 50);

            if (i != 0)
            {
                Rect prev_colum = ColumnsRect[i - 1];
                colum_x += prev_colum.x + prev_colum.width - Position.x;
            }
            else
            {
                colum_x += colum_x_indent;
            }

            ColumnsRect[i] = new Rect(colum_x, colum_y, colum_with, Position.y);
        }

        #endregion

        #region Создание массива прямоугольников изображений

        Single arrow_y = Screen.height - Position.y - 32f - (Position.height / 2);

        ArrowsRects = new[] {new Rect(Position.x, arrow_y, colum_x_indent, colum_x_indent), new Rect(Position.x + Position.width - colum_x_indent, arrow_y, colum_x_indent, colum_x_indent)};
        ArrowsGTs = new GUITexture[2];

        Boolean[] not_need_arrows = new[] {CurrentListNumber == 0, CurrentListNumber == ListsCount - 1};

        for (Int32 i = 0; i < 2; i++)
        {
            if (not_need_arrows[i])
            {
                continue;
            }

            String arrow_string = i == 0 ? "left" : "right";
            String arrow_name = "ListArrow" + arrow_string + "GO";
            String arrow_texture_name = "list_arrow_" + arrow_string;
            GameObject arrow_go = StaticHelpFunctions.CreateGUITexture(4, arrow_name, arrow_texture_name, ArrowsRects[i]);

            ArrowsGTs[i] = arrow_go.guiTexture;
            ArrowsGTs[i].color = new Color(0.5f, 0.5f, 0.5f, 0.35f);
        }

        #endregion
    }

    #endregion
    public override void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            for (Int32 i = 0; i < 2; i++)
            {
                if (ArrowsGTs[i] != null && // Стрелка существует
                    ArrowsRects[i].Contains(Input.mousePosition)) // Мышь на стрелке
                {
                    ArrowPush = i;
                    ChangeArrowAlpha(i, true);
                }
            }
        }

        if (Input.GetMouseButtonUp(0) && ArrowPush != -1)
        {
            if (ArrowsRects[ArrowPush].Contains(Input.mousePosition))
            {
                SwitchList(ArrowPush == 0 ? -1 : 1);
                return;
            }
            else
            {
                ChangeArrowAlpha(ArrowPush, false);
                ArrowPush = -1;
            }
        }

        if (Input.GetMouseButtonUp(0) && CloseAtClick)
        {
            Destroy();
            CloseAtClickCB();
        }
    }

    /// <summary>
    /// Метод отрисовки GUI элемента.
    /// </summary>
    public override void OnGUI()
    {
        base.OnGUI();

        for (Int32 i = 0; i < ColumnsCount; i++)
        {
            GUI.Label(ColumnsRect[i], ColumnsStrings[i], ListTextStyle);
        }
    }

    public override void Destroy()
    {
        base.Destroy();

        for (Int32 i = 0; i < 2; i++)
        {
            if (ArrowsGTs[i] != null)
            {
                GameObject.Destroy(ArrowsGTs[i].gameObject);
            }
        }

        Configuration.ShowUserInformation(true);
    }

    /// <summary>
    /// Метод переключения списков.
    /// </summary>
    /// <param name="_difference">Разница в номере списка.</param>
    private void SwitchList(Int32 _difference)
    {
        Int32 next_list_id = CurrentListNumber + _difference;

        if (next_list_id < 0 || next_list_id >= ListsCount)
        {
            return;
        }
        Destroy();
        new ThumbedThroughWindow(next_list_id, ListsStructs, CloseAtClickCB).Build();
    }

    /// <summary>
    /// Метод, меняющий яркость стрелки управления.
    /// </summary>
    /// <param name="_index">0 - левая стрелка, 1 - правая.</param>
    /// <param name="_touch">Касание (true) или поднятие пальца (false)?</param>
    private void ChangeArrowAlpha(Int32 _index, Boolean _touch)
    {
        Single need_alpha = _touch ? 0.5f : 0.35f;
        Color tex_color = ArrowsGTs[_index].color;
        tex_color.a = need_alpha;
        ArrowsGTs[_index].color = tex_color;
    }
}

/// <summary>
/// Простейшая структура точки, хранящая две координаты.
/// </summary>
public struct Point
{
    #region Переменные класса
    /// <summary>
    /// Горизонтальная координата.
    /// </summary>
    private Int32 x;

    /// <summary>
    /// Вертикальная координата.
    /// </summary>
    private Int32 y;
    #endregion

    #region Конструктор
    /// <summary>
    /// Конструктор.
    /// </summary>
    /// <param name="_cx">Горизонтальная координата.</param>
    /// <param name="_cy">Вкртикальная координата.</param>
    public Point(Int32 _cx, Int32 _cy)
    {
        x = _cx;
        y = _cy;
    }
    #endregion

    #region Интерфейсы переменных класса

    /// <summary>
    /// Горизонтальная координата.
    /// </summary>
    public Int32 X
    {
        get { return x; }
        set { x = value; }
    }

    /// <summary>
    /// Вертикальная координата.
    /// </summary>
    public Int32 Y
    {
        get { return y; }
        set { y = value; }
    }

    #endregion

    /// <summary>
    /// Перегруженный метод печати структуры.
    /// </summary>
    /// <returns>Данные о структуре в строковом виде.</returns>
    public override String ToString()
    {
        return String.Format("X: {0}, Y: {1}", x, y);
    }
}
