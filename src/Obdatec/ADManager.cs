/*
 * Routes ad requests from game code to an ADBase held in mInterface and routes results back to
 * callbacks keyed by ad name. OpenAd stores the caller's callback in callFunDt, sets
 * Timer.isOpenAd and mutes sound, then asks the platform to show the ad. Later VideoCallBack
 * receives a "name#bool" string, restores sound, and invokes and removes everything queued under
 * that name. ADBase gives do-nothing defaults whose ready checks return true. ADAndroid forwards
 * to AndroidBridge Java calls and ADIos to IosBridge, while ADPc answers the single-name OpenAd at
 * once by calling VideoCallBack with "name#true".
 */
using System;
using System.Collections.Generic;
using Obdatec.Extend;
using UnityEngine;

namespace Obdatec
{
    public class ADManager:MonoSingleton<ADManager,ADBase>,SingletonInterface<ADManager>
    {
        ///<summary>
        /// 初始化管理器
        ///</summary>
        public  void init()
        {
            // Only sets mTag to "AD"; no other state is prepared here.
            mTag = "AD";
        }

        /// <summary>
        /// 添加回调监听
        /// </summary>
        /// <param name="adName">广告名</param>
        /// <param name="callBackFun">委托</param>
        /// <exception cref="Exception"></exception>
        private void AddCallBackFun(string adName , Action<bool> callBackFun)
        {
            // OpenAd calls this only with a non-null callback, so on the shown paths the throw is
            // not reached.
            if (callBackFun == null)
            {
                throw new Exception("AddCallBackFun callBackFun is null !");
            }
            // Two OpenAd("X", a) and OpenAd("X", b) calls before X's result arrive leave
            // callFunDt["X"] = a + b. One VideoCallBack for X then runs a and then b with the same
            // isFinish.
            if (callFunDt.ContainsKey(adName))
            {//添加委托
                callFunDt[adName] += callBackFun;
            }
            else
            {
                callFunDt.Add(adName,callBackFun);
            }
        }
        /// <summary>
        /// 打开广告
        /// </summary>
        /// <param name="adName">广告名，参考ADName类</param>
        /// <param name="callBackFun">回调</param>
        public void OpenAd(string adName , Action <bool> callBackFun = null)
        {
            Debug.Log("ADManger OpenAd : " +adName);
            // On a Windows player a given callback is queued but no ad is opened, so it fires only
            // if VideoCallBack arrives from elsewhere.
            if (Application.platform == RuntimePlatform.WindowsPlayer)
            {
                if (callBackFun != null)
                {
                    AddCallBackFun(adName, callBackFun);
                }
                return;
            }
            // Without a callback the ad still opens, but sound is not muted and Timer.isOpenAd
            // keeps its value; VideoCallBack still reopens sound and clears the flag when the
            // result arrives.
            if (callBackFun!=null)
            {
                Timer.isOpenAd = true;
                AddCallBackFun(adName, callBackFun);
                Sound.SoundMute();
            }

            // The callback is registered before this call because ADPc calls VideoCallBack
            // synchronously inside OpenAd; registering afterwards would leave that callback
            // waiting for a result that already came.
            mInterface.OpenAd(adName);
        }
        /// <summary>
        /// 打开广告并指定Banner的位置大小
        /// </summary>
        /// <param name="adName">广告名，参考ADName类</param>
        /// <param name="width">宽度，单位：实际像元素</param>
        /// <param name="height">高度，单位：实际像元素</param>
        /// <param name="x">横坐标，单位：实际像元素</param>
        /// <param name="y">纵坐标，单位：实际像元素</param>
        public void OpenAd(string adName,int width,int height,int x,int y)
        {
            // Coordinates reach the platform unscaled; ADIos passes them to an IosBridge overload
            // that opens the ad without using them.
            mInterface.OpenAd(adName, width, height, x, y);
        }

        /// <summary>
        /// Scales a rectangle given in a design resolution to real screen pixels before opening it.
        /// </summary>
        public void OpenAd(string adName, int width, int height, int x, int y, int WINSIZE_Width , int WINSIZE_Height)
        {
            // Multiplying before dividing keeps precision in integer math. Example: width 300,
            // WINSIZE_Width 1080, Screen.width 720 gives 300*720/1080 = 200; fractions truncate, a
            // zero WINSIZE value throws DivideByZeroException, and products above int.MaxValue
            // wrap.
            int mWidth = width * Screen.width / WINSIZE_Width;
            int mHeight = height * Screen.height / WINSIZE_Height;
            int mX = x * Screen.width / WINSIZE_Width;
            int mY = y * Screen.height / WINSIZE_Height;
            OpenAd(adName, mWidth, mHeight, mX, mY);
        }

        /// <summary>
        /// 关闭广告
        /// </summary>
        /// <param name="adName">广告名，参考ADName类</param>
        public void CloseAd(string adName)
        {
            Debug.Log("ADManger CloseAd : " + adName);
            // Closing does not touch callFunDt; a callback queued for this name stays until a
            // VideoCallBack with the same name arrives.
            mInterface.CloseAd(adName);
        }
        /// <summary>
        /// 判断广告是否加载成功
        /// </summary>
        /// <param name="adName">广告名，参考ADName类</param>
        /// <returns></returns>
        public bool IsAdReady(string adName)
        {
            // Only the Windows editor is short-circuited here; elsewhere the platform decides, and
            // ADBase and ADPc answer true.
            if (Application.platform == RuntimePlatform.WindowsEditor)
            {
                Debug.Log("Application.platform == RuntimePlatform.WindowsEditor");
                return true;
            }
            return mInterface.IsAdReady(adName);
        }
        /// <summary>
        /// 判断该等级是否拉插屏广告
        /// </summary>
        /// <param name="adName"></param>
        /// <param name="level"></param>
        /// <returns></returns>
        public bool IsAdBeOpenInLevel(string adName,int level)
        {
            // ADIos does not override this, so on iOS the ADBase default of true is returned.
            return mInterface.IsAdBeOpenInLevel(adName,level);
        }

        /// <summary>
        /// 接收安卓广告回调
        /// </summary>
        /// <param name="param"></param>
        public void VideoCallBack(string param)
        {
            Debug.Log("VideoCallBack " +param);
            Timer.isOpenAd = false;
            Sound.SoundOpen();

            // Expected form is "name#bool", e.g. "reward#true" gives adName "reward" and isFinish
            // true. Without a '#', paramDt[1] throws IndexOutOfRangeException, and text other than
            // true/false makes Convert.ToBoolean throw FormatException; both happen after sound
            // and the flag were already restored.
            string[] paramDt = param.Split('#');
            string adName = paramDt[0];// 广告名
            bool isFinish = Convert.ToBoolean(paramDt[1]);

            if (callFunDt.ContainsKey(adName))
            {
                // The entry is removed before all chained callbacks run, so they never fire twice
                // and an ad opened again from a callback keeps its own; an unknown name is ignored.
                Action<bool> callBackFun = callFunDt[adName];
                callFunDt[adName] = null; // 删除委托
                callFunDt.Remove(adName);
                callBackFun(isFinish);
            }
        }
        /// <summary>
        /// Maps an ad name to the combined callbacks waiting for that ad's result; an entry lives
        /// only from the first OpenAd with a callback until the matching VideoCallBack.
        /// </summary>
        private Dictionary<string, Action<bool>> callFunDt = new Dictionary<string, Action<bool>>();
    }

    /// <summary>
    /// Platform contract for ads: void operations do nothing and both checks return true, so a
    /// subclass that overrides only some members reports "ready" and "allowed" for the rest.
    /// </summary>
    public abstract class ADBase
    {
        public virtual void init()
        {

        }
        public virtual void OpenAd(string adName)
        {

        }
        public virtual void OpenAd(string adName, int width, int height, int x, int y)
        {

        }
        public virtual void CloseAd(string adName)
        {

        }
        public virtual bool IsAdReady(string adName)
        {
            return true;
        }
        public virtual bool IsAdBeOpenInLevel(string adName, int level)

        {
            return true;
        }

    }
    /// <summary>
    /// Each override passes its arguments to a Java method of the same purpose on the current
    /// activity through AndroidBridge, so the Java side must define these exact method names.
    /// </summary>
    class ADAndroid:ADBase
    {
        AndroidJavaObject curActivity;
        public override void init()
        {
        }
        public override void OpenAd(string adName)
        {
            AndroidBridge.Instance.CallFun("openAd", adName);
        }
        public override void OpenAd(string adName, int width, int height, int x, int y)
        {
            // The positioned form uses the Java name "openYsAd", not "openAd", so Java tells the
            // two apart by name rather than by argument count.
            AndroidBridge.Instance.CallFun("openYsAd",adName,width,height,x,y);
        }
        public override void CloseAd(string adName)
        {
            AndroidBridge.Instance.CallFun("closeAd",adName);
        }
        public override bool IsAdReady(string adName)
        {
            // CallFun<bool> converts the Java boolean result; the ready state is not cached and is
            // asked for on each call.
            return AndroidBridge.Instance.CallFun<bool>("isAdReady",adName);
        }

        public override bool IsAdBeOpenInLevel(string adName, int level)
        {
            return AndroidBridge.Instance.CallFun<bool>("isAdBeOpenInLevel", adName, level);
        }
    }
    /// <summary>
    /// Forwards to IosBridge; IsAdBeOpenInLevel is not overridden, so it keeps the ADBase answer of
    /// true.
    /// </summary>
    class ADIos:ADBase
    {
        public override void init()
        {
            
        }
        public override void OpenAd(string adName)
        {
            IosBridge.Instance.OpenAd(adName);
        }
        public override void OpenAd(string adName, int width, int height, int x, int y)
        {
            IosBridge.Instance.OpenAd(adName, width, height, x, y);
            
        }
        public override void CloseAd(string adName)
        {
            
            IosBridge.Instance.CloseAd(adName);
        }
        public override bool IsAdReady(string adName)
        {

            return IosBridge.Instance.IsAdReady(adName);
        }
    }
    /// <summary>
    /// Shows nothing on PC; only the single-name OpenAd is overridden, and it reports a finished ad
    /// before ADManager.OpenAd returns.
    /// </summary>
    class ADPc : ADBase
    {
        public override void OpenAd(string adName)
        {
            // The "#true" suffix makes VideoCallBack parse isFinish as true, so PC callers see the
            // ad as watched to the end.
            ADManager.Instance.VideoCallBack(adName + "#true");
        }
    }
}
