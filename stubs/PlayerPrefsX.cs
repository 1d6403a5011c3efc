// Stand-in for the PlayerPrefsX helper script that USTAWIENIA calls: a bool kept through PlayerPrefs as 1 or 0.
using UnityEngine;

public static class PlayerPrefsX
{
    public static bool GetBool(string name) => PlayerPrefs.GetInt(name) == 1;

    public static void SetBool(string name, bool value) => PlayerPrefs.SetInt(name, value ? 1 : 0);
}
