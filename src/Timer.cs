/// <summary>
/// Three global flags shared as static fields, all false until set.
/// </summary>
public class Timer
{
    public static bool checker;
    public static bool isRestart;
    public static bool isOpenAd;
}
