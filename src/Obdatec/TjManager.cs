using System.Collections.Generic;
using Obdatec.Extend;

namespace Obdatec
{
    /// <summary>
    /// Facade for analytics events and level tracking, routed to the platform TjBase.
    /// </summary>
    public class TjManager:MonoSingleton<TjManager,TjBase>,SingletonInterface<TjManager>
    {
        ///<summary>
        /// 初始化管理器
        ///</summary>
        public void init()
        {
            // The tag must be set before mInterface is used.
            mTag = "Tj";
        }

        /// <summary>
        /// 自定义事件
        /// </summary>
        /// <param name="eventId"></param>
        public void TJCustomEvent(string eventId)
        {
            mInterface.TJCustomEvent(eventId);
        }

        /// <summary>
        /// 自定义事件
        /// </summary>
        /// <param name="eventId"></param>
        /// <param name="label"></param>
        public void TJCustomEvent(string eventId, string label)
        {
            mInterface.TJCustomEvent(eventId, label);
        }
        /// <summary>
        /// 自定义事件
        /// </summary>
        /// <param name="eventId"></param>
        /// <param name="attributes"></param>
        public void TJCustomEvent(string eventId, Dictionary<string, string> attributes)
        {
            mInterface.TJCustomEvent(eventId, attributes);
        }

        /// <summary>
        /// 任务开始
        /// </summary>
        /// <param name="level"></param>
        public void StartLevel(string level)
        {
            mInterface.StartLevel(level);
        }

        /// <summary>
        /// 任务完成
        /// </summary>
        /// <param name="level"></param>
        /// <param name="score"></param>
        public void FinishLevel(string level, string score)
        {
            mInterface.FinishLevel(level,score);
        }

        /// <summary>
        /// 任务失败
        /// </summary>
        /// <param name="level"></param>
        /// <param name="score"></param>
        public void FailLevel(string level, string score)
        {
            mInterface.FailLevel(level, score);
        }

    }

}
