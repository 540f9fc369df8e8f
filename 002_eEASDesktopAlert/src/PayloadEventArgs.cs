/*
 * Event data carrying two untyped values that handlers can read and replace. Readers must cast
 * each value back to the type the raiser stored.
 */
using System;

public sealed class PayloadEventArgs : EventArgs
{
    private object firstValue;
    private object secondValue;

    public PayloadEventArgs(object first, object second)
    {
        this.firstValue = first;
        this.secondValue = second;
    }

    public object GetFirstValue()
    {
        return this.firstValue;
    }
    public void SetFirstValue(object value)
    {
        this.firstValue = value;
    }
    public object GetSecondValue()
    {
        return this.secondValue;
    }
    public void SetSecondValue(object value)
    {
        this.secondValue = value;
    }
}
