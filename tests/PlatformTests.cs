/*
 * Tests how each manager singleton routes its calls by platform. On Android, a call becomes a
 * recorded Java call. On other platforms it answers locally, either with a default value or by
 * firing its callback at once. Game.Fresh resets state for one platform, and the tests then read
 * recorded calls through Game.Java and Game.JavaMethods. AndroidJavaObject.Answer sets what a Java
 * method returns. Level.Run advances frames so that scene loads, destruction and delayed checks
 * take effect before anything is asserted.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Obdatec;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class PlatformTests
{
    [Fact]
    public void J23_ManagersRouteByPlatformAndOutliveScenes()
    {
        // The five managers each send exactly one Java call, in call order, and they share one
        // recorded list.
        Assert.Equal(new[] { "closeAd", "useCDKey", "isPayReady", "startLevel", "Privacy" }, AndroidCalls(CallEachManager));

        ADManager ads = ADManager.Instance;
        // Two build scenes are enough to load index 1. The frame run lets that load complete
        // before the singleton is compared.
        Host.SetBuildList(new[] { "a", "b" }, i => { });
        SceneManager.LoadScene(1);
        Level.Run(1);
        Assert.Same(ads, ADManager.Instance);
        // Unity objects convert to false once destroyed, so this confirms the instance survived
        // the scene change and was not merely still referenced.
        Assert.True(ads);
        UnityEngine.Object.Destroy(ads.gameObject);
        // Destruction lands only after a frame, so Instance is read after Level.Run. At that point
        // it must be a new object.
        Level.Run(1);
        Assert.NotSame(ads, ADManager.Instance);
    }

    // The Java calls that the given calls make on Android, after none on Pc.
    static string[] AndroidCalls(Action calls)
    {
        Game.Fresh();
        calls();
        Assert.Empty(Game.JavaMethods());
        Game.Fresh(RuntimePlatform.Android);
        calls();
        return Game.JavaMethods();
    }

    static void CallEachManager()
    {
        ADManager.Instance.CloseAd("banner");
        CoreManager.Instance.UseCDKey("key");
        PayManager.Instance.IsPayReady();
        TjManager.Instance.StartLevel("Level1");
        ToolManager.Instance.Privacy();
    }

    [Fact]
    public void J24_PcAdFiresItsCallbackOnce()
    {
        Game.Fresh();
        List<bool> results = new List<bool>();
        // Off Android there is no ad, so the callback fires immediately with true, and audio is
        // never muted.
        ADManager.Instance.OpenAd("level_win", results.Add);
        Assert.Equal(new[] { true }, results);
        Assert.Equal(1, AudioListener.volume);
        // A later result finds no pending callback, so the list still holds a single entry.
        ADManager.Instance.VideoCallBack("level_win#true");
        Assert.Single(results);

        // Passes if opening an ad with no callback on another desktop platform does not throw.
        Application.platform = RuntimePlatform.WindowsPlayer;
        ADManager.Instance.OpenAd("banner");
    }

    [Fact]
    public void J24_AndroidAdsChainCallbacksMuteAndReachTheActivity()
    {
        Game.Fresh(RuntimePlatform.Android);
        ADManager ads = ADManager.Instance;
        List<bool> results = new List<bool>();
        // Two pending video requests both wait for one result. Audio drops to 0 while they wait.
        ads.OpenAd("video", results.Add);
        ads.OpenAd("video", results.Add);
        Assert.Equal(0, AudioListener.volume);
        ads.VideoCallBack("video#true");
        Assert.Equal(new[] { true, true }, results);
        Assert.Equal(1, AudioListener.volume);

        AudioListener.volume = 0.5f;
        // Banners leave the volume untouched, here a custom 0.5.
        ads.OpenAd("banner");
        Assert.Equal(0.5f, AudioListener.volume);
        // A result without '#' throws while being parsed, yet the volume is already back at 1. The
        // restore therefore happens before the result is split.
        Assert.Throws<IndexOutOfRangeException>(() => ads.VideoCallBack("video"));
        Assert.Equal(1, AudioListener.volume);

        ads.OpenAd("ys", 360, 100, 0, 0, 720, 1280);
        ads.CloseAd("ys");
        AndroidJavaObject.Answer("isAdReady", true);
        Assert.True(ads.IsAdReady("ys"));
        Assert.False(ads.IsAdBeOpenInLevel("ys", 3));
        // Three openAd calls come from the two videos and the banner, while the positioned ad goes
        // to openYsAd.
        Assert.Equal(new[] { "openAd", "openAd", "openAd", "openYsAd", "closeAd", "isAdReady", "isAdBeOpenInLevel" }, Game.JavaMethods());
        // Position 360,100 arrives as 540,150, since each coordinate is multiplied by 1.5, and the
        // two zeros stay 0.
        Assert.Equal(new object[] { "ys", 540, 150, 0, 0 }, Game.Java("openYsAd")[0]);
        Assert.Equal(new object[] { "ys", 3 }, Game.Java("isAdBeOpenInLevel")[0]);

        // The first result fires the outer callback, which queues a second request. That request
        // is not fired by the same result; it waits for the false one.
        ads.OpenAd("video", first => ads.OpenAd("video", results.Add));
        ads.VideoCallBack("video#true");
        ads.VideoCallBack("video#false");
        Assert.Equal(new[] { true, true, false }, results);

        Application.platform = RuntimePlatform.WindowsEditor;
        AndroidJavaObject.Answer("isAdReady", false);
        // Off Android, readiness is always true, whatever Java would answer.
        Assert.True(ads.IsAdReady("ys"));
    }

    [Fact]
    public void J25_PayReachesAndroidAndOnlyAResultPays()
    {
        Game.Fresh(RuntimePlatform.Android);
        PayManager pay = PayManager.Instance;
        List<string> paid = new List<string>();
        // Only the latest order's callback is kept. The first two never run, and no callback runs
        // until a result arrives.
        pay.OrderPay(1, (msg, code) => paid.Add("first"));
        pay.OrderPay(2, "data", (msg, code) => paid.Add("second"));
        pay.OrderPay(3, 60, "data", (msg, code) => paid.Add(msg + code));
        Assert.Equal(new[] { new object[] { 1 }, new object[] { 2, "data" }, new object[] { 3, 60, "data" } }, Game.Java("orderPay"));
        Assert.Empty(paid);
        // Results read "code#message". The third callback gets msg "ok" and code 1, giving "ok1".
        // A second result finds the slot already empty.
        pay.PayCheckCallBack("1#ok");
        pay.PayCheckCallBack("1#again");
        Assert.Equal(new[] { "ok1" }, paid);
        // A code-0 result still fires the callback. The slot is cleared before invoking it, so the
        // retry registered inside survives and receives "retried".
        pay.OrderPay(4, (msg, code) => pay.OrderPay(5, (retry, again) => paid.Add(retry)));
        pay.PayCheckCallBack("0#failed");
        pay.PayCheckCallBack("1#retried");
        Assert.Equal(new[] { "ok1", "retried" }, paid);

        AndroidJavaObject.Answer("getGiftCtrlFlagUse", 2);
        AndroidJavaObject.Answer("getDefaultFeeInfo", "fee");
        pay.OpenExitGame();
        pay.OpenMoreGame();
        Assert.Equal((2, false, false, false, "fee"), (pay.GetGiftCtrlFlagUse(7), pay.IsSupportExit(), pay.IsMoreGameBtn(), pay.IsPayReady(), pay.GetDefaultFeeInfo()));
        // Five orderPay calls (orders 1 to 5) come first, so skipping them leaves the queries in
        // call order.
        Assert.Equal(new[] { "openExitGame", "openMoreGame", "getGiftCtrlFlagUse", "isSupportExit", "isMoreGameBtn", "isPayReady", "getDefaultFeeInfo" }, Game.JavaMethods().Skip(5));

        Game.Fresh();
        pay = PayManager.Instance;
        // Off Android, the gift flag is 0, the three checks are true and the fee text is empty.
        Assert.Equal((0, true, true, true, ""), (pay.GetGiftCtrlFlagUse(7), pay.IsSupportExit(), pay.IsMoreGameBtn(), pay.IsPayReady(), pay.GetDefaultFeeInfo()));
    }

    [Fact]
    public void J26_AnalyticsReachAndroid()
    {
        Game.Fresh(RuntimePlatform.Android);
        TjManager tj = TjManager.Instance;
        tj.TJCustomEvent("shop");
        tj.TJCustomEvent("shop", "open");
        tj.TJCustomEvent("shop", new Dictionary<string, string> { ["item"] = "skin" });
        tj.StartLevel("Level1");
        tj.FinishLevel("Level1", "0");
        tj.FailLevel("Level2", "0");

        object[][] events = Game.Java("tJCustomEvent");
        Assert.Equal(new object[] { "shop" }, events[0]);
        Assert.Equal(new object[] { "shop", "open" }, events[1]);
        // The dictionary travels as a java.util.HashMap object passed as the second argument.
        AndroidJavaObject map = (AndroidJavaObject)events[2][1];
        Assert.Equal("java.util.HashMap", map.className);
        // Each pair is copied into the map by one call on it, so a single item gives exactly one
        // call.
        Assert.Equal(new object[] { "item", "skin" }, Assert.Single(AndroidJavaObject.calls, c => c.target == map).args);
        Assert.Equal(new object[] { "Level1" }, Game.Java("startLevel")[0]);
        Assert.Equal(new object[] { "Level1", "0" }, Game.Java("finishLevel")[0]);
        Assert.Equal(new object[] { "Level2", "0" }, Game.Java("failLevel")[0]);
    }

    [Fact]
    public void J27_CoreCallsReachAndroidUnderTheirJavaNames()
    {
        string[] getters = { "getChannel", "getPrjid", "getAppid", "getLsn", "getUuid", "getImsi", "getImei" };
        Game.Fresh(RuntimePlatform.Android);
        foreach (string getter in getters)
        {
            // Each getter answers its own name plus "!", so a swapped getter shows up in the
            // comparison.
            AndroidJavaObject.Answer(getter, getter + "!");
        }
        CoreManager core = CoreManager.Instance;
        core.UseCDKey("key");
        core.OpenActivityPage();
        core.OpenActivityNotice();
        core.OpenRank();
        core.OpenUserAgreement();
        core.OpenFeedback();
        core.SetGameName("game");
        Assert.Equal(getters.Select(g => g + "!"), Getters(core));
        // The seven action calls come first and the seven getters follow, in the order Getters
        // reads them.
        Assert.Equal(new[] { "useCDKey", "openActivityPage", "openActivityNotice", "openRank", "openUserAgreement", "openFeedback", "setGameName" }.Concat(getters), Game.JavaMethods());
        Assert.Equal("key", Game.Java("useCDKey")[0][0]);
        Assert.Equal("game", Game.Java("setGameName")[0][0]);

        Game.Fresh();
        // Off Android, every identifier getter returns an empty string.
        Assert.All(Getters(CoreManager.Instance), v => Assert.Equal("", v));
    }

    static string[] Getters(CoreManager core) =>
        new[] { core.GetChannel(), core.GetPrjid(), core.GetAppid(), core.GetLsn(), core.GetUuid(), core.GetImsi(), core.GetImei() };

    [Fact]
    public void J27_UnlistedAndroidSignatureQuits()
    {
        string assets = Directory.CreateTempSubdirectory().FullName;
        // The streaming-assets file lists the signatures that are accepted.
        File.WriteAllText(Path.Combine(assets, "st.txt"), "listed-signature");
        Application.streamingAssetsPath = assets;
        Game.Fresh();
        CoreManager.Instance.CheckSignature();
        // Two frames pass before the quit count is read. Off Android no signature is checked, so
        // nothing quits.
        Level.Run(2);
        Assert.Equal(0, Application.quitRequests);

        Game.Fresh(RuntimePlatform.Android);
        // A signature missing from the list leads to exactly one quit request.
        AndroidJavaObject.Answer("getSignature", "other-signature");
        CoreManager.Instance.CheckSignature();
        Level.Run(2);
        Assert.Equal(1, Application.quitRequests);
    }

    [Fact]
    public void J28_ToolCallsReachAndroidOnly()
    {
        Assert.Equal(new[] { "applicationExit", "setKeyEnable", "Privacy" }, AndroidCalls(CallTool));
    }

    static void CallTool()
    {
        ToolManager.Instance.ApplicationExit();
        ToolManager.Instance.SetKeyEnable();
        ToolManager.Instance.Privacy();
    }

    [Fact]
    public void J29_ScenesLoadByNameAndIndexAndPrefsKeepTheirFile()
    {
        Game.Fresh(RuntimePlatform.Android);
        // The 60 scenes are named lv1 to lv60 at indices 0 to 59.
        Host.SetBuildList(Enumerable.Range(1, 60).Select(i => "lv" + i).ToArray(), i => { });
        SceneLoadManager.LoadScene("lv12");
        Level.Run(1);
        Assert.Equal("lv12", SceneManager.GetActiveScene().name);
        SceneLoadManager.LoadScene(4);
        Level.Run(1);
        Assert.Equal(4, SceneManager.GetActiveScene().buildIndex);
        // Loading by name reports the name's number, giving lv12 and Level12 even though its index
        // is 11. Loading by index reports the index, giving Level4 even though that scene is named
        // lv5.
        Assert.Equal(new[] { new object[] { "Level12" }, new object[] { "Level4" } }, Game.Java("startLevel"));

        Assert.Equal("none", PlayerPrefsManager.GetString("last", "none"));
        PlayerPrefsManager.SetString("last", "lv7");
        string saved = Application.persistentDataPath;
        // Prefs are read from the current persistentDataPath on each call. An empty folder gives
        // the default, and restoring the path brings back the saved value.
        Application.persistentDataPath = Directory.CreateTempSubdirectory().FullName;
        Assert.Equal("none", PlayerPrefsManager.GetString("last", "none"));
        Application.persistentDataPath = saved;
        Assert.Equal("lv7", PlayerPrefsManager.GetString("last", "none"));
    }
}
