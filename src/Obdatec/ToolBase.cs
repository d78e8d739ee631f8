namespace Obdatec
{
    /// <summary>
    /// Defaults for utility calls: every action does nothing.
    /// </summary>
    public abstract class ToolBase
    {
        public virtual void init()
        {

        }

        /// <summary>
        /// 震动手机，必须接入事件统计，并将震动方式参数的tj_event_shock设置为false
        /// </summary>
        public virtual void ShockPhone()
        { }

        /// <summary>
        /// 退出应用
        /// </summary>
        public virtual void ApplicationExit()
        {   
        }

        /// <summary>
        /// 允许键盘退出
        /// </summary>
        public virtual void SetKeyEnable()
        {
        }

        /// <summary>
        /// 显示toast
        /// </summary>
        /// <param name="str"></param>
        public virtual void ShowToast(string str)
        {

        }

        /// <summary>
        /// 隐私协议
        /// </summary>
        public virtual void Privacy()
        {
        }
    }
}
