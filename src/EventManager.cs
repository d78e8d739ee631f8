/*
 * Keeps one shared registry that maps event names to multicast callbacks. Listeners register or
 * unregister by name, and DispatchEvent calls every callback stored under a name with the given
 * sender. An entry is dropped once its last callback is removed.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
//定义委托，从哪个对象来传递给哪个对象
public delegate void Event_CallBack(System.Object sender);

//传递数据，继承EventArgs
public class EventArg : EventArgs
{
    public string ArgName;//监听的事件名字
    public Event_CallBack CallBack;//委托对象

    //定义事件的类型
    public enum EventType
    {
        None, Video, Ready
    }
}

public class EventManager
{
    //私有化 定义SIngleton的实例
    private EventManager()
    { }

    //返回本类的唯一实例
    static EventManager eventManager = new EventManager();
    public static EventManager GetInstance
    {
        get
        {
            return eventManager;
        }
    }
    //一个实例对应许多传递类，用list存储
    List<EventArg> callbackList = new List<EventArg>();

    //添加事件 谁对什么事件感兴趣，eventName传递的标识，listener事件类型（什么回调）
    public void AddEventListener(string eventName, Event_CallBack listener)
    {
        //在list中查找事件
        EventArg arg = callbackList.Find(a=>a.ArgName== eventName);
        //为空表示没有，则继续添加事件
        if (arg == null)
        {
            arg = new EventArg();
            arg.ArgName = eventName;
            arg.CallBack = listener;
            callbackList.Add(arg);
            return;
        }
        //不为空则添加事件
        arg.CallBack -= listener;
        arg.CallBack += listener;
    }

    //移除事件
    public void RemoveEventListener(string eventName, Event_CallBack listener)
    {
        //在list中查找事件
        EventArg arg = callbackList.Find(a => a.ArgName == eventName);

        if (arg != null)
        {
            arg.CallBack -= listener;
            // An emptied delegate becomes null, so the name leaves the list and a later add starts
            // a fresh entry.
            if (arg.CallBack == null)
            {
                callbackList.Remove(arg);
            }
        }
    }

    //执行事件
    public void DispatchEvent(string eventName, System.Object sender = null)
    {
        //在list中查找对应的事件
        EventArg arg = callbackList.Find(a => a.ArgName == eventName);

        // Dispatching a name with no listeners does nothing.
        if (arg != null)
        {
            arg.CallBack(sender);
        }
    }

    //移除所有事件
    public void RemoveAllEvent()
    {
        // The loop walks backwards because each call removes the entry's whole delegate, which
        // empties the entry and takes it out of the list.
        for (int i = callbackList.Count - 1; i >= 0; --i)
        {
            RemoveEventListener(callbackList[i].ArgName, callbackList[i].CallBack);
        }
    }

}
