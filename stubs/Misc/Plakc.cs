// Stand-in for the Plakc plug-in; not the plug-in: a plain replacement that records its set-up.
namespace Plakc
{
    public static class Console
    {
        public static void Disable() { }
    }
}

public class PlakSetupData
{
    public static bool initPlakc;

    public void Setup() { initPlakc = true; }
}
