/// <summary>
/// A callback that receives one int and returns nothing.
/// </summary>
public delegate void DelegateVoidOneInt(int _int_param);
