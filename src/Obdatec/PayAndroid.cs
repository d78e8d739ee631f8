/*
 * Implements PayBase for Android by sending payment, gift status, exit screen, more-games and fee
 * requests to Java methods on the current activity through AndroidBridge. The three OrderPay
 * overloads share the Java name "orderPay" and differ only in argument count, so Java selects its
 * method by the arguments passed. None of the payment calls returns a result; the query methods
 * return the Java value converted to int, bool or string.
 */
namespace Obdatec
{
    class PayAndroid : PayBase
    {
        public override void init()
        {
        }
        /// <summary>
        /// 支付
        /// </summary>
        /// <param name="payId"></param>
        public override void OrderPay(int payId)
        {
            // payId is placed into CallFun's object array, which AndroidJavaObject passes to Java
            // as an int.
            AndroidBridge.Instance.CallFun("orderPay", payId);
        }
        /// <summary>
        /// 支付
        /// </summary>
        /// <param name="payId"></param>
        /// <param name="userData"></param>
        public override void OrderPay(int payId, string userData)
        {
            AndroidBridge.Instance.CallFun("orderPay", payId, userData);
        }
        /// <summary>
        /// 支付
        /// </summary>
        /// <param name="payId"></param>
        /// <param name="price"></param>
        /// <param name="userData"></param>
        public override void OrderPay(int payId, int price, string userData)
        {
            // Arguments keep their order: payId, price, userData.
            AndroidBridge.Instance.CallFun("orderPay", payId, price, userData);
        }

        /// <summary>
        /// 获取礼包状态
        /// </summary>
        /// <param name="giftId"></param>
        /// <returns></returns>
        public override int GetGiftCtrlFlagUse(int giftId)
        {
            // Returns the Java int unchanged.
            return AndroidBridge.Instance.CallFun<int>("getGiftCtrlFlagUse", giftId);
        }
        /// <summary>
        /// 判断是否支持退出界面
        /// </summary>
        /// <returns></returns>
        public override bool IsSupportExit()
        {
            // Asks Java on each call; the base default of true applies only on platforms without
            // this override.
            return AndroidBridge.Instance.CallFun<bool>("isSupportExit");
        }
        /// <summary>
        /// 进入退出界面
        /// </summary>
        public override void OpenExitGame()
        {
            AndroidBridge.Instance.CallFun("openExitGame");
        }
        /// <summary>
        /// 判断退出界面是否有更多游戏按钮
        /// </summary>
        /// <returns></returns>
        public override bool IsMoreGameBtn()
        {
            return AndroidBridge.Instance.CallFun<bool>("isMoreGameBtn");
        }
        /// <summary>
        /// 进行更多游戏
        /// </summary>
        public override void OpenMoreGame()
        {
            AndroidBridge.Instance.CallFun("openMoreGame");
        }
        /// <summary>
        /// 判断是否可以发起支付
        /// </summary>
        /// <returns></returns>
        public override bool IsPayReady()
        {
            return AndroidBridge.Instance.CallFun<bool>("isPayReady");
        }
        /// <summary>
        /// Returns the Java string unchanged, where PayBase would return "".
        /// </summary>
        public override string GetDefaultFeeInfo()
        {
            return AndroidBridge.Instance.CallFun<string>("getDefaultFeeInfo");
        }
    }
}
