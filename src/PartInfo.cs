/// <summary>
/// Part descriptions whose ToString returns Name. Firm-based parts (engine, turbocharger,
/// transmission, weight reduction) build Name in their constructors from the firm and their stats.
/// For example, an engine with power 300 and volume 2000 gets "... Engine 300HP 2000cc ...". Nitro
/// and tire parts take Name from a label and copy a fixed number of values from the array passed
/// in: the first four bytes for nitro and the first five shorts for tires. Shorter arrays cause an
/// out-of-range error, and longer ones have their extra values ignored. TransmissionInfo takes its
/// shift speed as a whole number but stores it as a float.
/// </summary>
class PartInfo
{
	public string Name;
	public PartFirm Firm;
	
	public PartInfo(string _label)
	{
		Name = _label;
	}
	public PartInfo(PartFirm _firm)
	{
		Name = string.Empty;
		Firm = _firm;
	}
	
	public override string ToString()
	{
		return Name;
	}
}

class EngineInfo : PartInfo
{
	public ushort Power;
	public ushort Volume;
	public byte CylindersCount;
	public CylDisp CylindersDisp;
	
	public EngineInfo(PartFirm _firm, ushort _power, ushort _volume, CylDisp _c_disp, byte _c_count)
		:base(_firm)
	{
		Power = _power;
		Volume = _volume;
		CylindersDisp = _c_disp;
		CylindersCount = _c_count;
		Name = string.Format("{0} Engine {1}HP {2}cc {3}{4}", Firm.ToString(), Power, Volume , CylindersDisp.ToString(), CylindersCount);
	}
}

class TurbochargerInfo : PartInfo
{
	public ushort Power;
	
	public TurbochargerInfo(PartFirm _firm, ushort _power)
		:base(_firm)
	{
		Power = _power;
		Name = string.Format("{0} Turbocharger {1}HP", Firm, Power);
	}
}

class TransmissionInfo : PartInfo
{
	public ushort Power;
	public float ShiftSpeed;
	public byte GearsCount;
	
	public TransmissionInfo(PartFirm _firm, ushort _power, ushort _shift_speed, byte _gear_count)
		:base(_firm)
	{
		Power = _power;
		ShiftSpeed = _shift_speed;
		GearsCount = _gear_count;
		Name = string.Format("{0} Transmission {1}HP, {2} gears, {3}ms", Firm.ToString(), Power, GearsCount, ShiftSpeed);
	}
}

class WeightReductionInfo : PartInfo
{
	public ushort Weight;
	
	public WeightReductionInfo(PartFirm _firm, ushort _weight)
		:base(_firm)
	{
		Weight = _weight;
		Name = string.Format("{0} Weight Reduction Kit -{1}kg", Firm.ToString(), _weight);
	}
}

class NitroInfo : PartInfo
{
	public byte Level;
	public byte[] K;
	
	public NitroInfo(byte _level, string _label, byte[] _nitro_k)
		:base(_label)
	{
		Level = _level;
		K = new byte[]{_nitro_k[0], _nitro_k[1], _nitro_k[2], _nitro_k[3]};
	}
}

class TireInfo : PartInfo
{
	public byte Level;
	public short[] MedPH;
	public float Weight;
	
	public TireInfo(byte _level, string _label, short[] _med_ph, float _st_weight)
		:base(_label)
	{
		Level = _level;
		MedPH = new short[]{_med_ph[0], _med_ph[1], _med_ph[2], _med_ph[3], _med_ph[4]};
		Weight = _st_weight;
	}
}
