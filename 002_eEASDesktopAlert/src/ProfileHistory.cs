using System;
using System.Collections.Generic;
using Galdedor.PKI;

/// <summary>
/// The history of the alerts the client has shown; MainForm2 holds one for the life of the
/// client.
/// </summary>
public sealed class ProfileHistory
{
    /// <summary>
    /// The shown alerts with the time they arrived, newest first.
    /// </summary>
    public readonly List<KeyValuePair<DateTime, JavaProperties>> Alerts = new List<KeyValuePair<DateTime, JavaProperties>>();

    /// <summary>
    /// Keeps the alert as the newest; the oldest go once more than pMaxItems are kept.
    /// </summary>
    public void Add(JavaProperties pAlert, int pMaxItems)
    {
        Alerts.Insert(0, new KeyValuePair<DateTime, JavaProperties>(DateTime.Now, pAlert));
        if (Alerts.Count > pMaxItems)
        {
            Alerts.RemoveRange(Math.Max(0, pMaxItems), Alerts.Count - Math.Max(0, pMaxItems));
        }
    }
}
