/// <summary>
/// Plays the sound of an alert; MainForm2 holds one for the life of the client.
/// </summary>
public sealed class AlertSoundPlayer
{
}
