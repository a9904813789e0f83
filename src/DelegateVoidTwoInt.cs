/// <summary>
/// A callback that receives two ints, _length then _height, and returns nothing.
/// </summary>
public delegate void DelegateVoidTwoInt(int _length, int _height);
