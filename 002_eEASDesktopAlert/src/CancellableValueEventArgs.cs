/// <summary>
/// Event data with a replaceable object value and a cancel flag; the ref arguments are only read,
/// never written back.
/// </summary>
public sealed class CancellableValueEventArgs : System.ComponentModel.CancelEventArgs
{
    private object contents;

    public CancellableValueEventArgs(ref object contents, ref bool cancel)
    {
        this.contents = contents;
        this.Cancel = cancel;
    }

    public object GetValue()
    {
        return contents;
    }

    public void SetValue(object newContents)
    {
        contents = newContents;
    }
    
}
