/*
 * Measures the frame rate over fixed real-time windows and draws it in red, with two decimals,
 * through OnGUI.
 */
using UnityEngine;

/// <summary>
/// FPS计数器
/// </summary>
public class FPSTool : MonoBehaviour
{
    /// <summary>
    /// FPS帧数的刷新间隔时间
    /// </summary>
    public float updateInterval = 0.5f;

    double lastInterval;//开始计时的时间
    int frames = 0;//开始计时的帧数
    float fps;//FPS主值

    void Start()
    {
        lastInterval = Time.realtimeSinceStartup;
        frames = 0;
    }

    void OnGUI()
    {
        GUIStyle style = new GUIStyle();
        style.fontSize = 50;
        style.normal.textColor = new Color(1, 0, 0);

        GUILayout.Label(" " + fps.ToString("f2"), style);
    }

    void Update()
    {
        //记录总帧数
        ++frames;
        float timeNow = Time.realtimeSinceStartup;
        //FPS的刷新时间
        if (timeNow > lastInterval + updateInterval)
        {
            // Frames are counted per updateInterval of real time, which timeScale does not affect:
            // 30 frames in 0.5 seconds gives 60.00.
            fps = (float)(frames / (timeNow - lastInterval));
            frames = 0;
            lastInterval = timeNow;
        }
    }
}
