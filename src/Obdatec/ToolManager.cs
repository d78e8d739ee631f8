using Obdatec.Extend;

namespace Obdatec
{
    /// <summary>
    /// 工具管理器，转发到平台ToolBase
    /// </summary>
    public class ToolManager : MonoSingleton<ToolManager, ToolBase>, SingletonInterface<ToolManager>
    {
        ///<summary>
        /// 初始化管理器
        ///</summary>
        public void init()
        {
            mTag = "Tool";
        }

        /// <summary>
        /// 退出应用
        /// </summary>
        public void ApplicationExit()
        {
            mInterface.ApplicationExit();
        }

        /// <summary>
        /// 允许键盘退出
        /// </summary>
        public void SetKeyEnable()
        {
            mInterface.SetKeyEnable();
        }

        /// <summary>
        /// 隐私协议
        /// </summary>
        public void Privacy()
        {
            mInterface.Privacy();
        }
    }
}
