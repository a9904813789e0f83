/*
 * Serializable postfix choices: None, Text and LCD, numbered 0 to 2.
 */
using System;

[Serializable]
public enum FormatPostfixTypeE
{
    None,
    Text,
    LCD
}
