/*
 * Routes tool calls to IosBridge. Only ShockPhone reaches native code, exit, key enable and toast
 * end in empty IosBridge methods, and Privacy is not overridden, so it keeps the ToolBase no-op.
 */
namespace Obdatec{
    class ToolIos : ToolBase
    {
        public override void init()
        {
        }
        /// <summary>
        /// 震动手机，必须接入事件统计，并将震动方式参数的tj_event_shock设置为false
        /// </summary>
        public override void ShockPhone()
        {
            IosBridge.Instance.ShockPhone();
        }
        /// <summary>
        /// 退出应用
        /// </summary>
        public override void ApplicationExit()
        {
            IosBridge.Instance.ApplicationExit();
        }

        /// <summary>
        /// 允许键盘退出
        /// </summary>
        public override void SetKeyEnable()
        {
            IosBridge.Instance.SetKeyEnable();
        }

        public override void ShowToast(string str)
        {
            IosBridge.Instance.ShowToast(str);
        }
    }
}
