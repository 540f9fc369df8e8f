/// <summary>
/// The kinds of value InputDialog checks its text against; Any accepts every text.
/// </summary>
public enum ColumnDataType
{
    Any,
    Boolean,
    Byte,
    Char,
    Date,
    Decimal,
    Double,
    Float,
    Int16,
    Int32,
    Int64,
    UInt16,
    UInt32,
    UInt64
}
