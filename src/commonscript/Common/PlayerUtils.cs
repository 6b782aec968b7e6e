/*
 * Stores integers through PlayerPrefs and flushes after each save; GetInt returns the default for
 * a missing key.
 */
using UnityEngine;

public class PlayerUtils
{
    //保存一个整数
    public static void Save(string key, int value)
    {
        PlayerPrefs.SetInt(key, value);
        PlayerPrefs.Save();
    }

    //读取一个整数
    public static int GetInt(string key, int defaultValue)
    {
        return PlayerPrefs.GetInt(key, defaultValue);
    }
}
