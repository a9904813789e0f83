using System;
using UnityEngine;

/// <summary>
/// Класс, определяющий одну опцию в списке настроек.
/// </summary>
public class SettingsLine
{
	#region Переменные со строками

	/// <summary>
	/// Название опции.
	/// </summary>
	public String Name;

	/// <summary>
	/// Данные по текущей опции.
	/// </summary>
	public String Data;

	/// <summary>
	/// Примечание к опции.
	/// </summary>
	public String Remark;

	/// <summary>
	/// Имеет ли опция примечание?
	/// </summary>
	public Boolean HasRemark;

	#endregion

	#region Переменные, относящиеся к отображению строк

	/// <summary>
	/// Прямоугольник имени опции.
	/// </summary>
	public Rect NameRect;

	/// <summary>
	/// Прямоугольник данных опции.
	/// </summary>
	public Rect DataRect;

	/// <summary>
	/// Прямоугольник примечания опции.
	/// </summary>
	public Rect RemarkRect;

	#endregion

	#region Переменные, относящиеся к отображению flash - анимации

	/// <summary>
	/// Массив прямоугольников мигающих фонов опций.
	/// </summary>
	public Rect[] ArrowsRects;

	/// <summary>
	/// Массив текстур мигающих фонов опций.
	/// </summary>
	public GUITexture[] ArrowsGTs;

	#endregion

	#region Обработчики строк настроек

	/// <summary>
	/// Обработчик настроек.
	/// </summary>
	public SettingsChange Handle;

	#endregion

	#region Конструкторы

	/// <summary>
	/// Конструктор для опции без дополнительного примечания.
	/// </summary>
	/// <param name="_name">Название опции.</param>
	/// <param name="_data">Данные по текущей опции.</param>
	/// <param name="_handle">Обработчик опции.</param>
	public SettingsLine(String _name, String _data, SettingsChange _handle) : this(_name, _data, _handle, String.Empty)
	{
	}

	/// <summary>
	/// Полноценный конструктор класса.
	/// </summary>
	/// <param name="_name">Название опции.</param>
	/// <param name="_data">Данные по текущей опции.</param>
	/// <param name="_handle">Обработчик опции.</param>
	/// <param name="_remark">Примечание.</param>
	public SettingsLine(String _name, String _data, SettingsChange _handle, String _remark)
	{
		Name = _name;
		Data = _data;
		Remark = _remark;
		HasRemark = Remark != String.Empty;
		Handle = _handle;
	}

	#endregion
}

/// <summary>
/// Класс, отвечающий за окно настроек, основанное на изменяемой строке.
/// </summary>
public sealed class SettingsWindow : TitleExtendedWindow
{
	#region Variables
	private Int32 CurrentPush;

	private Int32 LinesCount;

	private SettingsLine[] Lines;

	private GUIStyle NameTextStyle;

	private GUIStyle DataTextStyle;
	#endregion

	#region Конструктор
	/// <summary>
	/// Конструктор окна настроек.
	/// </summary>
	/// <param name="_title">Заголовок настроек.</param>
	/// <param name="_lines">Массив опций настроек.</param>
	public SettingsWindow(String _title, SettingsLine[] _lines) : base(_title)
	{
		Lines = _lines;

		LinesCount = Lines.Length;

		Single x_indent = Position.x + 20;
		Single x_double_indent = 0.0625f * Screen.width;
		Single height = 0.104f * Screen.height;
		Single total_width = Position.width - x_indent * 2;

		// На случай неизвестной высоты экрана
		if (height < 25f)
		{
			height = 25f;
		}

		#region Просчёт строк и прямоугольников

		for (Int32 i = 0; i < LinesCount; i++)
		{
			SettingsLine line = Lines[i];

			Single line_y = 0;

			if (i == 0)
			{
				line_y = Position.y + 60;
				
				if (ScreenValues.SmallResolution)
				{
					line_y = Position.y + 40f;
				}
			}
			else
			{
				SettingsLine last_line = Lines[i - 1];

				line_y = last_line.NameRect.top + height;

				if (last_line.HasRemark)
				{
					line_y += height;
				}
			}

			Rect name_rect = line.NameRect = new Rect(x_indent, line_y, total_width * 0.65f, height);

			Rect data_rect = line.DataRect = new Rect(name_rect.x + x_double_indent + name_rect.width, line_y, total_width - name_rect.width + 10f, height);

			if (line.HasRemark)
			{
				line.RemarkRect = new Rect(x_indent, line_y + height, total_width, height);
			}

			line.ArrowsRects = new[] {new Rect(name_rect.x + name_rect.width, Screen.height - line_y - x_double_indent, x_double_indent, x_double_indent), new Rect(data_rect.x + data_rect.width, Screen.height - line_y - x_double_indent, x_double_indent, x_double_indent)};
			line.ArrowsGTs = new GUITexture[2];
		}
		#endregion

		TitleRect.x = x_indent;

		NameTextStyle = new GUIStyle(StaticWindowController.ListTextStyle);
		NameTextStyle.alignment = TextAnchor.MiddleLeft;

		DataTextStyle = new GUIStyle(StaticWindowController.ListTextStyle);
		DataTextStyle.alignment = TextAnchor.MiddleCenter;
	}
	#endregion

	#region Building
	public override void Build()
	{
		base.Build();

		for (Int32 i = 0; i < LinesCount; i++)
		{
			for (Int32 arrow_index = 0; arrow_index < 2; arrow_index++)
			{
				String arrow_string = arrow_index == 0 ? "left" : "right";
				String arrow_name = "LineArrow" + arrow_string + "GO" + i;
				String arrow_texture_name = "list_arrow_" + arrow_string;
				GameObject arrow_go = StaticHelpFunctions.CreateGUITexture(4, arrow_name, arrow_texture_name, Lines[i].ArrowsRects[arrow_index]);

				Lines[i].ArrowsGTs[arrow_index] = arrow_go.guiTexture;
				Lines[i].ArrowsGTs[arrow_index].color = new Color(0.5f, 0.5f, 0.5f, 0.35f);
			}
		}
	}
	#endregion

	public override void Update()
	{
		base.Update();

		if (Input.GetMouseButtonDown(0))
		{
			for (Int32 i = 0; i < LinesCount; i++)
			{
				for (Int32 arrow_index = 0; arrow_index < 2; arrow_index++)
				{
					if (Lines[i].ArrowsRects[arrow_index].Contains(Input.mousePosition))
					{
						CurrentPush = (i + 1) * (arrow_index == 0 ? -1 : 1);
						ChangeArrowAplha(i, arrow_index, true);
					}
				}
			}
		}

		if (CurrentPush != 0 && Input.GetMouseButtonUp(0))
		{
			Int32 i = Math.Abs(CurrentPush) - 1;
			Int32 difference = Math.Sign(CurrentPush);
			Int32 arrow_index = difference < 0 ? 0 : 1;

			if (Lines[i].ArrowsRects[arrow_index].Contains(Input.mousePosition))
			{
				Lines[i].Data = Lines[i].Handle(difference);
			}

			ChangeArrowAplha(i, arrow_index, false);
			CurrentPush = 0;
		}
	}

	/// <summary>
	/// Метод, меняющий альфу фона строки настроек.
	/// </summary>
	/// <param name="_line">Номер строки настроек, фон которой меняется.</param>
	/// <param name="_arrow">Номер фона.</param>
	/// <param name="_push">true - прикосновение к фону, false - отпускание фона.</param>
	private void ChangeArrowAplha(Int32 _line, Int32 _arrow, Boolean _push)
	{
		GUITexture texture = Lines[_line].ArrowsGTs[_arrow];
		Color tex_color = texture.color;
		tex_color.a = _push ? 0.5f : 0.35f;
		texture.color = tex_color;
	}

	/// <summary>
	/// Метод отрисовки GUI элемента.
	/// </summary>
	public override void OnGUI()
	{
		base.OnGUI();

		for (Int32 i = 0; i < LinesCount; i++)
		{
			SettingsLine line = Lines[i];

			GUI.Label(line.NameRect, line.Name, NameTextStyle);
			GUI.Label(line.DataRect, line.Data, DataTextStyle);

			if (line.HasRemark)
			{
				GUI.Label(line.RemarkRect, line.Remark, NameTextStyle);
			}
		}
	}

	public override void Destroy()
	{
		base.Destroy();

		for (Int32 i = 0; i < LinesCount; i++)
		{
			for (Int32 arrow_index = 0; arrow_index < 2; arrow_index++)
			{
				GameObject.Destroy(Lines[i].ArrowsGTs[arrow_index].gameObject);
			}
		}
	}
}
