/*
 * Holds the game's fixed data: the per-language string tables, the built-in figures of every car,
 * and the car record the garage reads. A CarDataBase is built with a car count. Its constructor
 * refills two static model-name lists, creates each CarInfo through Add in a fixed call order, and
 * then reorders the array by ascending price with Sort. Add and Sort share the _next_index counter
 * and the CarsData array, so Sort has to run after the last Add. Each CarInfo carries its wheel
 * and suspension defaults as DefWheelData and SuspensionLimits objects.
 */
using UnityEngine;
using System.Collections.Generic;

#region languages
/// <summary>
/// A language's texts: keyed strings, per-menu strings and many string arrays. The constructor
/// creates only the two dictionaries, so every array field starts null.
/// </summary>
public class LanguageStruct{
    public Dictionary<string, string> Dictionary;
    /// <summary>
    /// Maps a menu key to that menu's description, side-panel title and button labels.
    /// </summary>
    public Dictionary<string, MenuStrings> MenuDictionary;
    public string[] NumericalString;
    public  string[] UpgradePartsName;
    public  string[] UpgradePartsInformation;
    public string[] UpgradeConfirmationBuyParts;
    public  string[] PaintPartsName;
    public  string[] CarFeatures;
    public  string[] CarFeaturesPostfix;
    public  string[] CupFeatures;
    public  string[] RaceFeatures;
    public string[] DifficultyLevels;
    public  string[] GraphicsLevels;
    public string[] RaceModeTypes;
    public  string[] Languages;
    public string[] SpeedUnitsFull;
    public string[] SpeedUnitsShort;
    public string[] SpeedUnitsLCD;
    public  string[] DistanceType;
    public string[] RaceCameras;


    public string[] SpoilersInterfaceLabels;
    public string[] SpoilersInterfaceButtons;
    public string[] DiskInterfaceLabels;
    public string[] DiskInterfaceButtons;
    public string[] NeonInterfaceLabels;
    public string[] NeonInterfaceButtons;
    public string[] SuspensionInterfaceLabels;
    public string[] SuspensionInterfaceButtons;
    public string[] PaintInterfaceLabels;
    public string[] PaintInterfaceButtons;
    public string[] ShadersSets;
    public LanguageStruct() {
        Dictionary = new Dictionary<string, string>();
        MenuDictionary = new Dictionary<string, MenuStrings>();
        }
}

/// <summary>
/// A menu's texts. Being a struct, it is copied on assignment, but the Buttons array inside is
/// shared between the copies.
/// </summary>
public struct MenuStrings {
    public string Description;
    public string SidePanelTitle;
    public string[] Buttons;
	/// <summary>
	/// Chains to the three-argument constructor with an empty side-panel title.
	/// </summary>
	public MenuStrings(string _description, string[] _buttons) : this(_description,string.Empty, _buttons) { }
    public MenuStrings(string _description, string _side_title, string[] _buttons)
    {
        Description = _description;
		SidePanelTitle = _side_title;
        Buttons = _buttons;
    }
}
#endregion
#region hardcode_auto
    /// <summary>
    /// A car's default wheel: rim radius, tyre profile and disk ID, in the order Add receives them.
    /// For example, the first car gets radius 13, profile 2 and disk 23.
    /// </summary>
    public class DefWheelData
    {
        public int WheelRadius;
        public int Profile;
        public int DiskID;
        public DefWheelData(int _wheel_radius, int _profile, int _disk_id)
        {
            WheelRadius = _wheel_radius;
            Profile = _profile;
            DiskID = _disk_id;
        }
    }
    /// <summary>
    /// Suspension travel bounds for a car. In every entry here MinDistance is negative and
    /// MaxDistance positive, for example -0.04 to 0.12 for the first car.
    /// </summary>
    public class SuspensionLimits
    {
        public float MinDistance;
        public float MaxDistance;
        public SuspensionLimits(float _min, float _max)
        {
            MinDistance = _min;
            MaxDistance = _max;
        }
    }
//Шаблоны всех машин
public class CarDataBase { 
    /// <summary>
    /// Both lists are static, so each new CarDataBase replaces them with new instances. Each list
    /// holds 38 entries.
    /// </summary>
    public static List<string> OldModels;
    public static List<string> NewModels;
    //Данные о всех машинах
    public CarInfo[] CarsData;
     /// <summary>
     /// The next free slot of CarsData. Add writes there and then advances it, so the order of the
     /// Add calls fixes the order before sorting.
     /// </summary>
     int _next_index;
    /// <summary>
    /// _count must equal the number of Add calls, which is 38. With fewer, Add runs past the end of
    /// CarsData and throws IndexOutOfRangeException. With more, Sort reads Price from null slots.
    /// </summary>
    public CarDataBase(byte _count){
        OldModels = new List<string>(new string[]{
            "dfsdf",
            "fdsfsdf",
            "safadfdsdf",
            "fjkkjdfj",
            "fdsfsdfsdfs",
            "fdsdgsd",
            "Cruze S",
            "S40",
            "A1",
            "Avenger",
            "Cobalt SS",
            "Equinox",
            "Caliber",
            "GT",
            "E92",
            "TT",
            "gsdgs",
            "asdasd",
            "asfafasass",
            "sasasdas",
            "spremeshfg",
            "fsdfsdf",
            "A7",
            "Z4",
            "300",
            "CTS",
            "Camaro",
            "s78s7s",
            "dfjhdjfj",
            "E63",
            "Panamera",
            "Corvette C6",
            "Challenger",
            "V8 Vantage",
            "dfsdgsdgsd",
            "sdgsgsgsgdsd",
            "sdfsfsdfsd",
            "sdfsdfsdfsdf"
		});
         NewModels=new List<string>(new string[]{
           "Kopeyka",
           "Destroyer",
             "Semerka",
             "Stalin",
             "Bandit",
             "Rabbit MK2",
             "Stratum",
             "Admiral",
             "Alpha",
             "Hunter",
             "Intruder",
             "Patriot",
             "Landstalker",
             "Phoenix",
             "Sentinel",
             "Bullet",
             "Ninja",
             "Torino",
             "Ironclaw",
             "Mustang",
             "Supreme",
             "Banshee",
             "Premier",
             "Contender",
             "President",
             "Sultan",
             "Infernus",
             "Sabre",
             "Buffalo",
             "Infinity",
             "Cheetah",
             "Thunder",
             "Fighter",
             "Super GT",
             "Knight",
             "Police Knight",
             "Nagibator",
             "Volatile"
         });
            // Sized from _count, not from the number of Add calls below.
            CarsData = new CarInfo[_count];
            //Все основные данные об автомобилях храняться здесь!


           
            Add("Kopeyka", 955, 5, 1.4f, 85, CarDriveE.Back, 5, 3, new DefWheelData(13, 2, 23), new SuspensionLimits(-0.04f, 0.12f));
            // Add takes its arguments in this order: model, weight, price, engine volume, power,
            // drive, gear count, body-kit count, default wheel, suspension limits. It passes them
            // to CarInfo in a different order.
            Add("Destroyer", 1770, 8, 2.7f, 92, CarDriveE.Full, 5, 4, new DefWheelData(16, 2, 25), new SuspensionLimits(-0.06f, 0.125f));
            Add("Semerka", 1049, 8, 1.6f, 94, CarDriveE.Back, 5, 4, new DefWheelData(13, 2, 23), new SuspensionLimits(-0.048f, 0.08f));
            Add("Stalin", 1420, 10, 2.4f, 98, CarDriveE.Back, 5, 3, new DefWheelData(14, 2, 24), new SuspensionLimits(-0.06f, 0.09f));
            Add("Bandit", 1350, 12, 2f, 110, CarDriveE.Back, 5, 3, new DefWheelData(15, 2, 24), new SuspensionLimits(-0.06f, 0.08f));
            Add("Rabbit MK2", 1120, 17, 1.8f, 122, CarDriveE.Back, 5, 3, new DefWheelData(13, 2, 23), new SuspensionLimits(-0.056f, 0.06f));
            Add("Stratum", 1250, 23, 1.8f, 141, CarDriveE.Front, 5, 3, new DefWheelData(16, 2, 2), new SuspensionLimits(-0.06f, 0.05f));
            Add("Admiral", 1350, 27, 2f, 145, CarDriveE.Front, 5, 2, new DefWheelData(16, 2, 20), new SuspensionLimits(-0.06f, 0.05f));
            Add("Alpha", 1180, 29, 2f, 154, CarDriveE.Front, 5, 3, new DefWheelData(16, 1, 1), new SuspensionLimits(-0.06f, 0.07f));
            Add("Hunter", 1480, 31, 2.4f, 170, CarDriveE.Front, 5, 2, new DefWheelData(17, 2, 22), new SuspensionLimits(-0.05f, 0.06f));
            Add("Intruder", 1300, 32, 2f, 182, CarDriveE.Front, 5, 2, new DefWheelData(16, 1, 6), new SuspensionLimits(-0.05f, 0.06f));
            Add("Patriot", 1660, 35, 2.4f, 186, CarDriveE.Front, 5, 2, new DefWheelData(16, 2, 3), new SuspensionLimits(-0.066f, 0.09f));
            Add("Landstalker", 1370, 36, 2.4f, 189, CarDriveE.Front, 5, 2, new DefWheelData(17, 2, 20), new SuspensionLimits(-0.06f, 0.08f));
            Add("Phoenix", 1395, 38, 3.2f, 192, CarDriveE.Front, 6, 3, new DefWheelData(16, 1, 16), new SuspensionLimits(-0.056f, 0.04f));
            Add("Banshee", 1185, 42, 2f, 198, CarDriveE.Back, 6, 2, new DefWheelData(17, 1, 22), new SuspensionLimits(-0.05f, 0.05f));
            Add("Sentinel", 1680, 45, 2f, 208, CarDriveE.Back, 6, 2, new DefWheelData(18, 2, 5), new SuspensionLimits(-0.066f, 0.06f));
            Add("Ninja", 1635, 47, 2.5f, 215, CarDriveE.Back, 6, 2, new DefWheelData(17, 2, 10), new SuspensionLimits(-0.056f, 0.05f));
            Add("Supreme", 1460, 49, 3f, 221, CarDriveE.Back, 6, 3, new DefWheelData(18, 1, 7), new SuspensionLimits(-0.046f, 0.06f));
            Add("Bullet", 1260, 52, 1.8f, 225, CarDriveE.Front, 6, 2, new DefWheelData(17, 2, 22), new SuspensionLimits(-0.056f, 0.06f));
            Add("Premier", 1800, 65, 2.8f, 245, CarDriveE.Front, 6, 2, new DefWheelData(18, 2, 18), new SuspensionLimits(-0.056f, 0.04f));
            Add("Contender", 1390, 71, 3f, 270, CarDriveE.Back, 6, 2, new DefWheelData(18, 1, 3), new SuspensionLimits(-0.06f, 0.05f));
            Add("President", 1805, 73, 3.6f, 284, CarDriveE.Back, 6, 3, new DefWheelData(18, 1, 13), new SuspensionLimits(-0.06f, 0.06f));
            Add("Sultan", 1870, 76, 3.6f, 292, CarDriveE.Back, 6, 2, new DefWheelData(17, 2, 2), new SuspensionLimits(-0.07f, 0.05f));
            Add("Mustang", 1530, 78, 4.6f, 300, CarDriveE.Back, 6, 3, new DefWheelData(17, 1, 16), new SuspensionLimits(-0.05f, 0.05f));
            Add("Infernus", 1700, 82, 3.6f, 307, CarDriveE.Back, 6, 3, new DefWheelData(19, 1, 3), new SuspensionLimits(-0.05f, 0.06f));
            Add("Buffalo", 2150, 89, 4.5f, 325, CarDriveE.Back, 6, 3, new DefWheelData(19, 2, 20), new SuspensionLimits(-0.06f, 0.1f));
            Add("Infinity", 1530, 90, 3f, 330, CarDriveE.Back, 6, 2, new DefWheelData(19, 0, 7), new SuspensionLimits(-0.05f, 0.05f));
            Add("Cheetah", 1770, 95, 4.2f, 365, CarDriveE.Front, 6, 3, new DefWheelData(20, 0, 20), new SuspensionLimits(-0.06f, 0.05f));
            Add("Sabre", 1680, 98, 6.5f, 378, CarDriveE.Back, 6, 3, new DefWheelData(19, 0, 27), new SuspensionLimits(-0.056f, 0.04f));
            Add("Torino", 1588, 102, 5.8f, 386, CarDriveE.Back, 6, 3, new DefWheelData(19, 0, 27), new SuspensionLimits(-0.036f, 0.05f));
            Add("Thunder", 1350, 106, 6f, 390, CarDriveE.Back, 6, 2, new DefWheelData(20, 0, 7), new SuspensionLimits(-0.07f, 0.05f));
            Add("Fighter", 1880, 110, 6f, 425, CarDriveE.Back, 6, 2, new DefWheelData(18, 2, 2), new SuspensionLimits(-0.06f, 0.09f));
            Add("Super GT", 1500, 135, 4.7f, 445, CarDriveE.Back, 6, 3, new DefWheelData(19, 1, 22), new SuspensionLimits(-0.056f, 0.04f));
            Add("Ironclaw", 1770, 156, 3.8f, 480, CarDriveE.Back, 6, 4, new DefWheelData(20, 0, 20), new SuspensionLimits(-0.046f, 0.05f));
            Add("Knight", 1887, 184, 6.4f, 477, CarDriveE.Back, 6, 3, new DefWheelData(18, 1, 16), new SuspensionLimits(-0.036f, 0.09f));
            // This entry costs 220 but comes before the cheaper 210 entry below it. That is the
            // one pair Sort reorders; every other Add is already in ascending price.
            Add("Police", 1942, 220, 6.4f, 529, CarDriveE.Back, 6, 0, new DefWheelData(18, 1, 16), new SuspensionLimits(-0.036f, 0.09f));
            Add("Nagibator", 1520, 210, 5f, 522, CarDriveE.Full, 6, 3, new DefWheelData(18, 1, 18), new SuspensionLimits(-0.036f, 0.05f));
            Add("Volatile", 1232, 325, 4.7f, 452, CarDriveE.Back, 6, 0, new DefWheelData(18, 0, 28), new SuspensionLimits(-0.036f, 0.05f));
            //Сортировка по возрастанию цен
            Sort(_count);
        }
        /// <summary>
        /// Only fills the next slot. It checks neither bounds nor duplicate names, so a repeated
        /// model becomes a second entry.
        /// </summary>
        void Add(string _model, int _weight, int _price,float _volume, int _power, CarDriveE _drive,int _gears_count,int _kits_count, DefWheelData _wheel_data, SuspensionLimits _susp_limits ) {
            CarsData[_next_index] = new CarInfo(_model, _drive, _power, _volume,_price, _weight,_gears_count, _kits_count, _wheel_data,_susp_limits);
        _next_index++;
    }
    /// <summary>
    /// A selection sort by ascending Price. It permutes an array of indices instead of the cars,
    /// then rebuilds CarsData from that array. Because the minimum search uses strict less-than,
    /// the first of equal minima is kept, so the two cars priced 8 stay in their Add order.
    /// </summary>
    void Sort(int _count)
    {
        CarInfo[] new_car_data = new CarInfo[_count];
        // Prices are swapped in step with replace, so price[k] always belongs to the car at
        // original index replace[k].
        int[] price = new int[_count];
        int[] replace = new int[_count];
        // The outer loop stops one slot early; by then the last slot already holds the highest
        // price.
        int last = _count - 1;
        for (int i = 0; i < _count; i++)
        {
            price[i] = CarsData[i].Price;
            replace[i] = i;
        }
        int temp_price;
        int temp_old_replace;
        for (int i = 0; i < last; i++)
        {
            int min_index = i;
            for (int j = i + 1; j <= last; j++)
                if (price[j] < price[min_index])
                    min_index = j;
            //Swap 
            temp_price = price[i];
            temp_old_replace = replace[i];
            price[i] = price[min_index];
            price[min_index] = temp_price;
            //Replacment
            replace[i] = replace[min_index];
            // Example: at i = 35 the 220 entry is in slot 35 and the 210 entry in slot 36.
            // replace[35] becomes 36 and replace[36] becomes 35, which puts the cheaper car first.
            replace[min_index] = temp_old_replace;
        }
        for (int i = 0; i < _count; i++)
        {
            new_car_data[i] = CarsData[replace[i]];
        }
        CarsData = new_car_data;
    }
}
#endregion
#region garage
/// <summary>
/// One car's base figures, built by CarDataBase.Add, which reorders its arguments to fit this
/// constructor.
/// </summary>
public class CarInfo
{

    /// <summary>
    /// Name and Model both start as the model string passed in.
    /// </summary>
    public string Name;
    public string Model;
    /// <summary>
    /// Body-kit prices derive from this value: the kit menu charges Price * 0.1 * kit number. For
    /// example, Price 5 with kit 3 costs 1.5.
    /// </summary>
    public int Price;
    public int Power;
    public int Weight;
    /// <summary>
    /// The number of tuning kits. The kit menu shows KitsCount + 1 rows with the factory body at
    /// row 0, so a value of 3 gives rows 0 to 3.
    /// </summary>
    public int KitsCount;
    public int GearsCount;
    public DefWheelData DWheelData;
    public SuspensionLimits SuspLimits;
    public float Volume;
    public CarDriveE Drive;
    /// <summary>
    /// The parameter order differs from Add's: drive and power come before volume, and price and
    /// weight follow. Because several parameters are int, a swapped argument still compiles, for
    /// example a weight landing in Price.
    /// </summary>
    public CarInfo(string _model, CarDriveE _drive, int _power,float _volume, int _price, int _weight,int _gears_count,int _kits_count, DefWheelData _wheel_data, SuspensionLimits _susp_limits)
    {
        Name = _model;
        Model = _model;
        Weight = _weight;
        Drive = _drive;
        Price = _price;
        Power = _power;
        Volume = _volume;
        GearsCount = _gears_count;
        KitsCount = _kits_count;
        DWheelData = _wheel_data;
        SuspLimits = _susp_limits;
    }
}
#endregion
