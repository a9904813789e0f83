using System;
using UnityEngine;

/// <summary>
/// Окно (на основе именованного), отображающее список (матрицу) прямоугольников и надписей.
/// </summary>
public sealed class RectanglesWindow : TitleExtendedWindow
{
	#region Внутренние переменные

	/// <summary>
	/// Переменная-счётчик количества прямоугольников.
	/// </summary>
	private Int32 RectanglesCount;
	
	/// <summary>
	/// Массив графических элементов, из которых состоят прямоугольники.
	/// </summary>
	private GUITexture[] RectanglesGTs;

	/// <summary>
	/// Массив структур, описывающих данные о прямоугольниках.
	/// </summary>
	private RectanglesStruct[] RectanglesData;

	/// <summary>
	/// Тип содержимого прямоугольников (для перемоделирования).
	/// </summary>
	private RectangleWindowType RectWindowType;

	/// <summary>
	/// Обработчик нажатия на прямоугольник.
	/// </summary>
	private DelegateVoidOneInt Handle;

	/// <summary>
	/// Объект с описанием стиля шрифта заголовка окна.
	/// </summary>
	private static GUIStyle TitleStyle;

	/// <summary>
	/// Объект с описанием стиля шрифта прямоугольника.
	/// </summary>
	private static GUIStyle RectangleTextStyle;

	/// <summary>
	/// Объект с описанием стиля шрифта пройденного прямоугольника.
	/// </summary>
	private static GUIStyle RectangleGreenTextStyle;

	/// <summary>
	/// Номер нажатого прямоугольника.
	/// </summary>
	private Int32 CurrentPush = -1;

	#endregion

	/// <summary>
	/// Конструктор.
	/// </summary>
	/// <param name="_title">Заголовок.</param>
	/// <param name="_matrix">Матрица сдвигов для надписей прямоугольников.</param>
	/// <param name="_rectangles_string">Массив строк, содержимого прямоугольников.</param>
	/// <param name="_type">Тип содержимого прямоугольников (для перемоделирования).</param>
	/// <param name="_handle">Обработчик щелчку по прямоугольникам.</param>
	public RectanglesWindow(String _title, Byte[,] _matrix, String[] _rectangles_string, RectangleWindowType _type, DelegateVoidOneInt _handle) : base(_title)
	{
		RectanglesCount = _rectangles_string.Length;
		RectanglesData = new RectanglesStruct[RectanglesCount];
		RectanglesGTs = new GUITexture[RectanglesCount];
		RectWindowType = _type;

		TitleRect.x = Position.x;
		TitleRect.width = Position.width;

		TitleStyle = new GUIStyle(StaticWindowController.ListTitleStyle);
		TitleStyle.alignment = TextAnchor.UpperCenter;

		RectangleTextStyle = StaticWindowController.RectangleTextStyle;
		
		RectangleGreenTextStyle = new GUIStyle(RectangleTextStyle);
		RectangleGreenTextStyle.normal.textColor = new Color(0f, 0.42f, 0.1f);

		Int32 matrix_width = _matrix.GetLength(0);
		Int32 matrix_height = _matrix.GetLength(1);

		for (Byte i = 0; i < RectanglesCount; i++)
		{
			RectanglesStruct rectangle_data = new RectanglesStruct();

			#region Нахождение начальной и конечной точки прямоугольника

			Boolean first_point_marker = true;

			Point first_point = new Point();
			Point last_point = new Point();

			for (Byte x = 0; x < matrix_width; x++)
			{
				for (Byte y = 0; y < matrix_height; y++)
				{
					if (_matrix[x, y] != i)
					{
						continue;
					}

					if (first_point_marker)
					{
						first_point.X = y;
						first_point.Y = x;

						first_point_marker = false;
					}

					last_point.X = y;
					last_point.Y = x;
				}
			}

			#endregion

			Boolean last_index_is_end = last_point.X == matrix_height - 1;
			Boolean first_index_is_end = first_point.X == 0;

			Int32 center_indent = 5;
			Int32 y_center_indent = 10;
			Int32 x_center_indent = last_index_is_end ? -center_indent : y_center_indent;

			Vector2 window_size = new Vector2(Position.width - y_center_indent * 2, Position.height - 60);

			Rect cell_position = new Rect((Single) first_point.X / matrix_height * window_size.x,
			                              (Single) first_point.Y / matrix_width * window_size.y,
			                              (Single) (last_point.X - first_point.X + 1) / matrix_height * window_size.x,
			                              (Single) (last_point.Y - first_point.Y + 1) / matrix_width * window_size.y);

			rectangle_data.TextStyle = RectangleTextStyle;

			#region Сложная величина размера шрифта

			Int32 fontsize = Mathf.FloorToInt(((((Single) Screen.height / 600) * 28f) - 28f) * 0.75f + 28f);

			if (ScreenValues.SmallResolution)
			{
				fontsize = 12;
			}

			RectangleTextStyle.fontSize = fontsize;
			RectangleGreenTextStyle.fontSize = fontsize;
			#endregion

			#region Если это прямоугольники режима игры "Карьера" - выределяем зелёным уже пройденные заезды
			if (RectWindowType == RectangleWindowType.CarrerRacesWindow)
			{
				Int32 current_power_level = StaticCarsController.UserCurrentCar.PowerLevel - 1;
				Boolean is_race_win = Configuration.Data.CarrerRacesWin[(current_power_level * Configuration.LEVEL_CARRER_RACES_COUNT) + i];

				rectangle_data.Color = is_race_win ? 1 : 0;

				if (is_race_win)
				{
					rectangle_data.TextStyle = RectangleGreenTextStyle;
				}
			}
			#endregion

            rectangle_data.BoundsRect = new Rect(Position.x + cell_position.x + (first_index_is_end ? y_center_indent : center_indent),
                                                 (Screen.height - cell_position.y - cell_position.height - 50f - y_center_indent),
			                                     cell_position.width - x_center_indent,
			                                     cell_position.height - center_indent);

			rectangle_data.GUIRect = new Rect(rectangle_data.BoundsRect);
			rectangle_data.GUIRect.y = Screen.height - rectangle_data.GUIRect.y - rectangle_data.GUIRect.height;
			rectangle_data.Text = _rectangles_string[i];

			RectanglesData[i] = rectangle_data;
		}

		Handle = _handle;
	}

	#region Building
	/// <summary>
	/// Замет цвета прямоугольников.
	/// </summary>
	private static Color[] RectangleColors = new[] {new Color(0.5f, 0.5f, 0.5f), new Color(0f, 0.35f, 0f)};

	/// <summary>
	/// Процесс построения объекта.
	/// </summary>
	public override void Build()
	{
		base.Build();

		for (Int32 i = 0; i < RectanglesCount; i++)
		{
			RectanglesStruct rectangle_data = RectanglesData[i];

			RectanglesGTs[i] = StaticHelpFunctions.CreateGUITexture(4, "Rectangle" + i, "window", rectangle_data.BoundsRect).guiTexture;
			RectanglesGTs[i].color = RectangleColors[rectangle_data.Color];

			ChangeRectangleAlpha(i, false);
		}
	}
	#endregion

	public override void Update()
	{
		if (Input.GetMouseButtonDown(0))
		{
			for (Int32 i = 0; i < RectanglesCount; i++)
			{
				if (RectanglesData[i].BoundsRect.Contains(Input.mousePosition))
				{
					CurrentPush = i;
					ChangeRectangleAlpha(i, true);
				}
			}
		}

		if (CurrentPush == -1 || !Input.GetMouseButtonUp(0))
		{
			return;
		}

		if (RectanglesData[CurrentPush].BoundsRect.Contains(Input.mousePosition))
		{
			Handle(CurrentPush);
			Destroy();
		}
		else
		{
			ChangeRectangleAlpha(CurrentPush, false);
			CurrentPush = -1;
		}
	}

	/// <summary>
	/// Метод отрисовки GUI-элементов.
	/// </summary>
	public override void OnGUI()
	{
		// Текст заголовка
		GUI.Label(TitleRect, Title, TitleStyle);

		// Текст на прямоугольниках
		for (Int32 i = 0; i < RectanglesCount; i++)
		{
			RectanglesStruct rectangle_data = RectanglesData[i];

			GUI.Label(rectangle_data.GUIRect, rectangle_data.Text, rectangle_data.TextStyle);
		}
	}

	public override void Destroy()
	{
		base.Destroy();

		// Уничтожение графических объектов прямоугольников
		for (Int32 i = 0; i < RectanglesCount; i++)
		{
			GameObject.Destroy(RectanglesGTs[i].gameObject);
		}
	}

	/// <summary>
	/// Метод, меняющий яркость прямоугольника.
	/// </summary>
	/// <param name="_number">Прямоугольник, для которого выполняется изменение яркости.</param>
	/// <param name="_touch">Касание (true) или поднятие пальца (false)?</param>
	private void ChangeRectangleAlpha(Int32 _number, Boolean _touch)
	{
		Single alpha = _touch ? 0.5f : 0.25f;
		Color rectangle_color = RectanglesGTs[_number].color;
		rectangle_color.a = alpha;
		RectanglesGTs[_number].color = rectangle_color;
	}
}
