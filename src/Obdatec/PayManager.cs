using System;
using Obdatec.Extend;

namespace Obdatec
{
    /// <summary>
    /// Facade for payments; holds one pending callback at a time.
    /// </summary>
    public class PayManager : MonoSingleton<PayManager, PayBase>, SingletonInterface<PayManager>
    {
        /// <summary>
        /// Only one callback is held; a new order replaces the last, so a late result for an
        /// earlier order goes to the newer callback.
        /// </summary>
        private Action<string, int> payCallFun;
        /// <summary>
        /// 初始化管理器
        /// </summary>
        public void init()
        {
            mTag = "Pay";
        }
        /// <summary>
        /// 订单支付
        /// </summary>
        /// <param name="payId">支付Id</param>
        /// <param name="callFun">回调函数</param>
        public void OrderPay(int payId, Action<string, int> callFun)
        {
            // The callback is stored before the native call so a result that arrives at once still
            // finds it.
            payCallFun = callFun;
            mInterface.OrderPay(payId);
        }

        /// <summary>
        /// 订单支付
        /// </summary>
        /// <param name="payId">支付Id</param>
        /// <param name="userData">自定义参数</param>
        /// <param name="callFun">回调函数</param>
        public void OrderPay(int payId, string userData, Action<string, int> callFun)
        {
            payCallFun = callFun;
            mInterface.OrderPay(payId, userData);
        }

        /// <summary>
        /// 订单支付
        /// </summary>
        /// <param name="payId">支付Id</param>
        /// <param name="price">价格(元宝)</param>
        /// <param name="userData">自定义参数</param>
        /// <param name="callFun">回调函数</param>
        public void OrderPay(int payId, int price, string userData, Action<string, int> callFun)
        {
            payCallFun = callFun;
            mInterface.OrderPay(payId, price, userData);
        }

        /// <summary>
        /// 获取礼包状态
        /// </summary>
        /// <param name="giftId"></param>
        /// <returns></returns>
        public int GetGiftCtrlFlagUse(int giftId)
        {
            return mInterface.GetGiftCtrlFlagUse(giftId);
        }

        /// <summary>
        /// 判断是否支持退出界面
        /// </summary>
        /// <returns></returns>
        public bool IsSupportExit()
        {
            return mInterface.IsSupportExit();
        }
        /// <summary>
        /// 进入退出界面
        /// </summary>
        public void OpenExitGame()
        {
            mInterface.OpenExitGame();
        }

        /// <summary>
        /// 判断退出界面是否有更多游戏按钮
        /// </summary>
        /// <returns></returns>
        public bool IsMoreGameBtn()
        {
            return mInterface.IsMoreGameBtn();
        }

        /// <summary>
        /// 进行更多游戏
        /// </summary>
        public void OpenMoreGame()
        {
            mInterface.OpenMoreGame();
        }
        /// <summary>
        /// 判断是否可以发起支付
        /// </summary>
        /// <returns></returns>
        public bool IsPayReady()
        {
            return mInterface.IsPayReady();
        }
        /// <summary>
        /// 获取渠道默认的资费信息
        /// </summary>
        /// <returns></returns>
        public string GetDefaultFeeInfo()
        {
            return mInterface.GetDefaultFeeInfo();
        }
        /// <summary>
        /// 支付回调
        /// </summary>
        /// <param name="param"></param>
        public void PayCheckCallBack(string param)
        {
            // Results with no pending order are dropped.
            if (payCallFun == null)
            {
                return;
            }
            string[] paramDt = param.Split('#');
            int code = Convert.ToInt32(paramDt[0]);
            string msg = paramDt[1];
            // Cleared before the call so a repeated result does not fire the same callback twice,
            // and an order placed from the callback keeps its own.
            Action<string, int> callFun = payCallFun;
            payCallFun = null;
            callFun(msg, code);
        }
    }
}
