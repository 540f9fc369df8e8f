using System;
using Microsoft.Win32;

/// <summary>
/// Follows the user's session, locked or not; MainForm2 holds one for the life of the client.
/// </summary>
public sealed class SessionMonitor
{
    /// <summary>
    /// True from the session's lock until it is unlocked; the client reports it with each poll.
    /// </summary>
    public bool IsLocked { get; private set; }

    public SessionMonitor()
    {
        try
        {
            SystemEvents.SessionSwitch += new SessionSwitchEventHandler(SessionSwitched);
        }
        catch (Exception)
        {
            // a system without session events never reports a lock
        }
    }

    private void SessionSwitched(object sender, SessionSwitchEventArgs e)
    {
        if (e.Reason == SessionSwitchReason.SessionLock || e.Reason == SessionSwitchReason.SessionUnlock)
        {
            IsLocked = e.Reason == SessionSwitchReason.SessionLock;
        }
    }
}
