/*
 * Thin static wrappers over PlayerPrefs string storage; GetString returns defaultValue when the
 * key has no saved value.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class PlayerPrefsManager
{
    public static string GetString(string strName, string defaultValue)
    {

       return PlayerPrefs.GetString(strName, defaultValue);
    }

    public static void SetString(string strName,string value)
    {
        PlayerPrefs.SetString(strName, value);
    }
}
