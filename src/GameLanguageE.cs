/*
 * Serializable languages: Russian is 0, English is 1 and Ukrainian is 2.
 */
using System;

[Serializable]
public enum GameLanguageE
{
    Russian,
    English,
    Ukrainian
}
