/// <summary>
/// Follows the user's session, locked or not; MainForm2 holds one for the life of the client.
/// </summary>
public sealed class SessionMonitor
{
}
