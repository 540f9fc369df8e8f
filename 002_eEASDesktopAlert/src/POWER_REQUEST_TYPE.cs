/// <summary>
/// The kinds of power request PowerSetRequest and PowerClearRequest take, in the Win32 order.
/// </summary>
public enum POWER_REQUEST_TYPE
{
    PowerRequestDisplayRequired,
    PowerRequestSystemRequired,
    PowerRequestAwayModeRequired,
    PowerRequestExecutionRequired
}
