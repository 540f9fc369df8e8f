/*
 * A small Windows Forms control that pairs a text box with a "..." button, which shows a picker
 * form holding a thumbnail grid. LoadThumbnails must run first: it loads every readable image in a
 * folder into an ImageList, hands that grid to the picker and subscribes to its selection. When
 * the picker reports a click, the chosen file name goes into the text box as an images/ path and
 * the selection subscribers are called. File names and images are added in the same order, which
 * lets a clicked index map back to a name.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;

public sealed class ImageGalleryControl : UserControl
{
    /// <summary>
    /// Subscriber chain read by the click handler and changed only through the add and remove
    /// methods.
    /// </summary>
    private EventHandler m_selectionChanged;
    private ImagePickerForm imageListView;
    private ImageList m_imageList;        
    private IContainer components;
    private TextBox textBox;
    private Button btn_Brws;
    /// <summary>
    /// File names in the same order as the images added by LoadImagesFromFolder, so a picker index
    /// is looked up here.
    /// </summary>
    private List<string> m_Files = new List<string>();

    public ImageGalleryControl()
    {
        InitializeComponent();
        imageListView = new ImagePickerForm();            
    }        

    public void AddSelectionChanged(EventHandler value)
    {
        EventHandler original;
        EventHandler current = m_selectionChanged;
        // Lock-free update: combine against a snapshot and retry if another thread swapped the
        // delegate in between, so no concurrent subscription is lost.
        do
        {
            original = current;
            EventHandler combined = (EventHandler)Delegate.Combine(original, value);
            current = System.Threading.Interlocked.CompareExchange<EventHandler>(ref m_selectionChanged, combined, original);
        }
        while (current != original);
    }

    public void RemoveSelectionChanged(EventHandler value)
    {
        EventHandler original;
        EventHandler current = m_selectionChanged;
        // Same retry loop as the add method, removing the handler instead.
        do
        {
            original = current;
            EventHandler reduced = (EventHandler)Delegate.Remove(original, value);
            current = System.Threading.Interlocked.CompareExchange<EventHandler>(ref m_selectionChanged, reduced, original);
        }
        while (current != original);
    }

    /// <summary>
    /// The control's Text is the text box contents, so the chosen image path can be read or set
    /// through it.
    /// </summary>
    public override string Text
    {
        get
        {
            return textBox.Text;
        }

        set
        {
            textBox.Text=value;
        }
    }

    public ImageList GetImageList()
    {
        return m_imageList;
    }

    public void SetImageList(ImageList value)
    {
        m_imageList = value;
    }

    private void btn_Brws_Click(object sender, EventArgs e)
    {
        imageListView.ShowAt(150,150);      
    }

    public ImageList LoadImagesFromFolder(string path)
    {
        ImageList il = new ImageList();
        m_Files.Clear();

        // Any file that fails to load as an image is skipped before its name is recorded, which
        // keeps the name list aligned with the image list.
        foreach (string f in Directory.GetFiles(path))
        {
            try
            {
                Image imageFile;
                using (Image loaded = Image.FromFile(f))
                {
                    imageFile = new Bitmap(loaded);
                }
                imageFile.Tag = Path.GetFileName(f);
                il.Images.Add(imageFile);
                m_Files.Add(Path.GetFileName(f));
            }
            catch
            {
            }
        }

        return il;
    }

    public ImageList LoadThumbnails(string path, int image_size)
    {
        imageListView.backgroundColor = Color.FromArgb(241, 241, 241);
        imageListView.selectionColor = Color.FromArgb(102, 154, 204);
        imageListView.horizontalLineColor = Color.FromArgb(182, 189, 210);
        imageListView.verticalLineColor = Color.FromArgb(182, 189, 210);
        imageListView.borderColor = Color.FromArgb(0, 0, 0);
        imageListView.dragEnabled = true;

        SetImageList(LoadImagesFromFolder(path));

        // Every thumbnail is shown as a square image_size pixels wide.
        GetImageList().ImageSize = new Size(image_size, image_size);

        imageListView.SetImageGrid(GetImageList(), 8,8,16,12);
        imageListView.RemoveImageSelectedHandler(new ImageListProvider(imageListView_FileNameClicked));
        imageListView.AddImageSelectedHandler(new ImageListProvider(imageListView_FileNameClicked));
        return GetImageList();
    }

    private void imageListView_FileNameClicked(object sender, ItemClickEventArgs e)
    {
        // The text box is updated only when there is a subscriber; with none, a click changes
        // nothing.
        if (m_selectionChanged != null)
        {
            // The index from the picker selects the file name stored at load time, prefixed with
            // the relative images/ folder.
            textBox.Text = "images/" + m_Files.ToArray()[e.Index];
            m_selectionChanged(this, null);
        }
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            if (components != null)
            {
                components.Dispose();
            }
            if (imageListView != null)
            {
                imageListView.Dispose();
            }
            if (m_imageList != null)
            {
                m_imageList.Dispose();
            }
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        textBox = new TextBox();
        btn_Brws = new Button();
        this.SuspendLayout();
        // 
        // textBox
        // 
        textBox.Location = new Point(0, 5);
        textBox.Name = "textBox";
        textBox.Size = new Size(246, 20);
        textBox.TabIndex = 0;
        // 
        // btn_Brws
        // 
        btn_Brws.Location = new Point(252, 3);
        btn_Brws.Name = "btn_Brws";
        btn_Brws.Size = new Size(40, 23);
        btn_Brws.TabIndex = 1;
        btn_Brws.Text = "...";
        btn_Brws.UseVisualStyleBackColor = true;
        btn_Brws.Click += new EventHandler(btn_Brws_Click);
        // 
        // ImageGalleryControl
        // 
        this.AutoScaleDimensions = new SizeF(6f, 13f);
        this.AutoScaleMode = AutoScaleMode.Font;
        this.Controls.Add(btn_Brws);
        this.Controls.Add(textBox);
        this.Name = "ImageGalleryControl";
        this.Size = new Size(292, 29);
        this.ResumeLayout(false);
        this.PerformLayout();
    }
}
