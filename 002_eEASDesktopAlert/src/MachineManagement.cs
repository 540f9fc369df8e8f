using System;

/// <summary>
/// Facts about the machine the client runs on.
/// </summary>
public static class MachineManagement
{
    /// <summary>
    /// 6 for Windows Vista to 8.1, 10 for Windows 10 and later; other systems give their kernel's
    /// major version.
    /// </summary>
    public static int GetOSMajorVersion()
    {
        return Environment.OSVersion.Version.Major;
    }
}
