// Stand-in for the Android native pop-up plug-in (not its code): each pop-up prints what the phone would show; no button is ever pressed.
using System;

public class AndroidDialog
{
    public string urlString;

    public static AndroidDialog Create(string title, string message, string yes, string no)
    {
        Console.WriteLine("Dialog: " + title + ": " + message + " [" + yes + "] [" + no + "]");
        return new AndroidDialog();
    }
}

public class AndroidMessage
{
    public static AndroidMessage Create(string title, string message, string ok)
    {
        Console.WriteLine("Message: " + title + ": " + message + " [" + ok + "]");
        return new AndroidMessage();
    }
}

public class AndroidRateUsPopUp
{
    public string appLink;

    public static AndroidRateUsPopUp Create(string title, string message, string yes, string later, string no)
    {
        Console.WriteLine("Rate us: " + title + ": " + message + " [" + yes + "] [" + later + "] [" + no + "]");
        return new AndroidRateUsPopUp();
    }
}
