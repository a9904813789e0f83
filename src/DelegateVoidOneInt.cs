/// <summary>
/// A callback that receives one int named _push_rect and returns nothing.
/// </summary>
public delegate void DelegateVoidOneInt(int _push_rect);
