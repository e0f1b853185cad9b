// Stand-in for the Apxor analytics plug-in (not its code): events are printed, nothing is sent.
using System;

namespace Apxor
{
    public static class ApxorBinding
    {
        public static void LogAppEvent(string eventName) => Console.WriteLine("Apxor event: " + eventName);
    }
}
