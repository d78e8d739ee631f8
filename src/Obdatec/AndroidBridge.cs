/*
 * Holds the Unity player's current Android activity and invokes named Java methods on it with the
 * given arguments, optionally converting the result. The activity is fetched once in
 * OnSingletonInit, which throws if it is null, so each CallFun relies on that step having
 * succeeded.
 */
using System;
using Obdatec.Extend;
using UnityEngine;


namespace Obdatec
{
    public class AndroidBridge:Singleton<AndroidBridge>
    {
        private AndroidBridge()
        {

        }
        AndroidJavaObject curActivity;
        
       

        public override void OnSingletonInit()
        {

            AndroidJavaClass unityPlayerClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            curActivity = unityPlayerClass.GetStatic<AndroidJavaObject>("currentActivity");
            if(curActivity==null)
            {
                throw new Exception("AndroidManger curActivity is null !");
            }
        }
        public void CallFun(string funName)
        {
            this.curActivity.Call(funName);
        }
        public void CallFun(string funName,params object[] args)
        {
            this.curActivity.Call(funName,args);
        }
        /// <summary>
        /// ReturnType must be a type AndroidJavaObject.Call can convert; callers use bool, int and
        /// string.
        /// </summary>
        public ReturnType CallFun<ReturnType>(string funName, params object[] args)
        {
            return this.curActivity.Call<ReturnType>(funName, args);
        }
    }
}
