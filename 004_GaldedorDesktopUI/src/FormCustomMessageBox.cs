/*
 * Shows a custom, always-on-top message dialog in several layouts and, for the Yes/No layout,
 * reports which button closed it. A constructor picks one of three icons from the icon-type
 * string; the one-argument constructor applies the icon and the window title at once, while the
 * two-argument one applies the title and keeps the icon for its own Yes/No Show. One of the
 * Show methods is then called to lay out text and buttons and display the form: only the
 * four/five-argument Show returns a real result, which the Yes and No click handlers write into
 * flagRes before closing. Every method catches and logs its own exceptions instead of throwing.
 */
using Galdedor.Core;
using log4net;
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using static Galdedor.Core.GaldedorDesktopCommon;

namespace Galdedor.DesktopUI
{
  public partial class FormCustomMessageBox : Form
  {
    /// <summary>
    /// One logger shared by all instances, named after this class.
    /// </summary>
    private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

    #region Global Declarations

    /// <summary>
    /// Per-instance result of the Yes/No dialog: Yes sets true, No sets false, and the bool Show
    /// resets it to false first so any other way of closing reads as "no".
    /// </summary>
    private bool flagRes = false;
    /// <summary>
    /// Static, so each two-argument construction overwrites this for every instance.
    /// </summary>
    private static string flagImgType;
    private static string flagApplicationTitle;
    /// <summary>
    /// The icon chosen by this instance's two-argument construction, applied by the bool Show.
    /// </summary>
    private System.Drawing.Image flagImg;

    /// <summary>
    /// enums used for constants
    /// </summary>
    public enum Buttons
    {
      AbortRetryIgnore = 1,
      OK = 2,
      OKCancel = 3,
      RetryCancel = 4,
      YesNo = 5,
      YesNoCancel = 6
    }

    #endregion

    #region Constructors 

    /// <summary>
    /// Parameterized Constructor
    /// </summary>
    public FormCustomMessageBox(string imgType)
    {
      try
      {
        InitializeComponent();

        System.Drawing.Image img = picTitle.Image;
        // Any unrecognised icon type falls through to the same image as InformationSign.
        if (imgType == GeneralConstants.globalMessageBoxIconType.InformationSign)
        {
          img = LocalizedImages.GetImage002();
        }
        else if (imgType == GeneralConstants.globalMessageBoxIconType.StopSign)
        {
          img = LocalizedImages.GetImage004();
        }
        else if (imgType == GeneralConstants.globalMessageBoxIconType.QuestionSign)
        {
          img = LocalizedImages.GetImage001();
        }
        else
        {
          img = LocalizedImages.GetImage002();
        }

        // A null lookup keeps the image already loaded from the form's resources.
        if (img != null)
        {
          picTitle.Image = img;
        }

        //Re-size of the icon
        log.Debug("Resizing the title icon");
        // Scales the chosen image to the picture box's current size, which at this point is still
        // the designer's size.
        System.Drawing.Image fixedImage = GaldedorDesktopCommon.FixImageSize(picTitle.Image, picTitle.Width, picTitle.Height, false);
        picTitle.Image = fixedImage;
        log.Debug("Title icon resized");

        //Title of the Message Box
        try
        {
          log.Debug("Geting application name from settings.config");
          // Also throws if any link in the configuration chain is null; the catch below then falls
          // back to a generic "Message" prefix.
          this.Text = GaldedorDesktopCommon.galdedorConfigurations.configuration.applicationName + " - " + LocalizedStrings.LocalizedText019();
        }
        catch (Exception ex)
        {
          log.Error("GetApplicationName ===>" + ex.Message.ToString() + "Error StackTrace: " + ex.StackTrace.ToString());
          this.Text = "Message - " + LocalizedStrings.LocalizedText019();
          log.Debug("Setting Default name");
        }
      }
      catch (Exception ex)
      {
        log.Error("FormCustomMessageBox => Exception []  =====>" + ex.Message.ToString() + "Error StackTrace: " + ex.StackTrace.ToString());
      }
    }

    /// <summary>
    /// Parameterized Constructor
    /// </summary>
    public FormCustomMessageBox(string imgType, string YesNo)
    {
      try
      {
        InitializeComponent();
        flagImgType = imgType;//assign to global variable 
        // Unlike the one-argument constructor, this does not put the image on picTitle; it is only
        // stored in flagImg for the bool Show to apply.
        System.Drawing.Image img = picTitle.Image;
        //Default picture
        if (imgType == GeneralConstants.globalMessageBoxIconType.InformationSign)
        {
          img = LocalizedImages.GetImage002();
        }
        else if (imgType == GeneralConstants.globalMessageBoxIconType.StopSign)
        {
          img = LocalizedImages.GetImage004();
        }
        else if (imgType == GeneralConstants.globalMessageBoxIconType.QuestionSign)
        {
          img = LocalizedImages.GetImage001();
        }
        else
        {
          img = LocalizedImages.GetImage002();
        }

        if (img != null)
        {
          flagImg = img;
        }
        try
        {
          log.Debug("Geting application name from settings.config");
          flagApplicationTitle = GaldedorDesktopCommon.galdedorConfigurations.configuration.applicationName;
        }
        catch (Exception ex)
        {
          log.Error("GetApplicationName ===>" + ex.Message.ToString() + "Error StackTrace: " + ex.StackTrace.ToString());
          // A failed configuration read falls back to the built-in application title constant.
          flagApplicationTitle = GeneralConstants.GaldeDorApplication.ApplicationTitle;
          log.Debug("Setting Default name");
        }
        this.Text = flagApplicationTitle + " - " + LocalizedStrings.LocalizedText019();
      }
      catch (Exception ex)
      {
        log.Error("FormCustomMessageBox => Exception []  =====>" + ex.Message.ToString() + "Error StackTrace: " + ex.StackTrace.ToString());
      }
    }

    #endregion

    #region Methods

    /// <summary>
    /// Modal single-button notice with a fixed 500 x 225 size; it always returns 1, even if an
    /// exception was logged.
    /// </summary>
    public int ShowFormValidations(string msg, string NoOkCancel, string Yes)
    {
      try
      {
        log.Info("FormCustomMessageBox => ShowFormValidations() ");
        int extendedHieght = 200;
        //Change picture
        picTitle.Size = new System.Drawing.Size(70, 70);
        // Anchoring only to top-left keeps the enlarged 70 x 70 icon in place when the form is
        // resized below.
        picTitle.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
        picTitle.SizeMode = PictureBoxSizeMode.Normal;
        //Change message position
        txt.Padding = new Padding(5, 0, 0, 0);
        // A zero maximum size means no limit, lifting the designer's 500 x 100 cap so long
        // messages are not clipped.
        txt.MaximumSize = new System.Drawing.Size(0, 0);
        //Change button position  
        panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
        // The height is always 200 + 25 = 225; nothing here depends on the message length.
        extendedHieght = extendedHieght + 25;

        // The form is resized after the anchors are set, so panel1 (bottom, left and right) moves
        // to the new bottom edge and stretches to the new width.
        this.Size = new System.Drawing.Size(500, extendedHieght);
        txt.Text = string.Empty;
        txt.Text = msg;
        //Yes button   
        BtnYes.Visible = false;
        //No button
        BtnNo.Visible = false;

        //NoOkCancel button
        if (NoOkCancel == string.Empty)
        {
          BtnNoOKCancel.Visible = false;
        }
        else
        {
          BtnNoOKCancel.Visible = true;
          // Coordinates are relative to panel1, replacing the designer position near the right
          // edge.
          BtnNoOKCancel.Location = new System.Drawing.Point(200, 8);
          BtnNoOKCancel.Text = NoOkCancel;
        }
        picTitle.Visible = true;
        this.ShowDialog();
      }
      catch (Exception ex)
      {
        log.Error("ShowPanicAndContactFormAlert ===>" + ex.Message.ToString() + "Error StackTrace: " + ex.StackTrace.ToString());
      }
      return 1;
    }

    /// <summary>
    /// Non-modal variant: the form is shown and the method returns 1 at once, without waiting for
    /// the user.
    /// </summary>
    public int Show(string msg, string NoOkCancel, string Yes)
    {
      try
      {
        // A null argument makes ToString throw here, so the catch logs it and the form is never
        // shown.
        log.Debug(".. msg ==>" + msg.ToString() + " NoOkCancel ==>" + NoOkCancel.ToString() + " Yes ==>" + Yes.ToString());
        txt.Text = string.Empty;
        txt.Text = msg;
        //Yes button
        BtnYes.Visible = false;
        //No button
        BtnNo.Visible = false;

        //NoOkCancel button
        if (NoOkCancel == string.Empty)
        {
          BtnNoOKCancel.Visible = false;
        }
        else
        {
          BtnNoOKCancel.Visible = true;
          BtnNoOKCancel.Text = NoOkCancel;
        }
        picTitle.Visible = true;
        //Resize control height
        Size size = new Size(495, int.MaxValue);
        // Measures the text wrapped to a 495-pixel width with unlimited height and sets the label
        // height to the result, e.g. three wrapped lines give a three-line height.
        txt.Height = TextRenderer.MeasureText(txt.Text, txt.Font, size).Height;
        // Calls the inherited non-modal Show, not one of this class's overloads.
        base.Show();
      }
      catch (Exception ex)
      {
        log.Error("ShowPanicAndContactFormAlert ===>" + ex.Message.ToString() + "Error StackTrace: " + ex.StackTrace.ToString());
      }
      return 1;
    }

    /// <summary>
    /// Modal Yes/No question: each button is shown only when its text is non-empty, and the return
    /// value is flagRes as set by the click handlers.
    /// </summary>
    public bool Show(string msg, string NoOkCancel, string Yes, string icon, string AlertLabel = "")
    {
      try
      {
        flagRes = false;
        // A null argument throws here, so the method logs the error and returns false without
        // showing the dialog.
        log.Debug(".. AlertLabel ==>" + AlertLabel.ToString() + ".. msg ==>" + msg.ToString() + " NoOkCancel ==>" + NoOkCancel.ToString() + " Yes ==>" + Yes.ToString() + " image icon ==>" + icon.ToString());
        txt.Text = string.Empty;
        txt.Text = msg;
        // The single-button control is hidden, so only Yes or No can set a result; if both texts
        // are empty no button is shown and the result stays false.
        BtnNoOKCancel.Visible = false;
        if (!string.Equals(AlertLabel, string.Empty))
        {
          this.lblAlertLabel.Visible = true;
          this.lblAlertLabel.Text = AlertLabel;
        }
        else
        {
          this.lblAlertLabel.Visible = false;
        }
        //NoOkCancel button
        if (NoOkCancel == string.Empty)
        {
          BtnNo.Visible = false;
        }
        else
        {
          BtnNo.Visible = true;
          BtnNo.Text = NoOkCancel;
        }
        //Yes button
        if (Yes == string.Empty)
        {
          BtnYes.Visible = false;
        }
        else
        {
          BtnYes.Visible = true;
          BtnYes.Text = Yes;
        }
        picTitle.Visible = true;
        // Applies the icon stored by this instance's two-argument construction, if any.
        if (flagImg != null)
        {
          picTitle.Image = flagImg;
        }
        // Blocks until the form closes; flagRes is read only after that.
        this.ShowDialog();
      }
      catch (Exception ex)
      {
        log.Error("if => ShowPanicAndContactFormAlert ===>" + ex.Message.ToString() + "Error StackTrace: " + ex.StackTrace.ToString());
      }
      return flagRes;
    }

    /// <summary>
    /// Modal notice that grows with the number of alerts; always returns 1.
    /// </summary>
    public int ShowPanicAndContactFormAlert(string msg, string NoOkCancel, string Yes, int noOfAlerts)
    {
      try
      {
        log.Info("FormCustomMessageBox => ShowPanicAndContactFormAlert() ");
        int extendedWidth = 500;
        int hieghtWidth = 200;
        //Change picture
        picTitle.Size = new System.Drawing.Size(70, 70);
        picTitle.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
        picTitle.SizeMode = PictureBoxSizeMode.Normal;

        //Change message position
        txt.Padding = new Padding(5, 0, 0, 0);
        txt.MaximumSize = new System.Drawing.Size(0, 0);
        //Change button position  
        panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
        // Each alert adds 35 pixels of height and 10 of width, e.g. noOfAlerts = 3 gives a 530 x
        // 305 form.
        hieghtWidth = hieghtWidth + (35 * noOfAlerts);
        extendedWidth = extendedWidth + (10 * noOfAlerts);

        this.Size = new System.Drawing.Size(extendedWidth, hieghtWidth);
        // The message is capped at 400 wide and 100 less than the form height (205 for the example
        // above), leaving room for the button panel.
        txt.MaximumSize = new System.Drawing.Size(400, hieghtWidth - 100);
        txt.Text = string.Empty;
        txt.Text = msg;
        //Yes button   
        BtnYes.Visible = false;
        //No button
        BtnNo.Visible = false;

        //NoOkCancel button
        if (NoOkCancel == string.Empty)
        {
          BtnNoOKCancel.Visible = false;
        }
        else
        {
          BtnNoOKCancel.Visible = true;
          BtnNoOKCancel.Location = new System.Drawing.Point(200, 8);
          BtnNoOKCancel.Text = NoOkCancel;
        }
        picTitle.Visible = true;
        log.Debug("Before ShowDialog");
        this.ShowDialog();
      }
      catch (Exception ex)
      {
        log.Error("ShowPanicAndContactFormAlert ===>" + ex.Message.ToString() + "Error StackTrace: " + ex.StackTrace.ToString());
      }
      return 1;
    }

    /// <summary>
    /// Modal notice sized for a list of hotkeys; always returns 1.
    /// </summary>
    public int Show(string msg, string NoOkCancel, string Yes, int HotKeyCount)
    {
      try
      {
        log.Info("FormCustomMessageBox => Show(yes, no noOkCancle hotKeyCount) Hotkey exist");
        int extendedHieght = 273;
        //Change picture
        picTitle.Size = new System.Drawing.Size(70, 70);
        picTitle.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
        picTitle.SizeMode = PictureBoxSizeMode.Normal;
        //Change message position
        txt.Padding = new Padding(5, 0, 0, 0);
        //change border style
        FormBorderStyle = FormBorderStyle.Fixed3D;
        txt.MaximumSize = new System.Drawing.Size(0, 0);
        // With AutoSize on, the form can still grow past the computed size to fit its controls.
        AutoSize = true;
        panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
        // Each hotkey adds 15 pixels to a 273-pixel base, e.g. 4 hotkeys give 755 x 333.
        extendedHieght = extendedHieght + (15 * HotKeyCount);

        this.Size = new System.Drawing.Size(755, extendedHieght);
        txt.Text = string.Empty;
        txt.Text = msg;
        //Yes button   
        BtnYes.Visible = false;
        //No button
        BtnNo.Visible = false;

        //NoOkCancel button
        if (NoOkCancel == string.Empty)
        {
          BtnNoOKCancel.Visible = false;
        }
        else
        {
          BtnNoOKCancel.Visible = true;
          // Unlike the other single-button layouts, the button keeps its designer position.
          BtnNoOKCancel.Text = NoOkCancel;
        }
        picTitle.Visible = true;
        log.Debug("Before ShowDialog");
        this.ShowDialog();
      }
      catch (Exception ex)
      {
        log.Error("ShowPanicAndContactFormAlert ===>" + ex.Message.ToString() + "Error StackTrace: " + ex.StackTrace.ToString());
      }
      return 1;
    }

    #endregion

    #region EventHandlers

    /// <summary>
    /// Stores "no" before closing so the bool Show returns false once ShowDialog returns.
    /// </summary>
    private void BtnNo_Click(object sender, EventArgs e)
    {
      log.Info("FormCustomMessageBox => BtnNo_Click() ");
      flagRes = false;
      Close();
    }

    /// <summary>
    /// Stores "yes" before closing so the bool Show returns true once ShowDialog returns.
    /// </summary>
    private void BtnYes_Click(object sender, EventArgs e)
    {
      log.Info("FormCustomMessageBox => BtnYes_Click() ");
      flagRes = true;
      Close();
    }

    /// <summary>
    /// Closes without touching flagRes, so the stored result is left as it was.
    /// </summary>
    private void btnNOKCancle_Click(object sender, EventArgs e)
    {
      log.Info("FormCustomMessageBox => btnNOKCancle_Click() ");
      Close();
    }

    /// <summary>
    /// Runs before the form is first displayed, raising it above other windows.
    /// </summary>
    private void FormCustomMessageBox_Load(object sender, EventArgs e)
    {
      BringToFront();
    }

    /// <summary>
    /// Private helper used at load: makes the form top-most, activates it and gives it focus; any
    /// failure is only logged.
    /// </summary>
    private void BringToFront()
    {
      try
      {
        log.Debug("BringToFront()");
        this.TopLevel = true;
        this.TopMost = true;
        this.Activate();
        Focus();
      }
      catch (Exception ex)
      {
        log.Error("BringToFront() ======>" + ex.Message.ToString() + "Error StackTrace: " + ex.StackTrace.ToString());
      }
    }

    /// <summary>
    /// Logs the result held at closing time; closing is never cancelled here.
    /// </summary>
    private void FormCustomMessageBox_FormClosing(object sender, FormClosingEventArgs e)
    {
      CloseReason closeReason = e.CloseReason;
      log.Info("FormCustomMessageBox_FormClosing ====>" + flagRes.ToString());
      log.Info("FormCustomMessageBox_FormClosing ====>exit");
    }

    private void FormCustomMessageBox_FormClosed(object sender, FormClosedEventArgs e)
    {
    }
    #endregion
  }
}
