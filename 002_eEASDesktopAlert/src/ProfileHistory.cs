/// <summary>
/// The history of the alerts the client has shown; MainForm2 holds one for the life of the
/// client.
/// </summary>
public sealed class ProfileHistory
{
}
