/*
 * A small user control with a text box and a button that opens an ImagePickerForm showing a grid
 * of images loaded from a folder. CreateImageList styles the form and loads every readable image
 * in the folder into a new ImageList, recording file names in the same order. It then sizes the
 * images, passes them to the form as a grid, and subscribes OnImageSelected. When an image is
 * picked, the name at the same index goes into the text box and the selection handlers run.
 * Handlers live in one delegate field updated by compare-and-swap.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;

public sealed class ImagePickerControl : UserControl
{
  private EventHandler playFile;
  private ImagePickerForm thumbnailProcessor;
  private ImageList imageListAudio;
  private IContainer container;
  private TextBox textBox;
  private Button buttonPlay;
  private List<string> audioNames = new List<string>();

  public ImagePickerControl()
  {
    InitializeComponent();
    thumbnailProcessor = new ImagePickerForm();
  }

  /// <summary>
  /// Lock-free add: combine with the value read, then retry if another thread replaced the field
  /// between that read and the swap.
  /// </summary>
  public void AddSelectionChanged(EventHandler handler)
  {
    EventHandler current = playFile;
    EventHandler original;
    do
    {
      original = current;
      EventHandler combined = (EventHandler)Delegate.Combine(original, handler);
      current = Interlocked.CompareExchange(ref playFile, combined, original);
    }
    while (current != original);
  }

  /// <summary>
  /// Uses the same retry loop as AddSelectionChanged; removing a handler that was never added
  /// leaves the field unchanged.
  /// </summary>
  public void RemoveSelectionChanged(EventHandler handler)
  {
    EventHandler current = playFile;
    EventHandler original;
    do
    {
      original = current;
      EventHandler remaining = (EventHandler)Delegate.Remove(original, handler);
      current = Interlocked.CompareExchange(ref playFile, remaining, original);
    }
    while (current != original);
  }

  public override string Text
  {
    get
    {
      return textBox.Text;
    }
    set
    {
      textBox.Text = value;
    }
  }

  public ImageList GetImageList()
  {
    return imageListAudio;
  }

  public void SetImageList(ImageList imageListAudio)
  {
    this.imageListAudio = imageListAudio;
  }

  private void buttonPlay_Click(object sender, EventArgs e)
  {
    thumbnailProcessor.ShowAt(150, 150);
  }

  public ImageList LoadImageFolder(string audioPath)
  {
    var images = new ImageList();
    audioNames.Clear();
    // Directory.GetFiles throws for a missing folder, and that exception is not caught here.
    foreach (string f in Directory.GetFiles(audioPath))
    {
      try
      {
        Image image;
        // Copying into a new Bitmap lets the using block release the file, which Image.FromFile
        // keeps locked while its image is alive.
        using (Image loaded = Image.FromFile(f))
        {
          image = new Bitmap(loaded);
        }
        image.Tag = Path.GetFileName(f);
        // The image and its name are added together after a successful load, so index i in the
        // ImageList matches index i in audioNames. A file that fails to load is skipped by the
        // empty catch and shifts nothing.
        images.Images.Add(image);
        // audioNames is cleared before the loop, so it holds only this folder's names.
        audioNames.Add(Path.GetFileName(f));
      }
      catch
      {
      }
    }
    return images;
  }

  public ImageList CreateImageList(string audioPath, int Size)
  {
    this.thumbnailProcessor.backgroundColor = Color.FromArgb(241, 241, 241);
    this.thumbnailProcessor.selectionColor = Color.FromArgb(102, 154, 204);
    this.thumbnailProcessor.horizontalLineColor = Color.FromArgb(182, 189, 210);
    this.thumbnailProcessor.verticalLineColor = Color.FromArgb(182, 189, 210);
    this.thumbnailProcessor.borderColor = Color.FromArgb(0, 0, 0);
    this.thumbnailProcessor.dragEnabled = true;
    this.SetImageList(this.LoadImageFolder(audioPath));
    // One value sets both width and height, so Size 48 gives 48×48 thumbnails.
    this.GetImageList().ImageSize = new Size(Size, Size);
    this.thumbnailProcessor.SetImageGrid(this.GetImageList(), 8, 8, 16, 12);
    this.thumbnailProcessor.RemoveImageSelectedHandler(new ImageListProvider(this.OnImageSelected));
    this.thumbnailProcessor.AddImageSelectedHandler(new ImageListProvider(this.OnImageSelected));
    return this.GetImageList();
  }

  /// <summary>
  /// The selected index e.Index is used to look up the file name; handlers are only raised when at
  /// least one is subscribed, with null event args.
  /// </summary>
  private void OnImageSelected(object sender, ItemClickEventArgs e)
  {
    if (playFile != null)
    {
      // e.Index can index audioNames because LoadImageFolder added names and images in step.
      textBox.Text = StringTable.ov(2132121783) + audioNames.ToArray()[e.Index];
      playFile.Invoke(this, null);
    }
  }

  protected override void Dispose(bool disposing)
  {
    if (disposing && container != null)
    {
      container.Dispose();
    }
    // The picker form created in the constructor and the current image list are disposed together
    // with the control.
    if (disposing)
    {
      thumbnailProcessor.Dispose();
      if (imageListAudio != null)
      {
        imageListAudio.Dispose();
      }
    }
    base.Dispose(disposing);
  }

  private void InitializeComponent()
  {
      this.textBox = new System.Windows.Forms.TextBox();
      this.buttonPlay = new System.Windows.Forms.Button();
      this.SuspendLayout();
      // 
      // textBox
      // 
      this.textBox.Location = new System.Drawing.Point(0, 5);
      this.textBox.Name = StringTable.ov(2132131554);
      this.textBox.Size = new System.Drawing.Size(246, 20);
      this.textBox.TabIndex = 0;
      // 
      // buttonPlay
      // 
      this.buttonPlay.Location = new System.Drawing.Point(252, 3);
      this.buttonPlay.Name = StringTable.ov(2132129510);
      this.buttonPlay.Size = new System.Drawing.Size(40, 23);
      this.buttonPlay.TabIndex = 1;
      this.buttonPlay.Text = StringTable.ov(2132122450);
      this.buttonPlay.UseVisualStyleBackColor = true;
      this.buttonPlay.Click += new System.EventHandler(this.buttonPlay_Click);
      // 
      // ImagePickerControl
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.buttonPlay);
      this.Controls.Add(this.textBox);
      this.Name = StringTable.ov(2132122439);
      this.Size = new System.Drawing.Size(292, 29);
      this.ResumeLayout(false);
      this.PerformLayout();
  }
}
