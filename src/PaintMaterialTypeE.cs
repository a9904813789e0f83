/*
 * Serializable paint finishes: Metallic, Caramel, Matt and Chrome, numbered 0 to 3.
 */
using System;

[Serializable]
public enum PaintMaterialTypeE
{
    Metallic,
    Caramel,
    Matt,
    Chrome
}
