/*
 * A modal text prompt with OK and Cancel, reached only through the static ShowInputDialog
 * overloads, all of which forward to the five-argument form. That form sets the title, prompt and
 * initial text, then resizes the label and window to fit the prompt. It shows the dialog in a loop
 * until the user cancels or enters text that parses as the requested ColumnDataType. The dialog is
 * disposed before the result is returned.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

public sealed class InputDialog : Form
{
    public TextBox inputBox;
    /// <summary>
    /// Keeps the initial text so that a cancelled dialog can still hand it back. When it is empty,
    /// cancel yields an empty string.
    /// </summary>
    private string defaultValue = string.Empty;
    private Button okButton;
    private Button cancelButton;
    private IContainer components;
    private Label promptLabel;

    /// <summary>
    /// The constructor is private, so instances come only from ShowInputDialog.
    /// </summary>
    private InputDialog()
    {
        this.InitializeComponent();
        this.Text = Application.ProductName;
    }
    public static DialogResult ShowInputDialog(out string value)
    {
        return InputDialog.ShowInputDialog(null, null, null, out value, ColumnDataType.Any);
    }
    public static DialogResult ShowInputDialog(out string value, ColumnDataType dataType)
    {
        return InputDialog.ShowInputDialog(null, null, null, out value, dataType);
    }
    public static DialogResult ShowInputDialog(string title, out string value)
    {
        return InputDialog.ShowInputDialog(title, null, null, out value, ColumnDataType.Any);
    }
    public static DialogResult ShowInputDialog(string title, out string value, ColumnDataType dataType)
    {
        return InputDialog.ShowInputDialog(title, null, null, out value, dataType);
    }
    public static DialogResult ShowInputDialog(string title, string prompt, out string value)
    {
        return InputDialog.ShowInputDialog(title, prompt, null, out value, ColumnDataType.Any);
    }
    public static DialogResult ShowInputDialog(string title, string prompt, out string value, ColumnDataType dataType)
    {
        return InputDialog.ShowInputDialog(title, prompt, null, out value, dataType);
    }
    public static DialogResult ShowInputDialog(string title, string prompt, string initialValue, out string value, ColumnDataType dataType)
    {
        InputDialog dialog = new InputDialog();
        // A null or empty title falls back to the product name.
        if (string.IsNullOrEmpty(title))
        {
            dialog.Text = Application.ProductName;
        }
        else
        {
            dialog.Text = title;
        }
        // Without a prompt the label keeps its designer text.
        if (!string.IsNullOrEmpty(prompt))
        {
            dialog.promptLabel.Text = prompt;
        }
        if (!string.IsNullOrEmpty(initialValue))
        {
            // The initial text goes into both the text box and defaultValue.
            dialog.defaultValue = dialog.inputBox.Text = initialValue;
        }
        // The prompt is measured while wrapped to the client width minus 20 pixels, so a long
        // prompt reports the height of several lines.
        Graphics graphics = dialog.promptLabel.CreateGraphics();
        string text = prompt;
        Font font = dialog.promptLabel.Font;
        Rectangle rectangle = dialog.ClientRectangle;
        Size size = graphics.MeasureString(text, font, rectangle.Width - 20).ToSize();
        graphics.Dispose();
        // When the prompt needs more height than the label has, 4 pixels are added to the measured
        // size.
        if (size.Height > dialog.promptLabel.Height)
        {
            size.Width += 4;
            size.Height += 4;
        }
        Label label = dialog.promptLabel;
        rectangle = dialog.ClientRectangle;
        label.Width = rectangle.Width - 20;
        // The label grows to fit but never drops below its designer height of 14.
        dialog.promptLabel.Height = Math.Max(dialog.promptLabel.Height, size.Height);
        int margin = 2;
        // The client height changes by the gap between the label bottom plus a 2-pixel margin and
        // the text box top. Both branches use the same formula, and a negative gap shrinks the
        // window. In designer units, a prompt measured at 40 becomes 44, the label ends at 10 + 44
        // + 2 = 56, and the window grows by 56 − 27 = 29. Because the text box and buttons are
        // anchored to the bottom, they move down with it.
        if (dialog.promptLabel.Top + dialog.promptLabel.Height + margin > dialog.inputBox.Top)
        {
            InputDialog grown = dialog;
            Size clientSize = dialog.ClientSize;
            int width = clientSize.Width;
            clientSize = dialog.ClientSize;
            grown.ClientSize = new Size(width, clientSize.Height + (dialog.promptLabel.Top + dialog.promptLabel.Height + margin - dialog.inputBox.Top));
        }
        else if (dialog.promptLabel.Top + dialog.promptLabel.Height + margin < dialog.inputBox.Top)
        {
            InputDialog shrunk = dialog;
            Size clientSize = dialog.ClientSize;
            int width2 = clientSize.Width;
            clientSize = dialog.ClientSize;
            shrunk.ClientSize = new Size(width2, clientSize.Height + (dialog.promptLabel.Top + dialog.promptLabel.Height + margin - dialog.inputBox.Top));
        }
        value = string.Empty;
        DialogResult dialogResult = DialogResult.None;
        // A failed validation sets dialogResult back to None, which shows the same dialog again
        // with its text intact. Any result other than OK ends the loop. That result returns the
        // initial text if one was given, and an empty string otherwise.
        while (dialogResult == DialogResult.None)
        {
            dialogResult = dialog.ShowDialog();
            if (dialogResult == DialogResult.OK)
            {
                value = dialog.inputBox.Text;
                // ColumnDataType.Any skips validation. On a failed check, a message box names the
                // type and focus goes back to the text box.
                if (dataType != ColumnDataType.Any && !dialog.IsValidInput(dataType))
                {
                    value = string.Empty;
                    dialogResult = DialogResult.None;
                    MessageBox.Show(dialog, StringLookup.zt(-1634810128) + dataType + StringLookup.zt(-1634810345));
                    dialog.inputBox.Select();
                }
            }
            else if (string.IsNullOrEmpty(dialog.defaultValue))
            {
                value = string.Empty;
            }
            else
            {
                value = dialog.defaultValue;
            }
        }
        if (dialog != null)
        {
            dialog.Dispose();
        }
        return dialogResult;
    }
    /// <summary>
    /// Checks the text by calling the matching Parse method with the current culture, and any
    /// exception counts as invalid. For example, Byte accepts 255 but rejects 256, and Char accepts
    /// exactly one character. A type with no case returns false, and the caller never passes Any
    /// here.
    /// </summary>
    private bool IsValidInput(ColumnDataType dataType)
    {
        bool result = false;
        switch (dataType)
        {
            case ColumnDataType.Boolean:
                try
                {
                    bool.Parse(this.inputBox.Text);
                    result = true;
                }
                catch
                {
                }
                break;
            case ColumnDataType.Byte:
                try
                {
                    byte.Parse(this.inputBox.Text);
                    result = true;
                }
                catch
                {
                }
                break;
            case ColumnDataType.Char:
                try
                {
                    char.Parse(this.inputBox.Text);
                    result = true;
                }
                catch
                {
                }
                break;
            case ColumnDataType.Date:
                try
                {
                    DateTime.Parse(this.inputBox.Text);
                    result = true;
                }
                catch
                {
                }
                break;
            case ColumnDataType.Decimal:
                try
                {
                    decimal.Parse(this.inputBox.Text);
                    result = true;
                }
                catch
                {
                }
                break;
            case ColumnDataType.Double:
                try
                {
                    double.Parse(this.inputBox.Text);
                    result = true;
                }
                catch
                {
                }
                break;
            case ColumnDataType.Float:
                try
                {
                    float.Parse(this.inputBox.Text);
                    result = true;
                }
                catch
                {
                }
                break;
            case ColumnDataType.Int16:
                try
                {
                    short.Parse(this.inputBox.Text);
                    result = true;
                }
                catch
                {
                }
                break;
            case ColumnDataType.Int32:
                try
                {
                    int.Parse(this.inputBox.Text);
                    result = true;
                }
                catch
                {
                }
                break;
            case ColumnDataType.Int64:
                try
                {
                    long.Parse(this.inputBox.Text);
                    result = true;
                }
                catch
                {
                }
                break;
            case ColumnDataType.UInt16:
                try
                {
                    ushort.Parse(this.inputBox.Text);
                    result = true;
                }
                catch
                {
                }
                break;
            case ColumnDataType.UInt32:
                try
                {
                    uint.Parse(this.inputBox.Text);
                    result = true;
                }
                catch
                {
                }
                break;
            case ColumnDataType.UInt64:
                try
                {
                    ulong.Parse(this.inputBox.Text);
                    result = true;
                }
                catch
                {
                }
                break;
        }
        return result;
    }
    /// <summary>
    /// Focus goes to the text box on load so the user can type at once.
    /// </summary>
    private void OnDialogLoad(object sender, EventArgs args)
    {
        this.inputBox.Focus();
    }
    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            if (this.components != null)
            {
                this.components.Dispose();
            }
        }
        base.Dispose(disposing);
    }
    /// <summary>
    /// OK and Cancel are set as the Accept and Cancel buttons, so Enter and Escape close the dialog
    /// with those results. The text box and both buttons are anchored to the bottom, which lets the
    /// resize in ShowInputDialog push them below a taller prompt.
    /// </summary>
    private void InitializeComponent()
    {
        this.okButton = new Button();
        this.cancelButton = new Button();
        this.inputBox = new TextBox();
        this.promptLabel = new Label();
        this.SuspendLayout();
        this.okButton.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
        this.okButton.DialogResult = DialogResult.OK;
        this.okButton.FlatStyle = FlatStyle.System;
        this.okButton.Location = new Point(126, 63);
        this.okButton.Name = StringLookup.zt(-1634810353);
        this.okButton.Size = new Size(75, 23);
        this.okButton.TabIndex = 0;
        this.okButton.Text = StringLookup.zt(-1634810309);
        this.cancelButton.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
        this.cancelButton.DialogResult = DialogResult.Cancel;
        this.cancelButton.FlatStyle = FlatStyle.System;
        this.cancelButton.Location = new Point(210, 63);
        this.cancelButton.Name = StringLookup.zt(-1634810316);
        this.cancelButton.Size = new Size(75, 23);
        this.cancelButton.TabIndex = 1;
        this.cancelButton.Text = StringLookup.zt(-1634810332);
        this.inputBox.Anchor = (AnchorStyles.Left | (AnchorStyles.Bottom | AnchorStyles.Right));
        this.inputBox.Location = new Point(11, 27);
        this.inputBox.Name = StringLookup.zt(-1634810287);
        this.inputBox.Size = new Size(270, 20);
        this.inputBox.TabIndex = 0;
        this.promptLabel.Font = new Font(StringLookup.zt(-1634810304), 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
        this.promptLabel.Location = new Point(10, 10);
        this.promptLabel.Name = StringLookup.zt(-1634810244);
        this.promptLabel.Size = new Size(62, 14);
        this.promptLabel.TabIndex = 2;
        this.promptLabel.Text = StringLookup.zt(-1634810260);
        this.AcceptButton = this.okButton;
        this.AutoScaleBaseSize = new Size(5, 13);
        this.CancelButton = this.cancelButton;
        this.ClientSize = new Size(292, 92);
        this.ControlBox = false;
        this.Controls.Add(promptLabel);
        this.Controls.Add(inputBox);
        this.Controls.Add(cancelButton);
        this.Controls.Add(okButton);
        this.Font = new Font(StringLookup.zt(-1634810304), 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
        this.FormBorderStyle = FormBorderStyle.FixedDialog;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = StringLookup.zt(-1634809963);
        this.ShowInTaskbar = false;
        this.StartPosition = FormStartPosition.CenterParent;
        this.Text = StringLookup.zt(-1634809963);
        this.Load += new EventHandler(this.OnDialogLoad);
        this.ResumeLayout(false);
        this.PerformLayout();
    }
}
