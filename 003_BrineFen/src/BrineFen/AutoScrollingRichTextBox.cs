namespace BrineFen
{
    using System;
    using System.Windows.Forms;

    /// <summary>
    /// This is a text area that is always "auto-scrolled" to the bottom.
    /// In other words, if messages are being appended in a loop to the bottom of the text area,
    /// new lines are auto-scrolled to the bottom so the user is able to see the latest message
    /// as it is appended. In other words, you dont have to use the scrollbar to move the "cursor"
    /// down to find the latest message appended recently.
    /// </summary>
    public partial class AutoScrollingRichTextBox : UserControl
    {
        /// <summary>
        /// The default constructor.
        /// </summary>
        public AutoScrollingRichTextBox()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// AppendText adds messages into the rich text box.
        /// </summary>
        /// <param name="message">The message to add to the rich text box</param>
        public void AppendText(string message)
        {
            // Callers may append from a worker thread; the call is marshalled back to the UI
            // thread because the control can only be touched there.
            if (this._txtRichTextBox.InvokeRequired)
            {
                // Invoke blocks the calling thread until the UI thread has appended the text, so a
                // busy UI thread stalls the producer.
                this._txtRichTextBox.Invoke(new AppendTextCallback(this.AppendText), new object[] { message });
            }
            else
            {
                this._txtRichTextBox.AppendText(message);
                // Moving the caret to the end before ScrollToCaret is what keeps the newest line
                // in view; without it the box stays at the old position.
                this._txtRichTextBox.SelectionStart = this._txtRichTextBox.Text.Length;
                this._txtRichTextBox.ScrollToCaret();
                // Forces an immediate repaint so lines appended in a tight loop show up before the
                // loop yields to the message pump.
                this._txtRichTextBox.Refresh();
            }
        }

        /// <summary>
        /// Clear removes all text from the rich text box.
        /// </summary>
        public void Clear()
        {
            if (this._txtRichTextBox.InvokeRequired)
            {
                this._txtRichTextBox.Invoke(new ClearCallback(this.Clear));
            }
            else
            {
                this._txtRichTextBox.Clear();
                // After clearing, the length is zero, so this resets the caret and scroll to the
                // top.
                this._txtRichTextBox.SelectionStart = this._txtRichTextBox.Text.Length;
                this._txtRichTextBox.ScrollToCaret();
                this._txtRichTextBox.Refresh();
            }
        }

        /// <summary>
        /// Gets or sets the Text property of the inner rich text box.
        /// </summary>
        public override String Text
        {
            get
            {
                return this._txtRichTextBox.Text;
            }

            set
            {
                // Setting Text does not marshal to the UI thread and does not scroll, unlike
                // AppendText.
                this._txtRichTextBox.Text = value;
            }
        }

        /// <summary>
        /// Delegate types used only to re-enter the methods above on the UI thread.
        /// </summary>
        private delegate void AppendTextCallback(string message);

        private delegate void ClearCallback();
    }
}
