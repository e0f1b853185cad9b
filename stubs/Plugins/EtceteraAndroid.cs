// Stand-in for the Etcetera Android plug-in (not its code): local reminders are printed and kept until cancelled; none is shown.
using System;
using System.Collections.Generic;

public static class EtceteraAndroid
{
    public class Reminder
    {
        public long SecondsFromNow;
        public string Title, Subtitle, TickerText, ExtraData;
        public int RequestCode;
    }

    /// <summary>The reminders scheduled and not cancelled; a new one replaces any with its request code.</summary>
    public static readonly List<Reminder> Scheduled = new List<Reminder>();

    public static int scheduleNotification(long secondsFromNow, string title, string subtitle, string tickerText,
        string extraData, string smallIcon, string largeIcon, int requestCode)
    {
        Scheduled.RemoveAll(r => r.RequestCode == requestCode);
        Scheduled.Add(new Reminder { SecondsFromNow = secondsFromNow, Title = title, Subtitle = subtitle,
            TickerText = tickerText, ExtraData = extraData, RequestCode = requestCode });
        Console.WriteLine("Reminder #" + requestCode + " in " + secondsFromNow + " s: " + title + ": " + subtitle);
        return requestCode;
    }

    public static void cancelNotification(int requestCode)
    {
        if (Scheduled.RemoveAll(r => r.RequestCode == requestCode) > 0)
            Console.WriteLine("Reminder #" + requestCode + " cancelled");
    }

    public static void cancelAllNotifications()
    {
        if (Scheduled.Count > 0) Console.WriteLine("Reminders cancelled: " + Scheduled.Count);
        Scheduled.Clear();
    }
}
