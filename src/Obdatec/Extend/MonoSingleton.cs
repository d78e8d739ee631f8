/*
 * Lazily makes one T as a component on a new GameObject that is kept across scene loads. It then
 * lets T's init set mTag and builds a platform object of type TBase by reflection. init must run
 * before CreateInterface because the type name is built from mTag, and Instance keeps that order.
 */
using System;
using UnityEngine;

namespace Obdatec.Extend
{
    /// <summary>
    /// 常驻管理器单例，按平台创建 Obdatec.标签+平台 的接口实现
    /// </summary>
    public class MonoSingleton<T, TBase> : MonoBehaviour where T : MonoSingleton<T, TBase>, SingletonInterface<T>
    {
        private static T mInstance;

        /// <summary>
        /// 平台标签，init中设置
        /// </summary>
        protected string mTag;

        /// <summary>
        /// 平台接口实现
        /// </summary>
        protected TBase mInterface;

        /// <summary>
        /// 首次使用或物体被销毁后创建，切换场景不销毁
        /// </summary>
        public static T Instance
        {
            get
            {
                if (mInstance == null)
                {
                    GameObject gameObject = new GameObject(typeof(T).Name);
                    DontDestroyOnLoad(gameObject);
                    mInstance = gameObject.AddComponent<T>();
                    mInstance.init();
                    mInstance.CreateInterface();
                }
                return mInstance;
            }
        }

        /// <summary>
        /// 创建平台接口实现并初始化
        /// </summary>
        private void CreateInterface()
        {
            string platform = "Pc";
            if (Application.platform == RuntimePlatform.Android)
            {
                platform = "Android";
            }
            else if (Application.platform == RuntimePlatform.IPhonePlayer)
            {
                platform = "Ios";
            }
            // With mTag "Foo", Android looks for Obdatec.FooAndroid, iPhone for Obdatec.FooIos and
            // any other platform for Obdatec.FooPc, all in AssemblyCreate's assembly. If no such
            // type exists, CreateInstance gets null and throws.
            Type type = typeof(AssemblyCreate).Assembly.GetType("Obdatec." + mTag + platform);
            mInterface = (TBase)Activator.CreateInstance(type);
            typeof(TBase).GetMethod("init").Invoke(mInterface, null);
        }
    }
}
