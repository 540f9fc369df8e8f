/// <summary>
/// Plain data holder for a notification's title, message text and duration.
/// </summary>
public sealed class NotificationInfo
{
    public NotificationInfo() { }
    public string Title;
    public string Message;
    public int Duration;
}
