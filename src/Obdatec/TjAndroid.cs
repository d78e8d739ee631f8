/*
 * Sends analytics custom events and level start, finish and fail reports to Java methods on the
 * current activity through AndroidBridge. All three custom-event overloads share the Java name
 * "tJCustomEvent"; the attribute form first copies the dictionary into a java.util.HashMap, so
 * Java selects by argument count and type.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Obdatec
{
    class TjAndroid:TjBase
    {
        public override void init()
        {

        }
        public override void TJCustomEvent(string eventId)
        {
            AndroidBridge.Instance.CallFun("tJCustomEvent", eventId);
        }

        public override void TJCustomEvent(string eventId, string label)
        {
            AndroidBridge.Instance.CallFun("tJCustomEvent", eventId,label);
        }
        public override void TJCustomEvent(string eventId, Dictionary<string, string> attributes)
        {
            AndroidBridge.Instance.CallFun("tJCustomEvent", eventId, DicToMap(attributes));
        }


        private AndroidJavaObject DicToMap(Dictionary<string, string> dictionary)
        {

            // Off Android, and for a null dictionary, this returns null, so Java receives null in
            // place of the map.
            if (Application.platform != RuntimePlatform.Android)
            {
                return null;
            }
            if (dictionary == null)
            {
                return null;
            }

            var map = new AndroidJavaObject("java.util.HashMap");
            foreach (var item in dictionary)
            {
                // put returns the previous value, read here as String and discarded; each key is
                // put only once, since Dictionary keys are unique.
                map.Call<String>("put", item.Key, item.Value);
                
            }
            return map;
        }
        public override void StartLevel(string level)
        {
            AndroidBridge.Instance.CallFun("startLevel", level);
        }

        public override void FinishLevel(string level, string score)
        {
            AndroidBridge.Instance.CallFun("finishLevel", level, score);
        }

        public override void FailLevel(string level, string score)
        {
            AndroidBridge.Instance.CallFun("failLevel", level, score);
        }
    }
}
