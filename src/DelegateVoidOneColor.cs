/*
 * A callback that receives one UnityEngine Color and returns nothing.
 */
using UnityEngine;

public delegate void DelegateVoidOneColor(Color _color);
