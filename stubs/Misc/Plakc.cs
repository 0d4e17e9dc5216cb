// Stand-in for the Plakc plug-in; not the plug-in: a plain replacement that records set-up and console state.
namespace Plakc
{
    public static class Console
    {
        public static bool Disabled { get; private set; }

        public static void Disable() { Disabled = true; }
    }
}

public class PlakSetupData
{
    public static bool initPlakc;

    public void Setup() { initPlakc = true; }
}
