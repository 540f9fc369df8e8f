/*
 * A user control made of a path text box and a button that opens an ImagePickerForm popup.
 * BuildImageList styles the popup, loads the loadable images of a directory into a new ImageList,
 * lays them out as a grid and subscribes OnItemSelected. When the popup reports a pick, the file
 * name goes into the text box and SelectionChanged handlers are called. fileNames and the
 * ImageList are filled in the same order, so a grid index also indexes fileNames.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

public sealed class ImageSelector : UserControl
{
    private EventHandler selectionChanged;
    private ImagePickerForm popup;
    private List<string> fileNames = new List<string>();
    private ImageList imageList;
    private IContainer components;
    private TextBox pathBox;
    private Button showButton;

    public ImageSelector()
    {
        InitializeComponent();
        this.popup = new ImagePickerForm();
    }

    /// <summary>
    /// Adds the handler in a lock-free compare-and-swap loop. If another thread replaced the
    /// delegate between the read and the exchange, the loop retries with the newer value.
    /// </summary>
    public void AddSelectionChanged(EventHandler handler)
    {
        EventHandler current = this.selectionChanged;
        EventHandler previous;
        do
        {
            previous = current;
            EventHandler value = (EventHandler)Delegate.Combine(previous, handler);
            current = System.Threading.Interlocked.CompareExchange<EventHandler>(ref this.selectionChanged, value, previous);
        }
        while (current != previous);
    }

    /// <summary>
    /// Uses the same retry loop as AddSelectionChanged, but removes the handler.
    /// </summary>
    public void RemoveSelectionChanged(EventHandler handler)
    {
        EventHandler current = this.selectionChanged;
        EventHandler previous;
        do
        {
            previous = current;
            EventHandler value = (EventHandler)Delegate.Remove(previous, handler);
            current = System.Threading.Interlocked.CompareExchange<EventHandler>(ref this.selectionChanged, value, previous);
        }
        while (current != previous);
    }

    /// <summary>
    /// Text is routed to the path box, so it returns the last picked file text or whatever the user
    /// typed there.
    /// </summary>
    public override string Text
    {
        get { return this.pathBox.Text; }
        set { this.pathBox.Text = value; }
    }

    public ImageList GetImageList()
    {
        return this.imageList;
    }

    public void SetImageList(ImageList images)
    {
        this.imageList = images;
    }
    /// <summary>
    /// The single popup created in the constructor is reused on every click, always at the fixed
    /// coordinates 150, 150.
    /// </summary>
    private void OnShowButtonClick(object sender, EventArgs args)
    {
        this.popup.ShowAt(150, 150);
    }
    public ImageList LoadImages(string directory)
    {
        ImageList images = new ImageList();
        // fileNames is rebuilt on every load so that its indexes match the new ImageList.
        this.fileNames.Clear();
        foreach (string file in Directory.GetFiles(directory))
        {
            // A file that fails to load as an image is skipped without a message, and it is added
            // to neither list, so the two lists stay aligned.
            try
            {
                Image image;
                // Copying into a new Bitmap lets the using block dispose the image from
                // Image.FromFile, which releases its hold on the file.
                using (Image loaded = Image.FromFile(file))
                {
                    image = new Bitmap(loaded);
                }
                image.Tag = System.IO.Path.GetFileName(file);
                images.Images.Add(image);
                this.fileNames.Add(System.IO.Path.GetFileName(file));
            }
            catch
            {
            }
        }
        return images;
    }
    /// <summary>
    /// Colours and drag must be set before SetImageGrid so the grid is built with them.
    /// </summary>
    public ImageList BuildImageList(string directory, int imageSize)
    {
        this.popup.backgroundColor = Color.FromArgb(241, 241, 241);
        this.popup.selectionColor = Color.FromArgb(102, 154, 204);
        this.popup.horizontalLineColor = Color.FromArgb(182, 189, 210);
        this.popup.verticalLineColor = Color.FromArgb(182, 189, 210);
        this.popup.borderColor = Color.FromArgb(0, 0, 0);
        this.popup.dragEnabled = true;
        this.SetImageList(this.LoadImages(directory));
        this.GetImageList().ImageSize = new Size(imageSize, imageSize);
        this.popup.SetImageGrid(this.GetImageList(), 8, 8, 16, 12);
        this.popup.RemoveImageSelectedHandler(new ImageListProvider(this.OnItemSelected));
        this.popup.AddImageSelectedHandler(new ImageListProvider(this.OnItemSelected));
        return this.GetImageList();
    }

    /// <summary>
    /// Nothing happens unless a SelectionChanged handler is attached, not even the text box update.
    /// args.Index is looked up in fileNames, so it depends on the grid keeping the LoadImages
    /// order.
    /// </summary>
    private void OnItemSelected(object sender, ItemClickEventArgs args)
    {
        if (this.selectionChanged != null)
        {
            this.pathBox.Text = StringLookup.zt(-1634819841) + this.fileNames.ToArray()[args.Index];
            this.selectionChanged(this, null);
        }
    }

    /// <summary>
    /// Disposes the popup and the current ImageList along with the designer components.
    /// GetImageList and BuildImageList hand out this same ImageList object, so it is unusable after
    /// disposal.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            if (this.components != null)
            {
                this.components.Dispose();
            }
            this.popup.Dispose();
            if (this.imageList != null)
            {
                this.imageList.Dispose();
            }
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        this.pathBox = new TextBox();
        this.showButton = new Button();
        this.SuspendLayout();
        this.pathBox.Location = new Point(0, 5);
        this.pathBox.Name = StringLookup.zt(-1634825564);
        this.pathBox.Size = new Size(246, 20);
        this.pathBox.TabIndex = 0;
        this.showButton.Location = new Point(252, 3);
        this.showButton.Name = StringLookup.zt(-1634823520);
        this.showButton.Size = new Size(40, 23);
        this.showButton.TabIndex = 1;
        this.showButton.Text = StringLookup.zt(-1634820076);
        this.showButton.UseVisualStyleBackColor = true;
        this.showButton.Click += new EventHandler(this.OnShowButtonClick);
        this.AutoScaleDimensions = new SizeF(6f, 13f);
        this.AutoScaleMode = AutoScaleMode.Font;
        this.Controls.Add(showButton);
        this.Controls.Add(pathBox);
        this.Name = StringLookup.zt(-1634820081);
        this.Size = new Size(292, 29);
        this.ResumeLayout(false);
        this.PerformLayout();
    }
}
