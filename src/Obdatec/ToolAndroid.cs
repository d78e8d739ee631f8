/*
 * Forwards vibration, exit, key enable, toast and privacy requests to Java methods via
 * AndroidBridge; "Privacy" keeps its capital first letter, unlike the other Java names.
 */
namespace Obdatec
{
    class ToolAndroid : ToolBase
    {
        public override void init()
        {
        }

        public override void ShockPhone()
        {
            AndroidBridge.Instance.CallFun("shockPhone");
        }

        public override void ApplicationExit()
        {
            AndroidBridge.Instance.CallFun("applicationExit");
        }

        public override void SetKeyEnable()
        {
            AndroidBridge.Instance.CallFun("setKeyEnable");
        }
        public override void ShowToast(string str)
        {
            AndroidBridge.Instance.CallFun("showToast", str);
        }

        public override void Privacy()
        {
            AndroidBridge.Instance.CallFun("Privacy");
        }
    }
}
