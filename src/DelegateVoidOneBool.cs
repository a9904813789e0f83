/// <summary>
/// A callback that receives one bool named button and returns nothing.
/// </summary>
public delegate void DelegateVoidOneBool(bool button);
