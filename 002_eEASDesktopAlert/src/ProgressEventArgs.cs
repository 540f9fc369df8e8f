/*
 * Event data for progress reports, carrying a byte total and a completion flag that handlers can
 * read and change through the setters.
 */
using System;

public sealed class ProgressEventArgs : EventArgs
{
    private long m_totalBytes;

    private bool m_isComplete;

    /// <summary>
    /// isComplete is passed by ref, but only its value is copied, so later SetIsComplete calls
    /// don't reach the caller's variable.
    /// </summary>
    public ProgressEventArgs(long totalBytes, ref bool isComplete)
    {
        this.m_totalBytes = totalBytes;
        this.m_isComplete = isComplete;
    }

    public long GetTotalBytes()
    {
        return this.m_totalBytes;
    }

    public void SetTotalBytes(long value)
    {
        this.m_totalBytes = value;
    }

    public bool GetIsComplete()
    {
        return this.m_isComplete;
    }

    public void SetIsComplete(bool value)
    {
        this.m_isComplete = value;
    }
}
