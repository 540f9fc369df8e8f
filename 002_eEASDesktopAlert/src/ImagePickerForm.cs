/*
 * Pops up a borderless, topmost window that shows an ImageList's images in a fixed grid and
 * reports which one the user picks. SetImageGrid must run before the form is shown or painted: it
 * sizes the window and pre-renders the grid and images into gridBitmap, which painting copies.
 * Mouse movement and arrow keys update selectedColumn and selectedRow, and each repaint overlays
 * the highlight on a copy of that bitmap. A mouse release or Enter/Space raises the registered
 * ImageListProvider with the row-major image index and hides the form; losing focus or Escape
 * hides it without a pick.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

public sealed class ImagePickerForm : Form
{
    /// <summary>
    /// Pre-rendered grid lines, border and images; rebuilt only by SetImageGrid.
    /// </summary>
    protected Bitmap gridBitmap;
    protected ImageList imageList;
    protected int canvasWidth;
    protected int canvasHeight;
    protected int cellWidth;
    protected int cellHeight;
    protected int rowCount;
    protected int columnCount;
    protected int marginX;
    protected int marginY;
    protected bool mouseDown;
    public bool dragEnabled;
    private ImageListProvider imageSelected;
    /// <summary>
    /// -1 in both means no cell is selected; an index computed from them is then negative and
    /// rejected by the range checks.
    /// </summary>
    protected int selectedColumn = -1;
    protected int selectedRow = -1;
    /// <summary>
    /// Background and line colours are baked into gridBitmap and take effect only at the next
    /// SetImageGrid; selectionColor and borderColor are also read at every paint.
    /// </summary>
    public Color backgroundColor = Color.FromArgb(255, 255, 255);
    public Color selectionColor = Color.FromArgb(241, 238, 231);
    public Color horizontalLineColor = Color.FromArgb(222, 222, 222);
    public Color verticalLineColor = Color.FromArgb(165, 182, 222);
    public Color borderColor = Color.FromArgb(0, 16, 123);

    public ImagePickerForm()
    {
        FormBorderStyle = FormBorderStyle.None;
        // Showing minimized and hiding at once gets the window created without it appearing on
        // screen; the normal state is then restored for later showing.
        WindowState = FormWindowState.Minimized;
        base.Show();
        this.Hide();
        WindowState = FormWindowState.Normal;
        ShowInTaskbar = false;
        TopMost = true;
        MaximizeBox = false;
        MinimizeBox = false;
        ControlBox = false;
    }

    public void AddImageSelectedHandler(ImageListProvider cb)
    {
        // Lock-free subscribe: the combined delegate is swapped in only if imageSelected still
        // holds the value read, otherwise the loop retries with the newer list, so concurrent adds
        // are not lost.
        ImageListProvider current = imageSelected;
        ImageListProvider prev;
        do
        {
            prev = current;
            ImageListProvider next = (ImageListProvider)Delegate.Combine(prev, cb);
            current = System.Threading.Interlocked.CompareExchange(ref imageSelected, next, prev);
        } while (current != prev);
    }

    public void RemoveImageSelectedHandler(ImageListProvider cb)
    {
        ImageListProvider current = imageSelected;
        ImageListProvider prev;
        do
        {
            prev = current;
            // Same compare-and-swap loop; removing a handler that was never added leaves the list
            // unchanged.
            ImageListProvider next = (ImageListProvider)Delegate.Remove(prev, cb);
            current = System.Threading.Interlocked.CompareExchange(ref imageSelected, next, prev);
        } while (current != prev);
    }

    public bool SetImageGrid(ImageList il, int borderX, int borderY, int numX, int numY)
    {
        imageList = il;
        columnCount = numX;
        rowCount = numY;
        marginX = borderX;
        marginY = borderY;
        // Each cell is the image size plus the border, and the canvas is one pixel larger so the
        // right and bottom border line fits; e.g. 16x16 images with borders of 4 in 5 columns by 3
        // rows give 20x20 cells and a 101x61 window.
        cellWidth = imageList.ImageSize.Width + borderX;
        cellHeight = imageList.ImageSize.Height + borderY;
        canvasWidth = columnCount * cellWidth + 1;
        canvasHeight = rowCount * cellHeight + 1;
        this.Width = canvasWidth;
        this.Height = canvasHeight;

        if (gridBitmap != null)
            gridBitmap.Dispose();
        gridBitmap = new Bitmap(canvasWidth, canvasHeight);
        Graphics g = Graphics.FromImage(gridBitmap);
        using (SolidBrush bgBrush = new SolidBrush(backgroundColor))
            g.FillRectangle(bgBrush, 0, 0, canvasWidth, canvasHeight);

        using (Pen vPen = new Pen(verticalLineColor))
            for (int x = 0; x < columnCount; x++)
                g.DrawLine(vPen, x * cellWidth, 0, x * cellWidth, canvasHeight - 1);

        using (Pen hPen = new Pen(horizontalLineColor))
            for (int y = 0; y < rowCount; y++)
                g.DrawLine(hPen, 0, y * cellHeight, canvasWidth - 1, y * cellHeight);

        using (Pen bPen = new Pen(borderColor))
            g.DrawRectangle(bPen, 0, 0, canvasWidth - 1, canvasHeight - 1);

        // Images fill cells row by row at index row * columnCount + col, offset by half the border
        // to centre them; cells past Images.Count stay empty, and images past the grid are never
        // shown.
        for (int col = 0; col < columnCount; col++)
            for (int row = 0; row < rowCount; row++)
                if (row * columnCount + col < il.Images.Count)
                    il.Draw(g,
                        col * cellWidth + marginX / 2,
                        row * cellHeight + borderY / 2,
                        il.ImageSize.Width,
                        il.ImageSize.Height,
                        row * columnCount + col);
        g.Dispose();
        return true;
    }

    /// <summary>
    /// xp and yp are the screen position of the window's top-left corner.
    /// </summary>
    public void ShowAt(int xp, int yp)
    {
        this.Left = xp;
        this.Top = yp;
        base.Show();
    }

    protected override void OnMouseLeave(EventArgs e)
    {
        base.OnMouseLeave(e);
        selectedColumn = -1;
        selectedRow = -1;
        this.Invalidate();
    }

    /// <summary>
    /// Clicking anywhere else deactivates the popup, which hides it like a dropdown.
    /// </summary>
    protected override void OnDeactivate(EventArgs e)
    {
        this.Hide();
    }

    protected override void OnKeyDown(KeyEventArgs e)
    {
        // The first key press with nothing selected only selects the top-left cell, whatever the
        // key.
        if (selectedColumn == -1 || selectedRow == -1)
        {
            selectedColumn = 0;
            selectedRow = 0;
            this.Invalidate();
            return;
        }
        switch (e.KeyCode)
        {
            case Keys.Down:
                // Arrow moves are clamped to the grid, so the selection may rest on an empty cell;
                // Enter and Space then do nothing because the index is past Images.Count.
                if (selectedRow >= rowCount - 1)
                    return;
                selectedRow++;
                this.Invalidate();
                break;
            case Keys.Up:
                if (selectedRow <= 0)
                    return;
                selectedRow--;
                this.Invalidate();
                break;
            case Keys.Right:
                if (selectedColumn >= columnCount - 1)
                    return;
                selectedColumn++;
                this.Invalidate();
                break;
            case Keys.Left:
                if (selectedColumn <= 0)
                    return;
                selectedColumn--;
                this.Invalidate();
                break;
            case Keys.Return:
            case Keys.Space:
                int item = selectedRow * columnCount + selectedColumn;
                if (imageSelected == null)
                    return;
                if (item < 0 || item >= imageList.Images.Count)
                    return;
                imageSelected(this, new ItemClickEventArgs(item));
                selectedColumn = -1;
                selectedRow = -1;
                this.Hide();
                break;
            case Keys.Escape:
                selectedColumn = -1;
                selectedRow = -1;
                this.Hide();
                break;
        }
    }

    protected override void OnMouseMove(MouseEventArgs e)
    {
        if (this.ClientRectangle.Contains(new Point(e.X, e.Y)))
        {
            // With dragging on, the first move while the button is held starts a copy/move drag
            // carrying the index as text and the image as a bitmap; DoDragDrop returns only when
            // the drop ends, and clearing mouseDown keeps one press from starting a second drag.
            if (dragEnabled)
                if (mouseDown)
                {
                    int item = selectedRow * columnCount + selectedColumn;
                    if (item >= 0 && item < imageList.Images.Count)
                    {
                        var data = new DataObject();
                        data.SetData(DataFormats.Text, item.ToString());
                        data.SetData(DataFormats.Bitmap, imageList.Images[item]);
                        DoDragDrop(data, DragDropEffects.Copy | DragDropEffects.Move);
                    }
                    mouseDown = false;
                }

            // The cell comes from integer division, e.g. X = 45 with 20-pixel cells gives column
            // 2; repainting only when the cell changes avoids a redraw on every mouse move.
            int col = Math.Min(e.X / cellWidth, columnCount - 1);
            if (col != selectedColumn || e.Y / cellHeight != selectedRow)
            {
                selectedColumn = col;
                selectedRow = e.Y / cellHeight;
                this.Invalidate();
            }
        }
        else
        {
            selectedColumn = -1;
            selectedRow = -1;
            this.Invalidate();
        }
        base.OnMouseMove(e);
    }

    protected override void OnMouseDown(MouseEventArgs e)
    {
        base.OnMouseDown(e);
        // The repaint draws the selected image one pixel down and right as a pressed look.
        mouseDown = true;
        this.Invalidate();
    }

    protected override void OnMouseUp(MouseEventArgs e)
    {
        base.OnMouseUp(e);
        mouseDown = false;
        int item = selectedRow * columnCount + selectedColumn;
        // A release with no valid cell selected leaves the form open.
        if (imageSelected != null && item >= 0 && item < imageList.Images.Count)
        {
            imageSelected(this, new ItemClickEventArgs(item));
            this.Hide();
        }
    }

    /// <summary>
    /// All painting happens here: the grid copy and the highlight go to an offscreen bitmap that is
    /// drawn in one call, so the window never shows a half-drawn state, and base is not called, so
    /// nothing is erased first.
    /// </summary>
    protected override void OnPaintBackground(PaintEventArgs e)
    {
        Graphics g = e.Graphics;
        g.PageUnit = GraphicsUnit.Pixel;
        Bitmap offscreen = new Bitmap(canvasWidth, canvasHeight);
        Graphics tmpG = Graphics.FromImage(offscreen);
        tmpG.DrawImage(gridBitmap, 0, 0);
        if (selectedColumn != -1 && selectedRow != -1)
            if (selectedRow * columnCount + selectedColumn < imageList.Images.Count)
            {
                // The fill is inset by one pixel so the grid lines around the cell stay visible.
                using (SolidBrush selBrush = new SolidBrush(selectionColor))
                    tmpG.FillRectangle(selBrush,
                    selectedColumn * cellWidth + 1,
                    selectedRow * cellHeight + 1,
                    cellWidth - 1,
                    cellHeight - 1);

                if (mouseDown)
                    imageList.Draw(tmpG,
                        selectedColumn * cellWidth + marginX / 2 + 1,
                        selectedRow * cellHeight + marginY / 2 + 1,
                        imageList.ImageSize.Width,
                        imageList.ImageSize.Height,
                        selectedRow * columnCount + selectedColumn);
                else
                    imageList.Draw(tmpG,
                        selectedColumn * cellWidth + marginX / 2,
                        selectedRow * cellHeight + marginY / 2,
                        imageList.ImageSize.Width,
                        imageList.ImageSize.Height,
                        selectedRow * columnCount + selectedColumn);

                using (Pen selPen = new Pen(borderColor))
                    tmpG.DrawRectangle(selPen,
                    selectedColumn * cellWidth,
                    selectedRow * cellHeight,
                    cellWidth,
                    cellHeight);
            }

        g.DrawImage(offscreen, 0, 0);
        tmpG.Dispose();
        offscreen.Dispose();
    }
}
