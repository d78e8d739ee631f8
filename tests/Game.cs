using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// A fresh engine with the level scene installed, a fresh save folder and the platform given.
static class Game
{
    public static GameManager Start(RuntimePlatform platform = RuntimePlatform.LinuxPlayer, Action prepare = null)
    {
        Fresh(platform);
        prepare?.Invoke();
        Level.Install();
        SceneManager.LoadScene(0);
        Level.Run(3);
        return GameManager.instance;
    }

    public static void Fresh(RuntimePlatform platform = RuntimePlatform.LinuxPlayer)
    {
        Host.Reset();
        Application.platform = platform;
        Application.persistentDataPath = Directory.CreateTempSubdirectory().FullName;
        PlayerMovment.isExistExitPanel = false;
    }

    public static void Hit(GameObject target, string colliderName) =>
        target.SendMessage("OnTriggerEnter", GameObject.Find(colliderName).GetComponent<Collider>());

    // The names of the calls the Java side got, in order.
    public static string[] JavaMethods() => AndroidJavaObject.calls.Select(c => c.method).ToArray();

    // The arguments of each call the Java side got under that name.
    public static object[][] Java(string method) =>
        AndroidJavaObject.calls.Where(c => c.method == method).Select(c => c.args).ToArray();
}
