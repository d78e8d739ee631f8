using System.Collections.Generic;

namespace Obdatec
{
    /// <summary>
    /// 统计抽象类
    /// </summary>
    public  abstract class TjBase
    {
        /// <summary>
        /// 统计初始化
        /// </summary>
        public virtual void init()
        {

        }
        /// <summary>
        /// 自定义事件
        /// </summary>
        /// <param name="eventId"></param>
        public virtual void TJCustomEvent(string eventId)
        {
        }

        /// <summary>
        /// 自定义事件
        /// </summary>
        /// <param name="eventId"></param>
        /// <param name="label"></param>
        public virtual void TJCustomEvent(string eventId, string label)
        {
        }
        /// <summary>
        /// 自定义事件
        /// </summary>
        /// <param name="eventId"></param>
        /// <param name="attributes"></param>
        public virtual void TJCustomEvent(string eventId, Dictionary<string, string> attributes)
        {
        }

        /// <summary>
        /// 任务开始
        /// </summary>
        /// <param name="level"></param>
        public virtual void StartLevel(string level)
        {

        }

        /// <summary>
        /// 任务完成
        /// </summary>
        /// <param name="level"></param>
        /// <param name="score"></param>
        public virtual void FinishLevel(string level, string score)
        {

        }

        /// <summary>
        /// 任务失败
        /// </summary>
        /// <param name="level"></param>
        /// <param name="score"></param>
        public virtual void FailLevel(string level, string score)
        {

        }
    }
}
