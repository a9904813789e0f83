/// <summary>
/// A callback that receives two floats and returns nothing.
/// </summary>
public delegate void DelegateVoidTwoFloat(float _float_param, float _float_param2);
