using System;
using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;

/// <summary>
/// Runs the test thread's message loop until the condition holds or the time is up.
/// </summary>
public static class Pump
{
    public static bool Until(Func<bool> pCondition, int pMilliseconds)
    {
        Stopwatch watch = Stopwatch.StartNew();
        while (!pCondition() && watch.ElapsedMilliseconds < pMilliseconds)
        {
            Application.DoEvents();
            Thread.Sleep(20);
        }
        return pCondition();
    }
}
