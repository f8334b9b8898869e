// Stand-in for the analytics plug-in: each call prints one line; nothing is sent.
using System;

public static class AGameUtils
{
    public static void initAnalytics()
    {
        Console.WriteLine("Analytics: init");
    }

    public static void LogAnalyticEvent(string eventName)
    {
        Console.WriteLine("Analytics: event " + eventName);
    }
}
