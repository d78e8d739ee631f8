/*
 * Handles the three buttons of the exit confirmation panel. Each button clears
 * PlayerMovment.isExistExitPanel, sets timeScale back to 1 after the pause applied when the panel
 * opened, and destroys the panel. Only Btn_Yes also quits the application, and only on Android.
 */
using UnityEngine;
using Obdatec.Extend;

public class ExitPanelUI : MonoBehaviour
{
    /// <summary>
    /// 确认退出 动画帧事件调用
    /// </summary>
    public void Btn_Yes()
    {
        PlayerMovment.isExistExitPanel = false;

        Time.timeScale = 1;
        Destroy(gameObject);
        if (Application.platform == RuntimePlatform.Android)
        {
            //退出应用程序
            MonoSingleton<Obdatec.ToolManager,Obdatec.ToolBase>.Instance.ApplicationExit();
        }
    }

    /// <summary>
    /// 取消退出 动画帧事件调用
    /// </summary>
    public void Btn_No()
    {
        PlayerMovment.isExistExitPanel = false;

        Time.timeScale = 1;
        Destroy(gameObject);
    }

    /// <summary>
    /// 关闭退出界面 动画帧事件调用
    /// </summary>
    public void Btn_Close()
    {
        PlayerMovment.isExistExitPanel = false;

        Time.timeScale = 1;
        Destroy(gameObject);
    }
}
