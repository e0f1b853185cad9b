// Stand-in for the in-game log viewer plug-in (not its code): keeps every line logged while it exists; drawing prints how many.
using System;
using System.Collections.Generic;
using UnityEngine;

public class Reporter : MonoBehaviour
{
    /// <summary>The log lines (Debug.Log and the rest) written since this reporter was added.</summary>
    public List<string> Logs { get; } = new List<string>();
    int shown = -1;

    public Reporter() => Debug.Logged += line => { if (this) Logs.Add(line); };

    public void OnGUIDraw()
    {
        if (shown == Logs.Count) return;
        shown = Logs.Count;
        Console.WriteLine("Reporter: " + shown + " messages logged");
    }
}
