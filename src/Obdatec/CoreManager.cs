/*
 * Exposes app-level platform services and a package signature check through a CoreBase held in
 * mInterface. The services are gift code redemption, the activity, rank, agreement and feedback
 * pages, setting the game name, and channel, project, app and device identifiers. CoreManager only
 * forwards each call. CoreBase supplies no-ops and empty strings, CoreAndroid maps each member to
 * a Java method through AndroidBridge, CoreIos forwards to IosBridge, and CorePc keeps the
 * defaults. CheckSignature runs as a coroutine on the manager: it reads st.txt from
 * StreamingAssets, asks the platform for its signature, and quits when a non-empty signature is
 * absent from that file.
 */
using Obdatec.Extend;
using UnityEngine;
using System;
using UnityEngine.Networking;
using System.Collections;

namespace Obdatec
{
    public class CoreManager : MonoSingleton<CoreManager, CoreBase>, SingletonInterface<CoreManager>
    {
        ///<summary>
        /// 初始化管理器
        ///</summary>
        public void init()
        {
            // Only sets mTag to "Core"; nothing else is prepared here.
            mTag = "Core";
        }
        

        /// <summary>
        /// 礼包码领取
        /// </summary>
        /// <param name="dhm"></param>
        public void UseCDKey(string dhm)
        {
            // The code is passed on unchanged and nothing is returned, so any redemption result
            // has to reach the game by another route.
            mInterface.UseCDKey(dhm);
        }

        /// <summary>
        /// 打开活动页
        /// </summary>
        public void OpenActivityPage()
        {
            mInterface.OpenActivityPage();
        }

        /// <summary>
        /// 打开活动公告
        /// </summary>
        public void OpenActivityNotice()
        {
            mInterface.OpenActivityNotice();
        }

        /// <summary>
        /// 打开排行榜
        /// </summary>
        public void OpenRank()
        {
            mInterface.OpenRank();
        }
        /// <summary>
        /// 打开用户协议
        /// </summary>
        public void OpenUserAgreement()
        {
            mInterface.OpenUserAgreement();
        }

        /// <summary>
        /// 打开意见反馈
        /// </summary>
        public void OpenFeedback()
        {
            mInterface.OpenFeedback();
        }

        /// <summary>
        /// 设置游戏名
        /// </summary>
        /// <param name="gameName"></param>
        public void SetGameName(string gameName)
        {
            mInterface.SetGameName(gameName);
        }

        /// <summary>
        /// 获取包渠道
        /// </summary>
        /// <returns></returns>
        public string GetChannel()
        {
            // Returns whatever the platform gives; CoreBase and CorePc give "", so callers that
            // parse the value must cope with an empty string.
            return mInterface.GetChannel();
        }

        /// <summary>
        /// 获取项目Id
        /// </summary>
        /// <returns></returns>
        public string GetPrjid()
        {
            return mInterface.GetPrjid();
        }

        /// <summary>
        /// 获取应用id
        /// </summary>
        /// <returns></returns>
        public string GetAppid()
        {
            return mInterface.GetAppid();
        }

        /// <summary>
        /// 获取lsn
        /// </summary>
        /// <returns></returns>
        public string GetLsn()
        {
            return mInterface.GetLsn();
        }


        /// <summary>
        /// 获取设备Id
        /// </summary>
        /// <returns></returns>
        public string GetUuid()
        {
            // On Android this is the Java "getUuid" result, on iOS the native GetUuid result, and
            // "" on PC.
            return mInterface.GetUuid();
        }

        /// <summary>
        /// 获取sim卡
        /// </summary>
        /// <returns></returns>
        public string GetImsi()
        {
            return mInterface.GetImsi();
        }
        /// <summary>
        /// 获取安卓id
        /// </summary>
        /// <returns></returns>
        public string GetImei()
        {
            // Forwards to the platform's GetImei: Java "getImei" on Android, native GetImei on
            // iOS, "" elsewhere.
            return mInterface.GetImei();
        }

        /// <summary>
        /// 检测签名
        /// </summary>
        public void CheckSignature()
        {
            // StartCoroutine is required because CheckSignature yields on a web request; calling
            // it bare would only create the enumerator and run none of it. This method returns at
            // once, and the check ends in a later frame.
            StartCoroutine(mInterface.CheckSignature());
        }
    }

    /// <summary>
    /// Platform contract for app services: void members do nothing and every getter returns "".
    /// CheckSignature is implemented here once, with only GetSignature varying by platform.
    /// </summary>
    public abstract class CoreBase
    {
        
        #region 应用管理
        /// <summary>
        /// Empty default; the subclasses shown also leave it empty.
        /// </summary>
        public virtual void init()
        {

        }
        /// <summary>
        /// 礼包码领取
        /// </summary>
        /// <param name="dhm"></param>
        public virtual void UseCDKey(string dhm)
        {

        }

        /// <summary>
        /// 打开活动页
        /// </summary>
        public virtual void OpenActivityPage()
        {

        }

        /// <summary>
        /// 打开活动公告
        /// </summary>
        public virtual void OpenActivityNotice()
        {

        }

        /// <summary>
        /// 打开排行榜
        /// </summary>
        public virtual void OpenRank()
        {

        }
        /// <summary>
        /// 打开用户协议
        /// </summary>
        public virtual void OpenUserAgreement()
        {

        }

        /// <summary>
        /// 打开意见反馈
        /// </summary>
        public virtual void OpenFeedback()
        {

        }

        /// <summary>
        /// 设置游戏名
        /// </summary>
        /// <param name="gameName"></param>
        public virtual void SetGameName(string gameName)
        {

        }

        /// <summary>
        /// 获取包渠道
        /// </summary>
        /// <returns></returns>
        public virtual string GetChannel()
        {
            // An empty string is also what an unsupported platform returns, so "" cannot be told
            // apart from a platform that truly has no channel.
            return "";
        }

        /// <summary>
        /// 获取项目Id
        /// </summary>
        /// <returns></returns>
        public virtual string GetPrjid()
        {
            return "";
        }

        /// <summary>
        /// 获取应用id
        /// </summary>
        /// <returns></returns>
        public virtual string GetAppid()
        {
            return "";
        }

        /// <summary>
        /// 获取lsn
        /// </summary>
        /// <returns></returns>
        public virtual string GetLsn()
        {
            return "";
        }


        /// <summary>
        /// 获取设备Id
        /// </summary>
        /// <returns></returns>
        public virtual string GetUuid()
        {
            return "";
        }

        /// <summary>
        /// 获取sim卡
        /// </summary>
        /// <returns></returns>
        public virtual string GetImsi()
        {
            return "";
        }
        /// <summary>
        /// 获取安卓id
        /// </summary>
        /// <returns></returns>
        public virtual string GetImei()
        {
            return "";
        }
        #endregion


        #region 校验管理

        /// <summary>
        /// 获取签名信息
        /// </summary>
        /// <returns></returns>
        public virtual string GetSignature()
        {
            // The empty default makes CheckSignature stop before comparing; CoreIos and CorePc do
            // not override this, so only Android can end in a quit.
            return "";
        }

        /// <summary>
        /// Reads the expected signatures shipped in StreamingAssets and quits the app when the
        /// platform's signature is not among them.
        /// </summary>
        public virtual IEnumerator CheckSignature()
        {
            // StreamingAssets is read with UnityWebRequest because on Android the folder sits
            // inside the package and plain file reads do not reach it.
            string signature_path = Application.streamingAssetsPath + "/st.txt";
            UnityWebRequest request = UnityWebRequest.Get(signature_path);
            // Suspends until the request completes; the steps below run in a later frame.
            yield return request.SendWebRequest();

            // The signature is read only after the download, and an empty one ends the coroutine
            // without looking at the response.
            string mSignature = GetSignature();
            Debug.Log("CheckSignature : "+mSignature);
            if (mSignature.Length <=0)
            {
                yield break;
            }

            // This is a substring test, so a file listing several signatures, one per line, passes
            // for any of them. Application.Quit is ignored when running in the Editor.
            if (!request.downloadHandler.text.Contains(mSignature))
            {
                Application.Quit();
            }
        }
        #endregion



    }
    /// <summary>
    /// Each member calls a Java method on the current activity through AndroidBridge; the Java
    /// names are the C# names with a lowercase first letter.
    /// </summary>
    class CoreAndroid:CoreBase
    {

        #region 应用管理
        public override void init()
        {

        }
        /// <summary>
        /// 礼包码领取
        /// </summary>
        /// <param name="dhm"></param>
        public override void UseCDKey(string dhm)
        {
            // The gift code is the only argument; Java receives it as a string.
            AndroidBridge.Instance.CallFun("useCDKey", dhm);
        }

        /// <summary>
        /// 打开活动页
        /// </summary>
        public override void OpenActivityPage()
        {
            // Takes no arguments and uses the argument-free CallFun overload.
            AndroidBridge.Instance.CallFun("openActivityPage");
        }

        /// <summary>
        /// 打开活动公告
        /// </summary>
        public override void OpenActivityNotice()
        {
            AndroidBridge.Instance.CallFun("openActivityNotice");
        }

        /// <summary>
        /// 打开排行榜
        /// </summary>
        public override void OpenRank()
        {
            AndroidBridge.Instance.CallFun("openRank");
        }
        /// <summary>
        /// 打开用户协议
        /// </summary>
        public override void OpenUserAgreement()
        {
            AndroidBridge.Instance.CallFun("openUserAgreement");
        }

        /// <summary>
        /// 打开意见反馈
        /// </summary>
        public override void OpenFeedback()
        {
            AndroidBridge.Instance.CallFun("openFeedback");
        }

        /// <summary>
        /// 设置游戏名
        /// </summary>
        /// <param name="gameName"></param>
        public override void SetGameName(string gameName)
        {
            AndroidBridge.Instance.CallFun("setGameName",gameName);
        }

        /// <summary>
        /// 获取包渠道
        /// </summary>
        /// <returns></returns>
        public override string GetChannel()
        {
            // CallFun<string> returns the Java String result unchanged, which may differ from the
            // "" the base returns.
            return AndroidBridge.Instance.CallFun<string>("getChannel");
        }

        /// <summary>
        /// 获取项目Id
        /// </summary>
        /// <returns></returns>
        public override string GetPrjid()
        {

            return AndroidBridge.Instance.CallFun<string>("getPrjid");
        }

        /// <summary>
        /// 获取应用id
        /// </summary>
        /// <returns></returns>
        public override string GetAppid()
        {
            return AndroidBridge.Instance.CallFun<string>("getAppid");
        }

        /// <summary>
        /// 获取lsn
        /// </summary>
        /// <returns></returns>
        public override string GetLsn()
        {
            return AndroidBridge.Instance.CallFun<string>("getLsn");
        }


        /// <summary>
        /// 获取设备Id
        /// </summary>
        /// <returns></returns>
        public override string GetUuid()
        {
            return AndroidBridge.Instance.CallFun<string>("getUuid");
        }

        /// <summary>
        /// 获取sim卡
        /// </summary>
        /// <returns></returns>
        public override string GetImsi()
        {
            return AndroidBridge.Instance.CallFun<string>("getImsi");
        }
        /// <summary>
        /// 获取安卓id
        /// </summary>
        /// <returns></returns>
        public override string GetImei()
        {
            return AndroidBridge.Instance.CallFun<string>("getImei");
        }
        #endregion

        #region 校验管理

        /// <summary>
        /// 获取签名信息
        /// </summary>
        /// <returns></returns>
        public override string GetSignature()
        {
            // The only GetSignature override shown, which makes Android the one platform where
            // CheckSignature compares anything.
            return AndroidBridge.Instance.CallFun<string>("getSignature");
        }
        #endregion
    }
    /// <summary>
    /// Forwards each member to the matching IosBridge method. GetSignature is not overridden, so
    /// CheckSignature ends early on iOS.
    /// </summary>
    class CoreIos:CoreBase
    {
        #region 应用管理
        public override void init()
        {

        }
        /// <summary>
        /// 礼包码领取
        /// </summary>
        /// <param name="dhm"></param>
        public override void UseCDKey(string dhm)
        {
            IosBridge.Instance.UseCDKey(dhm);
        }

        /// <summary>
        /// 打开活动页
        /// </summary>
        public override void OpenActivityPage()
        {
            IosBridge.Instance.OpenActivityPage();
        }

        /// <summary>
        /// 打开活动公告
        /// </summary>
        public override void OpenActivityNotice()
        {
            IosBridge.Instance.OpenActivityNotice();
        }

        /// <summary>
        /// 打开排行榜
        /// </summary>
        public override void OpenRank()
        {
            IosBridge.Instance.OpenRank();
        }

        /// <summary>
        /// 打开用户协议
        /// </summary>
        public override void OpenUserAgreement()
        {
            IosBridge.Instance.OpenUserAgreement();
        }
        /// <summary>
        /// 打开意见反馈
        /// </summary>
        public override void OpenFeedback()
        {
            IosBridge.Instance.OpenFeedback();
        }

        /// <summary>
        /// 设置游戏名
        /// </summary>
        /// <param name="gameName"></param>
        public override void SetGameName(string gameName)
        {
            IosBridge.Instance.SetGameName(gameName);
        }

        /// <summary>
        /// 获取包渠道
        /// </summary>
        /// <returns></returns>
        public override string GetChannel()
        {
            return IosBridge.Instance.GetChannel();
        }

        /// <summary>
        /// 获取项目Id
        /// </summary>
        /// <returns></returns>
        public override string GetPrjid()
        {
            return IosBridge.Instance.GetPrjid();
        }

        /// <summary>
        /// 获取应用id
        /// </summary>
        /// <returns></returns>
        public override string GetAppid()
        {
            return IosBridge.Instance.GetAppid();
        }

        /// <summary>
        /// 获取lsn
        /// </summary>
        /// <returns></returns>
        public override string GetLsn()
        {
            return IosBridge.Instance.GetLsn();
        }


        /// <summary>
        /// 获取设备Id
        /// </summary>
        /// <returns></returns>
        public override string GetUuid()
        {
            return IosBridge.Instance.GetUuid();
        }

        /// <summary>
        /// 获取sim卡
        /// </summary>
        /// <returns></returns>
        public override string GetImsi()
        {
            return IosBridge.Instance.GetImsi();
        }
        /// <summary>
        /// 获取安卓id
        /// </summary>
        /// <returns></returns>
        public override string GetImei()
        {
            return IosBridge.Instance.GetImei();
        }
        #endregion

    }
    /// <summary>
    /// Keeps every CoreBase default: pages do nothing and getters return "".
    /// </summary>
    class CorePc:CoreBase
    {
        public override void init()
        {

        }
    }
}
