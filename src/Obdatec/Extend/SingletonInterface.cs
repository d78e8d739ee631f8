/*
 * Declares the init hook that MonoSingleton calls on its instance before CreateInterface.
 */
namespace Obdatec.Extend
{
    /// <summary>
    /// 单例管理器接口，init中设置平台标签mTag
    /// </summary>
    public interface SingletonInterface<T>
    {
        void init();
    }
}
