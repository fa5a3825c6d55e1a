// Stand-in for the ASAT ad-tracking plug-in: its settings are kept, and tracking and events send
// nothing.
public static class AsatPlugin
{
    public static string iOSAccessCode;

    public static bool sandbox;

    public static void Track()
    {
    }

    public static void Event(string eventName, int count)
    {
    }

    public static void EventWithPrice(string eventName, string currency, double price, int count)
    {
    }
}
