using System;
using UnityEngine;

/// <summary>
/// Класс, помогающий в создании меню и отображения какой-либо информации на экране.
/// </summary>
public static class CreateMenu
{
    /// <summary>
    /// Объект с описанием стиля шрифта текста.
    /// </summary>
    public static GUIStyle HintStyle;

    /// <summary>
    /// Объект ссылка в класс меню.
    /// </summary>
    public static Menu Reference;

    /// <summary>
    /// Доступные точки меню.
    /// </summary>
    public static Rect[] PointsRects;

    /// <summary>
    /// Массив прямоугольников с подсказками.
    /// </summary>
    public static Rect[] HintsRects;

    /// <summary>
    /// Установка ширины пунктов меню.
    /// </summary>
    public static int[] PointsWidth;

    /// <summary>
    /// Пункты меню.
    /// </summary>
    public static GameObject[] Points;

    /// <summary>
    /// Массив текстур фонов нажатия на пункты меню.
    /// </summary>
    public static GUITexture[] PointsGT;

    /// <summary>
    /// Допустимые цвета фона заднего экрана.
    /// </summary>
    public static Color[] BackButtonColors = new[] { new Color(0.6784314f, 0.5568628f, 0f, 0.5f), new Color(0.5f, 0.5f, 0.5f, 0.5f) };

    /// <summary>
    /// Массив камер, возможных в меню.
    /// </summary>
    public static Transform[] CameraPositions = new Transform[10];

    /// <summary>
    /// Текущая камера.
    /// </summary>
    public static Camera CurrentCamera;

    /// <summary>
    /// Панель с cсадкой и заливкой.
    /// </summary>
    public static GameObject BasePanelGO;

    /// <summary>
    /// Кнопка выхода в предыдущее меню.
    /// </summary>
    public static GameObject BackButtonGO;

    /// <summary>
    /// Родительский объект пунктов меню.
    /// </summary>
    public static GameObject PointsParentGO;

    /// <summary>
    /// Прямоугольник, занимаемый кнопкой назад.
    /// </summary>
    public static Rect BackButtonRect;

    /// <summary>
    /// Прямоугольник с названием меню.
    /// </summary>
    public static Rect MenuDescriptionRect;

    /// <summary>
    /// Название текущего меню.
    /// </summary>
    public static String MenuName;

    /// <summary>
    /// Количество пунктов меню.
    /// </summary>
    public static Int32 PointsCount;

    /// <summary>
    /// Задержка перед появлением пунктов меню.
    /// </summary>
    public static Single AnimationWait;

    /// <summary>
    /// Время пересечения меняющихся строк.
    /// </summary>
    public static Single SwitchUnionTime;

    /// <summary>
    /// Массив строк "надписей" кнопок меню.
    /// </summary>
    public static String[] PointsStrings;

    /// <summary>
    /// Массив строк "кнопок" меню.
    /// </summary>
    public static String[] PointsButtons;

    /// <summary>
    /// Боковая панель.
    /// </summary>
    public static SideList CSideList;

    /// <summary>
    /// Управляющий скрипт меню.
    /// </summary>
    public static GarageMenuScript MenuControl;

    /// <summary>
    /// Флаг включения анимации в меню.
    /// </summary>
    public static Boolean AnimationEnabled = true;

    /// <summary>
    /// Флаг включения кнопки правой надписи.
    /// </summary>
    public static Boolean ShowUnionMenu = true;

    /// <summary>
    /// Флаг уничтожения объекта.
    /// </summary>
    public static Boolean Destroyed = true;

    /// <summary>
    /// Нажатый пункт в данный момент.
    /// </summary>
    public static Int32 CurrentPush = -1;

    /// <summary>
    /// Прошлый нажатый пункт меню.
    /// </summary>
    public static Int32 OldCurrentPush = -1;

    /// <summary>
    /// Флаг временного отключения flare.
    /// </summary>
    public static Boolean ExceptCameraFlares = false;

    /// <summary>
    /// Флаг временной блокировки апдейтов класса.
    /// </summary>
    public static Boolean UpdateLock = false;

    /// <summary>
    /// Полноценный метод инициализуации класса и меню.
    /// </summary>
    /// <param name="_reference">Меню для использования в классе.</param>
    public static void Init(Menu _reference)
    {
        if (PointsParentGO != null)
        {
            Destroy();
        }

        if (MenuControl == null)
        {
            MenuControl = GameObject.Find("MenuExample").GetComponent<GarageMenuScript>();
        }

        Destroyed = false;

        AnimationEnabled = true;

        // Для гонки это ненужно
        if (Configuration.Mode == GameModeE.Race)
        {
            AnimationEnabled = false;
        }

        MenuName = _reference.MenuName;
        PointsButtons = _reference.PointsButtons;
        PointsCount = PointsButtons.Length;
        PointsStrings = new String[PointsCount];

        // Если меню шире одного пункта
        if (_reference.PointsWidths != null && _reference.PointsWidths.Length > 0)
        {
            PointsWidth = _reference.PointsWidths;
        }
        // Широкие пункты не нужны
        else
        {
            PointsWidth = new[] {1};
        }

        Array.Copy(_reference.PointsStrings, PointsStrings, PointsCount);

        Points = new GameObject[PointsCount];
        PointsGT = new GUITexture[PointsCount];
        PointsRects = new Rect[PointsCount];
        PointsParentGO = new GameObject("Menu:" + MenuName);
        HintsRects = new Rect[PointsCount];
        Reference = _reference;

        MenuControl.Build(Reference.MenuDescription, PointsStrings, PointsButtons, PointsWidth, Reference.Parent != null);
    }

    /// <summary>
    /// Метод-обработчик кнопок.
    /// </summary>
    /// <param name="_point">Нажатый пункт меню.</param>
    public static void Handler(Int32 _point)
    {
        // Для случаев с an "Union menu" и "Fine tuning" sub menus
        if (Reference.SharedHandle != null)
        {
            Reference.SharedHandle();
        }
        else // for main, garage and shop menus
        {
            Reference.PointsHandles[_point]();
        }
    }

    /// <summary>
    /// Обработчик нажатия на кнопку назад.
    /// </summary>
    public static void BackButtonHandler()
    {
        Reference.BackButtonHandler();
    }

    /// <summary>
    /// Метод обновления класса.
    /// </summary>
    public static void Update()
    {
        if (UpdateLock)
        {
            return;
        }

        // Метод назад по кнопке на клавиатуре.
        if (Input.GetKeyUp(KeyCode.Escape) && Reference != null && !RaceController.Tutorial)
        {
            Reference.BackButtonHandler();
        }
    }

    /// <summary>
    /// Метод отображения подсказок.
    /// </summary>
    /// <param name="_visible">Показать (true) или скрыть (false)?</param>
    public static void VisibleHints(Boolean _visible)
    {
    }

    /// <summary>
    /// Метод включения или отключения обработки нажатий в меню.
    /// Нужно для отключения меню во время загрузки, к примеру.
    /// </summary>
    /// <param name="_enabled">Включить (true) или выключить (false)?</param>
    public static void UpdateEnabled(Boolean _enabled)
    {
        UpdateLock = !_enabled;

        if (MenuControl != null)
        {
            MenuControl.ControledHandlers(_enabled);
        }
    }

    /// <summary>
    /// Метод построения GUI элементов.
    /// </summary>
    public static void OnGUI()
    {
    }

    /// <summary>
    /// Метод проверки нажатий на кнопки меню.
    /// </summary>
    public static Int32 CheckMouseClick()
    {
        if (Input.mousePosition.y < 150) // For better performance (if out, then do not check)
        {
            for (Int32 i = 0; i < PointsCount; i++)
            {
                if (PointsRects[i].Contains(Input.mousePosition))
                {
                    return i;
                }
            }
        }
        else
        {
            return -1;
        }

        return -1;
    }

    public static void ChangeButton(Int32 _id, String _button, String _hint)
    {
        MenuControl.ChangeButton(_id, _button, _hint);
    }

    public static void ChangeCameraPosition(Int32 id)
    {
        CarCameras carcameras = GameObject.Find("Main Camera").GetComponent<CarCameras>();

        if (carcameras != null)
        {
            // Если камера включена, и надо её перепозиционировать
            if (id != -1)
            {
                carcameras.enabled = false;

                // Получение камер
                if(CameraPositions[0] == null)
                {
                    CameraPositions[0] = GameObject.Find("CameraPositionShop").transform;
                    CameraPositions[1] = GameObject.Find("CameraPositionVisual").transform;
                    CameraPositions[2] = GameObject.Find("CameraPositionVisual_Spoiler").transform;
                    CameraPositions[3] = GameObject.Find("CameraPositionVisual_Spoiler_Add1").transform;
                    CameraPositions[4] = GameObject.Find("CameraPositionVisual_Spoiler_Add2").transform;
                    CameraPositions[5] = GameObject.Find("CameraPositionVisual_Disk").transform;
                    CameraPositions[6] = GameObject.Find("CameraPositionVisual_Disk_Add1").transform;
                    CameraPositions[7] = GameObject.Find("CameraPositionVisual_Disk_Add2").transform;
                    CameraPositions[8] = GameObject.Find("CameraPositionVisual_Suspension").transform;
                    CameraPositions[9] = GameObject.Find("CameraPositionVisual_Paint").transform;
                }

                CurrentCamera.transform.position = CameraPositions[id].position;
                CurrentCamera.transform.rotation = CameraPositions[id].rotation;
                ExceptCameraFlares = id == 0 || id == 1 || id == 9;
            }
            // Если возврат камеры обратно
            else
            {
                carcameras.enabled = true;
                ExceptCameraFlares = false;
            }
        }
    }

    public static void Destroy()
    {
        if (MenuControl != null)
        {
            MenuControl.Destroy();
        }
        GameObject.Destroy(PointsParentGO);
    }
}
