/*
 * Creates one T on the first read of Instance through its parameterless constructor, private ones
 * included, and runs OnSingletonInit on it once before returning it.
 */
using System;

namespace Obdatec.Extend
{
    /// <summary>
    /// 普通单例，通过私有构造函数创建一次
    /// </summary>
    public abstract class Singleton<T> where T : Singleton<T>
    {
        private static T mInstance;

        public static T Instance
        {
            get
            {
                if (mInstance == null)
                {
                    mInstance = (T)Activator.CreateInstance(typeof(T), true);
                    mInstance.OnSingletonInit();
                }
                return mInstance;
            }
        }

        /// <summary>
        /// 单例创建后调用
        /// </summary>
        public virtual void OnSingletonInit()
        {

        }
    }
}
