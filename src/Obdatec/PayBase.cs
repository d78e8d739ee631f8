namespace Obdatec
{
    /// <summary>
    /// 支付抽象类
    /// </summary>
    public abstract class PayBase
    {
        /// <summary>
        /// 支付初始化
        /// </summary>
        public virtual void init()
        {

        }

        /// <summary>
        /// 支付
        /// </summary>
        /// <param name="payId"></param>
        public virtual void OrderPay(int payId)
        {

        }
        /// <summary>
        /// 支付
        /// </summary>
        /// <param name="payId"></param>
        /// <param name="userData"></param>
        public virtual void OrderPay(int payId, string userData)
        {

        }
        /// <summary>
        /// 支付
        /// </summary>
        /// <param name="payId"></param>
        /// <param name="price"></param>
        /// <param name="userData"></param>
        public virtual void OrderPay(int payId, int price, string userData)
        {
        }

        /// <summary>
        /// 获取礼包状态
        /// </summary>
        /// <param name="giftId"></param>
        /// <returns></returns>
        public virtual int GetGiftCtrlFlagUse(int giftId)
        {
            return 0;
        }

        /// <summary>
        /// 判断是否支持退出界面
        /// </summary>
        /// <returns></returns>
        public virtual bool IsSupportExit()
        {
            // True by default, so callers may open an exit screen that, like OpenExitGame here,
            // does nothing.
            return true;
        }

        /// <summary>
        /// 进入退出界面
        /// </summary>
        public virtual void OpenExitGame()
        {

        }

        /// <summary>
        /// 判断退出界面是否有更多游戏按钮
        /// </summary>
        /// <returns></returns>
        public virtual bool IsMoreGameBtn()
        {
            return true;
        }

        /// <summary>
        /// 进行更多游戏
        /// </summary>
        public virtual void OpenMoreGame()
        {

        }

        /// <summary>
        /// 判断是否可以发起支付
        /// </summary>
        /// <returns></returns>
        public virtual bool IsPayReady()
        {
            return true;
        }

        /// <summary>
        /// 获取渠道默认的资费信息
        /// </summary>
        /// <returns></returns>
        public virtual string GetDefaultFeeInfo()
        {
            return "";
        }
    }

}
