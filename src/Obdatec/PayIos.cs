using Obdatec;

namespace Obdatec{
    /// <summary>
    /// Only orders reach iOS native code; gift state, exit and readiness use the PayBase defaults.
    /// </summary>
    class PayIos:PayBase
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
            IosBridge.Instance.OrderPay(payId);
        }
        /// <summary>
        /// 支付
        /// </summary>
        /// <param name="payId"></param>
        /// <param name="userData"></param>
        public override void OrderPay(int payId, string userData)
        {
            IosBridge.Instance.OrderPay2(payId, userData);
        }
        /// <summary>
        /// 支付
        /// </summary>
        /// <param name="payId"></param>
        /// <param name="price"></param>
        /// <param name="userData"></param>
        public override void OrderPay(int payId, int price, string userData)
        {
            // Maps the third overload to the separately named native OrderPay3.
            IosBridge.Instance.OrderPay3(payId, price, userData);   
        }
    }
}
