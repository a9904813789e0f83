using UnityEngine;

public class SpoilerGroup
{
	public string Name;
	public SpoilerInfo[] SpList;
	public SpoilerGroup(string _name, SpoilerInfo[] _sp_list)
	{
		Name = _name;
		SpList = _sp_list;
	}
}

public class SpoilerInfo
{
	public int ResId;			//Соответствующий индекс спойлера, соответствует его порядку в массиве спойлеров
	public int GroupID;			//Группа к которой пренадлежит спойлер
	public string Name;			//Название спойлера, для использования в менюшке
	public float Price;			//Цена спойлера, для использования в мнюшке
	public float LengthAdjust;	//Длина регулировки
	public float HeightAdjust;	//Высота регулировки
	public SpoilerInfo(string _name, float _price, int _res_id, int _group_id)
	{
		ResId = _res_id;
		GroupID = _group_id;
		Name = _name;
		Price = _price;
		LengthAdjust = 0.5f;
		HeightAdjust = 0.5f;
	}
}

public class PaintInfo
{
    public Color _Color;
    public PaintCarPartsE Part;
    public PaintMaterialTypeE MatType;
    public PaintInfo(PaintCarPartsE _part)
    {
        Part = _part;
        _Color = new Color(1.0f, 0.0f, 0.0f);
        MatType = (Part == PaintCarPartsE.Body) ? PaintMaterialTypeE.Metallic : PaintMaterialTypeE.Matt;
    }
    public PaintInfo(Color _c, PaintCarPartsE _part, PaintMaterialTypeE _type)
    {
        _Color = _c;
        Part = _part;
        MatType = _type;
    }
}

public class SuspensionInfo
{
    public float SuspensionDistance;
    public float MassPointPercent;
    public SuspensionInfo()
    {
        SuspensionDistance = 0.0f;
        MassPointPercent = 0.5f;
    }
    public SuspensionInfo(float _dist, float _mass_point)
    {
        SuspensionDistance = _dist;
        MassPointPercent = _mass_point;
    }
}

public class DiskGroup
{
	public string Name;
	public DiskInfo[] DiskList;
	public DiskGroup(string _name, DiskInfo[] _disk_list)
	{
		Name = _name;
		DiskList = _disk_list;
	}
}

public class DiskInfo
{
	public int ResId;		//Соответствующий индекс диска, соответствует его порядку в массиве дисков
	public int GroupID;		//Группа к которой пренадлежит диск
	public string Name;		//Название диска, для использования в менюшке
	public float Price;		//Цена диска, для использования в мнюшке
	public float Radius;	//Радиус диска
	public DiskInfo(string _name, float _price, int _res_id, int _group_id)
	{
		ResId = _res_id;
		GroupID = _group_id;
		Name = _name;
		Price = _price;
		Radius = 2.0f;
	}
}

public class NeonInfo
{
	public int ResId;
	public string Name;
	public float Price;

    public float Flicker;
    public Color LampColor;

	public NeonInfo(string _name, int _res_id, float _price)
	{
		ResId = _res_id;
		Name = _name;
		Price = _price;
        Flicker = -1.0f;
	}
}
