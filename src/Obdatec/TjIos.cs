/*
 * Routes analytics calls to IosBridge. Attribute dictionaries become JSON there, while level
 * start, finish and fail end in IosBridge methods that do nothing.
 */
using System.Collections.Generic;

namespace Obdatec{
    class TjIos:TjBase
    {
        public override void init()
        {

        }

        public override void TJCustomEvent(string eventId)
        {
            IosBridge.Instance.TJCustomEvent(eventId);
        }

        public override void TJCustomEvent(string eventId, string label)
        {
            IosBridge.Instance.TJCustomEvent(eventId, label);
        }

        public override void TJCustomEvent(string eventId, Dictionary<string, string> attributes)
        {
            // The dictionary is passed as is; serialization to a JSON string happens in IosBridge.
            IosBridge.Instance.TJCustomEvent(eventId, attributes);
        }

        public override void StartLevel(string level)
        {
            IosBridge.Instance.StartLevel(level);
        }

        public override void FinishLevel(string level, string score)
        {
            IosBridge.Instance.FinishLevel(level, score);
        }

        public override void FailLevel(string level, string score)
        {
            IosBridge.Instance.FailLevel(level, score);
        }
    }
}
