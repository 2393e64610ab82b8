public static class MyConst
{
    public static bool isSound = true;
    public static bool isMusic = true;
    public static int nowLevel = 0;
    public static int donate_door = 0;
    public static bool fromGame;
    public static bool disableBlock;
    public static bool flag70;
    public static bool isDLC;

    // an interstitial ad after this many saves, and then not again for addForAd seconds
    public static int waitForAd = 5;
    public static float adTime = 0;
    public static float addForAd = 90f;

    public static float endTime = 0;
}
