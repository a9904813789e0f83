/*
 * Works like SecFloat but for ints. The stored number is an exact multiple, so reads divide
 * without remainder. A factor of 0 makes reads throw DivideByZeroException. The stored product
 * overflows sooner: with factor 9, values above 238,609,294 wrap.
 */
using UnityEngine;

public class SecInt
{
	private int Value;

	private int Length;

	public SecInt(int _value, int _length)
	{
		this.Length = _length;
		this.Value = _value * this.Length;
	}

	/// <summary>
	/// Hides rather than overrides object.ToString, so it runs only on SecInt-typed expressions, as
	/// in GenericKey.
	/// </summary>
	public new string ToString()
	{
		return (this.Value / this.Length).ToString();
	}

	public string ToString(string _format)
	{
		return (this.Value / this.Length).ToString(_format);
	}

	public static SecInt operator ++(SecInt _sint)
	{
		return _sint + 1;
	}

	public static SecInt operator --(SecInt _sint)
	{
		return _sint - 1;
	}

	public static SecInt operator +(SecInt _sint, int _val)
	{
		return new SecInt(_sint.Value / _sint.Length + _val, _sint.Length);
	}

	public static SecInt operator -(SecInt _sint, int _val)
	{
		return new SecInt(_sint.Value / _sint.Length - _val, _sint.Length);
	}

	/// <summary>
	/// Replaces the value and keeps the factor.
	/// </summary>
	public static SecInt operator &(SecInt _sint, int _val)
	{
		return new SecInt(_val, _sint.Length);
	}

	public static implicit operator int(SecInt _sint)
	{
		return _sint.Value / _sint.Length;
	}
}
