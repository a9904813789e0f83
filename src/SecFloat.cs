/*
 * Holds a float multiplied by a fixed factor and divides by it on every read. Arithmetic returns
 * new instances with the same factor; for example, with factor 12, the value 250 is held as 3000.
 * A factor of 0 makes every read 0/0, which is NaN.
 */
using UnityEngine;

public class SecFloat
{
	private float Value;

	private int Length;

	public SecFloat(float _value, int _length)
	{
		this.Length = _length;
		this.Value = _value * this.Length;
	}

	public override string ToString()
	{
		return string.Concat(Value / Length);
	}

	public string ToString(string _format)
	{
		return (this.Value / this.Length).ToString(_format);
	}

	public static SecFloat operator ++(SecFloat _sfloat)
	{
		return _sfloat + 1f;
	}

	public static SecFloat operator --(SecFloat _sfloat)
	{
		return _sfloat - 1f;
	}

	public static SecFloat operator +(SecFloat _sfloat, float _val)
	{
		return new SecFloat(_sfloat.Value / _sfloat.Length + _val, _sfloat.Length);
	}

	public static SecFloat operator -(SecFloat _sfloat, float _val)
	{
		return new SecFloat(_sfloat.Value / _sfloat.Length - _val, _sfloat.Length);
	}

	/// <summary>
	/// Not bitwise: it replaces the value and keeps the factor.
	/// </summary>
	public static SecFloat operator &(SecFloat _sfloat, float _val)
	{
		return new SecFloat(_val, _sfloat.Length);
	}

	public static implicit operator float(SecFloat _sfloat)
	{
		return _sfloat.Value / _sfloat.Length;
	}
}
