/*
 * Binds C# calls to native functions linked into the iOS player and exposes them as instance
 * methods used by ADIos, CoreIos, PayIos, TjIos and ToolIos. IOSADInterface holds the extern
 * declarations. Each public method forwards to one of them, and the attribute dictionary is the
 * only value converted, to JSON. The positioned OpenAd drops its size and position. The level,
 * exit, key enable, icon, game list and toast methods do nothing and return "" or 0.
 * OnSingletonInit is empty, so no setup order is needed.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Newtonsoft.Json;
using Obdatec.Extend;
using UnityEngine;


namespace Obdatec
{
    partial class IosBridge:Singleton<IosBridge>
    {
        /// <summary>
        /// The private constructor keeps other code from creating instances with new.
        /// </summary>
        private IosBridge()
        {

        }
        /// <summary>
        /// "__Internal" makes the runtime resolve these functions in the app's own binary, so they
        /// exist only in an iOS build and calls on other platforms fail at the call.
        /// </summary>
        class IOSADInterface
        {
            [DllImport("__Internal")]
            public static extern void OpenAd(string adName);
            [DllImport("__Internal")]
            public static extern void CloseAd(string adName);
            /// <summary>
            /// By default a bool return is marshaled as a 4-byte value, so the native function must
            /// return a 4-byte integer truth value.
            /// </summary>
            [DllImport("__Internal")]
            public static extern bool IsAdReady(string adName);
            [DllImport("__Internal")]
            public static extern void ShockPhone();
            [DllImport("__Internal")]
            public static extern void TJCustomEvent(string eventId);
            [DllImport("__Internal")]
            public static extern void TJCustomEvent2(string eventId, string label);
            /// <summary>
            /// TJCustomEvent3 takes the attributes as one JSON object string.
            /// </summary>
            [DllImport("__Internal")]
            public static extern void TJCustomEvent3(string eventId, string jsonMap);

            /// <summary>
            /// C externs cannot be overloaded, so the three payment forms get distinct names
            /// OrderPay, OrderPay2 and OrderPay3; PayIos maps its C# overloads onto them.
            /// </summary>
            [DllImport("__Internal")]
            public static extern void OrderPay(int payId);
            [DllImport("__Internal")]
            public static extern void OrderPay2(int payId, string userData);
            [DllImport("__Internal")]
            public static extern void OrderPay3(int payId, int price, string userData);

            [DllImport("__Internal")]
            public static extern void UseCDKey(string dhm);
            [DllImport("__Internal")]
            public static extern int GetGiftCtrlFlagUse(int giftId);
            [DllImport("__Internal")]
            public static extern void OpenActivityPage();
            [DllImport("__Internal")]
            public static extern void OpenActivityNotice();
            [DllImport("__Internal")]
            public static extern void OpenRank();
            [DllImport("__Internal")]
            public static extern void OpenUserAgreement();
            [DllImport("__Internal")]
            public static extern void OpenFeedback();
            [DllImport("__Internal")]
            public static extern void SetGameName(string name);
            /// <summary>
            /// For a string return, the marshaler copies the native text and frees the returned
            /// buffer, so the native side must hand back a heap-allocated copy.
            /// </summary>
            [DllImport("__Internal")]
            public static extern string GetChannel();
            [DllImport("__Internal")]
            public static extern string
            GetPrjid();
            [DllImport("__Internal")]
            public static extern string
            GetAppid();
            [DllImport("__Internal")]
            public static extern string GetLsn();
            [DllImport("__Internal")]
            public static extern string
            GetUuid();
            [DllImport("__Internal")]
            public static extern string
            GetImsi();
            [DllImport("__Internal")]
            public static extern string
            GetImei();
        }

        public override void OnSingletonInit()
        {

        }
        /// <summary>
        /// 打开广告
        /// </summary>
        public void OpenAd(string adName)
        {
            // Passes the name straight to native code; the result arrives later through
            // ADManager.VideoCallBack, not as a return value here.
            IOSADInterface.OpenAd(adName);
        }

        /// <summary>
        /// 打开广告并指定位置大小；原生接口没有带位置大小的入口，按原生布局打开
        /// </summary>
        public void OpenAd(string adName, int width, int height, int x, int y)
        {
            // Because size and position are dropped, ADManager's scaled OpenAd has no effect on
            // placement on iOS.
            IOSADInterface.OpenAd(adName);
        }

        /// <summary>
        /// 关闭广告
        /// </summary>
        public void CloseAd(string adName)
        {
            IOSADInterface.CloseAd(adName);
        }
        public bool IsAdReady(string adName)
        {
            return IOSADInterface.IsAdReady(adName);
        }
        /// <summary>
        /// 自定义事件
        /// </summary>
        /// <param name="eventId"></param>
        public void TJCustomEvent(string eventId)
        {
            IOSADInterface.TJCustomEvent(eventId);
        }

        /// <summary>
        /// 自定义事件
        /// </summary>
        /// <param name="eventId"></param>
        /// <param name="label"></param>
        public void TJCustomEvent(string eventId, string label)
        {
            IOSADInterface.TJCustomEvent2(eventId, label);
        }

        /// <summary>
        /// 自定义事件
        /// </summary>
        /// <param name="eventId"></param>
        /// <param name="attributes"></param>
        public void TJCustomEvent(string eventId, Dictionary<string, string> attributes)
        {
            // A Dictionary<string,string> becomes a flat JSON object, e.g.
            // {"stage":"3","mode":"hard"}; a null dictionary becomes the text "null".
            IOSADInterface.TJCustomEvent3(eventId, JsonConvert.SerializeObject(attributes));
        }


        /// <summary>
        /// 订单支付
        /// </summary>
        /// <param name="payId">支付id</param>
        public void OrderPay(int payId)
        {
            // Forwards the id only; no result is returned.
            IOSADInterface.OrderPay(payId);
        }
        /// <summary>
        /// 订单支付
        /// </summary>
        /// <param name="payId">支付id</param>
        /// <param name="userData"></param>
        public void OrderPay2(int payId, string userData)
        {
            IOSADInterface.OrderPay2(payId, userData);
        }
        /// <summary>
        /// 订单支付
        /// </summary>
        /// <param name="payId">支付Id</param>
        /// <param name="price"></param>
        /// <param name="userData"></param>
        public void OrderPay3(int payId, int price, string userData)
        {
            IOSADInterface.OrderPay3(payId, price, userData);
        }


        /// <summary>
        /// 礼包码领取
        /// </summary>
        /// <param name="dhm"></param>
        public void UseCDKey(string dhm)
        {
            IOSADInterface.UseCDKey(dhm);
        }

        /// <summary>
        /// 礼包当前状态
        /// </summary>
        /// <param name="giftId"></param>
        /// <returns></returns>
        public int GetGiftCtrlFlagUse(int giftId)
        {
            // Returns the native integer unchanged.
            return IOSADInterface.GetGiftCtrlFlagUse(giftId);
        }

        /// <summary>
        /// 打开活动页
        /// </summary>
        public void OpenActivityPage()
        {
            IOSADInterface.OpenActivityPage();
        }

        /// <summary>
        /// 打开活动公告
        /// </summary>
        public void OpenActivityNotice()
        {
            IOSADInterface.OpenActivityNotice();
        }

        /// <summary>
        /// 打开排行榜
        /// </summary>
        public void OpenRank()
        {
            IOSADInterface.OpenRank();
        }

        /// <summary>
        /// 打开用户协议
        /// </summary>
        public void OpenUserAgreement()
        {
            IOSADInterface.OpenUserAgreement();
        }
        /// <summary>
        /// 打开意见反馈
        /// </summary>
        public void OpenFeedback()
        {
            IOSADInterface.OpenFeedback();
        }

        /// <summary>
        /// 设置游戏名
        /// </summary>
        /// <param name="name"></param>
        public void SetGameName(string name)
        {
            IOSADInterface.SetGameName(name);
        }

        /// <summary>
        /// 获取包渠道
        /// </summary>
        /// <returns></returns>
        public string GetChannel()
        {
            return IOSADInterface.GetChannel();
        }

        /// <summary>
        /// 获取项目Id
        /// </summary>
        /// <returns></returns>
        public string GetPrjid()
        {
            return IOSADInterface.GetPrjid();
        }

        /// <summary>
        /// 获取应用id
        /// </summary>
        /// <returns></returns>
        public string GetAppid()
        {
            return IOSADInterface.GetAppid();
        }

        /// <summary>
        /// 获取lsn
        /// </summary>
        /// <returns></returns>
        public string GetLsn()
        {
            return IOSADInterface.GetLsn();
        }


        /// <summary>
        /// 获取设备Id
        /// </summary>
        /// <returns></returns>
        public string GetUuid()
        {
            return IOSADInterface.GetUuid();
        }

        /// <summary>
        /// 获取sim卡
        /// </summary>
        /// <returns></returns>
        public string GetImsi()
        {
            return IOSADInterface.GetImsi();
        }
        /// <summary>
        /// 获取安卓id
        /// </summary>
        /// <returns></returns>
        public string GetImei()
        {
            return IOSADInterface.GetImei();
        }

        /// <summary>
        /// Empty, so level starts sent through TjIos have no effect.
        /// </summary>
        public void StartLevel(string level)
        {
        }

        /// <summary>
        /// Empty, so level finishes sent through TjIos have no effect.
        /// </summary>
        public void FinishLevel(string level, string score)
        {
        }

        /// <summary>
        /// Empty, so level failures sent through TjIos have no effect.
        /// </summary>
        public void FailLevel(string level, string score)
        {
        }

        /// <summary>
        /// 震动手机，必须接入事件统计，并将震动方式参数的tj_event_shock设置为false
        /// </summary>
        public void ShockPhone()
        {
            // Reached from ToolIos.ShockPhone and the only tool call here that reaches native
            // code.
            IOSADInterface.ShockPhone();
        }

        /// <summary>
        /// 退出应用
        /// </summary>
        public void ApplicationExit()
        {
            
        }

        /// <summary>
        /// 允许键盘退出
        /// </summary>
        public void SetKeyEnable()
        {
            
        }

        /// <summary>
        /// 点击图标
        /// </summary>
        /// <param name="id">图标类型</param>
        public void OnIconClicked(int id)
        {
            
        }


        /// <summary>
        /// 获取图标Url
        /// </summary>
        /// <param name="id">图标类型</param>
        /// <returns></returns>
        public string GetIconURL(int id)
        {
            // Returns "" for every id.
            return "";
        }

        /// <summary>
        /// 获取游戏列表
        /// </summary>
        /// <returns></returns>
        public string GetGameList()
        {
            // Returns "" on every call.
            return "";
        }

        /// <summary>
        /// 申请图标数量
        /// </summary>
        /// <returns></returns>
        public int GetIconCount()
        {
            // Returns 0, so callers see no icons.
            return 0;
        }

        /// <summary>
        /// 显示toast
        /// </summary>
        /// <param name="str"></param>
        public void ShowToast(string str)
        {
            
        }
    }
}
