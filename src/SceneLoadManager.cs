/*
 * Loads scenes by name or by build index and reports each level start through TjManager.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SceneLoadManager : MonoBehaviour
{
    public static void LoadScene(string sceneName)
    {

        SceneManager.LoadScene(sceneName);

        // Non-digits are stripped from the name, so "lv12" is reported as "Level12".
        string levelNumber = System.Text.RegularExpressions.Regex.Replace(sceneName, "[^0-9]+", "");
        Debug.Log("sceneName" + levelNumber);
        Obdatec.Extend.MonoSingleton<Obdatec.TjManager,Obdatec.TjBase>.Instance.StartLevel("Level"+ levelNumber);
    }

    public static void LoadScene(int sceneBuildIndex)
    {
        // This overload reports the raw build index, so index 4 becomes "Level4".
        Obdatec.Extend.MonoSingleton<Obdatec.TjManager, Obdatec.TjBase>.Instance.StartLevel("Level" + sceneBuildIndex.ToString());
        SceneManager.LoadScene(sceneBuildIndex);
    }
}
