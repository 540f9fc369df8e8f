using System;

/// <summary>
/// Handler for a pick in ImagePickerForm's grid.
/// </summary>
public delegate void ImageListProvider(object sender, ItemClickEventArgs e);

/// <summary>
/// Carries the row-major index of the image picked in ImagePickerForm's grid.
/// </summary>
public sealed class ItemClickEventArgs : EventArgs
{
    public int Index;

    public ItemClickEventArgs(int index)
    {
        Index = index;
    }
}
