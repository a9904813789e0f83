/// <summary>
/// A callback that receives one float and returns nothing.
/// </summary>
public delegate void DelegateVoidOneFloat(float _float_param);
