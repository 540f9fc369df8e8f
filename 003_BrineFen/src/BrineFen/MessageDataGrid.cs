namespace BrineFen
{
    using System;
    using System.Windows.Forms;
    using ZalroLio;
    using ZalroLio.GaldedorMiddlewareCXF;

    /// <summary>
    /// This control add the grid to the window and contains all of the event handling for the messages including cancel.
    /// </summary>
    public partial class MessageDataGrid : UserControl
    {
        /// <summary>
        /// Holds a connection to the web service.
        /// </summary>
        private GaldedorMiddlewareServiceWse uwGaldedorMiddlewareService;

        /// <summary>
        /// Is true when are connecting to MW.
        /// </summary>
        private bool mGettingScheduledMessages = false;

        /// <summary>
        /// Checked on every tick together with the in-flight flag; when false the timer keeps
        /// running but no request is made.
        /// </summary>
        private bool mIsEnabled = true;

        /// <summary>
        /// Interval used after the first tick; it overrides the designer's Interval of 10000 once a
        /// tick has run.
        /// </summary>
        private int updateInterval = 5000;

        /// <summary>
        /// The default constructor.
        /// </summary>
        public MessageDataGrid()
        {
            this.InitializeComponent();

            // The proxy is created in the constructor, so the designer also creates one whenever
            // it hosts this control.
            this.uwGaldedorMiddlewareService = ZalroLioHelper.getGaldedorMiddlewareServiceProxy();

            // The completion handler is subscribed once here; every async request, from the timer
            // or after a cancel, reports through it.
            this.uwGaldedorMiddlewareService.getUnexpiredScheduledGaldedorMessagesCompleted += this.onGetUnexpiredScheduledGaldedorMessageCompleted;
            this.Load += this.OnMessageDataGridLoad;
        }

        /// <summary>
        /// Calling this function updates the middleware URL being used.
        /// </summary>
        /// <param name="pMiddlewareURL">the new middleware endpoint address</param>
        public void setMiddlewareServiceURL(String pMiddlewareURL)
        {
            this.uwGaldedorMiddlewareService.Url = pMiddlewareURL;
        }

        /// <summary>
        /// The data gird load event in case we need to manipulate the control.
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Empty event args.</param>
        private void OnMessageDataGridLoad(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Starts the timer so the grid will check for updated messages periodically.
        /// </summary>
        public void start()
        {
            this.updateTimer.Enabled = true;
            // A short first interval makes the first refresh come almost at once;
            // OnUpdateTimerTick then sets the regular interval.
            this.updateTimer.Interval = 50;
        }

        /// <summary>
        /// Application Closes so we can stop the timer.
        /// </summary>
        public void stop()
        {
            this.updateTimer.Enabled = false;
        }

        /// <summary>
        /// Puts the cancel/edit message button events here for the grid in case we need to customise it later.
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Event args.</param>
        private void OnButtonCellClicked(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // The ID is read before the column check, so a click on any cell converts the ID
                // first. A header click gives RowIndex -1 and lands in the
                // ArgumentOutOfRangeException handler.
                int currentSelection = Convert.ToInt32(this.uwMessageStatus[this.ID.Index, e.RowIndex].Value);

                if (e.ColumnIndex == this.CancelButton.Index && this.uwMessageStatus[this.ID.Index, e.RowIndex].Value != null)
                {
                    MessageBox.Show(currentSelection.ToString());
                    CancelGaldedorMessageDto messageToCancel = new CancelGaldedorMessageDto();
                    // This call is synchronous and runs on the UI thread, so the form does not
                    // respond until the service replies.
                    this.uwGaldedorMiddlewareService.deleteScheduledGaldedorMessage(currentSelection, true);
                    // Requests a fresh list right after the delete so the cancelled row disappears
                    // without waiting for the next tick.
                    this.DoUpdateGrid();
                }
                else if (e.ColumnIndex == this.DetailsButton.Index)
                {
                    MessageBox.Show("LOL Button not setup yet.");
                }
            }
            catch (FormatException fe)
            {
                Console.WriteLine("Error converting columns: " + fe);
            }
            catch (ArgumentOutOfRangeException aoore)
            {
                Console.WriteLine("Error with data grid: " + aoore);
            }
            catch (Exception ex)
            {
                writeOut("We currently have no support for this type of window.", ex);
            }
        }

        private static void writeOut(string test)
        {
            MessageBox.Show(
                test,
                "Error",
                MessageBoxButtons.OK,
                MessageBoxIcon.Error);
        }

        private static void writeOut(string pPreamble, Exception pException)
        {
            // Joins the preamble, exception message and stack trace into one line and shows it in
            // an error box.
            writeOut(pPreamble + ": " + pException.Message + " - " + pException.StackTrace);
        }

        private static void writeOut2(string test)
        {
            MessageBox.Show(
                test,
                "Warning",
                MessageBoxButtons.OK,
                MessageBoxIcon.Exclamation);
        }

        private static void writeOut2(string pPreamble, Exception pException)
        {
            writeOut2(pPreamble + ": " + pException.Message + " - " + pException.StackTrace);
        }

        /// <summary>
        /// Helper function that gets the message status.
        /// </summary>
        private void DoUpdateGrid()
        {
            try
            {
                // The flag is set before the request starts so the next tick skips the call while
                // this one is still pending.
                this.mGettingScheduledMessages = true;
                this.uwGaldedorMiddlewareService.getUnexpiredScheduledGaldedorMessagesAsync();
            }
            catch
            {
                // If starting the request throws, the completion event never fires, so the flag is
                // cleared here or no refresh would run again.
                this.mGettingScheduledMessages = false;
            }
        }

        /// <summary>
        /// Called when we have scheduled messages back. We want to update the grid when this event gets called.
        /// </summary>
        /// <param name="sender">Our web service.</param>
        /// <param name="e">Scheduled messages.</param>
        private void onGetUnexpiredScheduledGaldedorMessageCompleted(object sender, getUnexpiredScheduledGaldedorMessagesCompletedEventArgs e)
        {
            // Reading Result rethrows any error from the call. In that case the error is logged
            // and the flag below is still cleared so the timer keeps requesting.
            try
            {
                ScheduledGaldedorMessageDto[] messageList = e.Result;
                this.updateDataGridWithMessages(messageList);
            }
            catch (Exception ex)
            {
                Console.WriteLine("Failed to get scheduled galdedor messages: " + ex);
            }
            this.mGettingScheduledMessages = false;
        }

        /// <summary>
        /// This function actually takes the messages and updates the grid with the item values.
        /// </summary>
        /// <param name="pMessageList"></param>
        private void updateDataGridWithMessages(ScheduledGaldedorMessageDto[] pMessageList)
        {
            if ((pMessageList != null) && (pMessageList.Length > 0))
            {
                // Setting RowCount grows or shrinks the grid to exactly the number of messages, so
                // leftover rows from an earlier, longer list are removed.
                this.uwMessageStatus.RowCount = pMessageList.Length;

                int row = 0;
                foreach (ScheduledGaldedorMessageDto messageInstance in pMessageList)
                {
                    var ID = new DataGridViewTextBoxCell();
                    var name = new DataGridViewTextBoxCell();
                    var message = new DataGridViewTextBoxCell();
                    var expireTime = new DataGridViewTextBoxCell();
                    var nextBroadcast = new DataGridViewTextBoxCell();
                    var cancel = new DataGridViewButtonCell();
                    var details = new DataGridViewButtonCell();
                    var scheduleType = new DataGridViewTextBoxCell();

                    ID.Value = messageInstance.id;
                    name.Value = messageInstance.name;
                    // galdedorMessage must not be null, or this throws while the grid is half
                    // filled.
                    message.Value = messageInstance.galdedorMessage.text;

                    DateTime startTime = messageInstance.startTime;
                    // Times are converted to local time for display, on the assumption that the
                    // service sends them in UTC or with a kind set.
                    startTime = startTime.ToLocalTime();
                    expireTime.Value = startTime;

                    // MinValue means no next broadcast, so the cell is left empty rather than
                    // showing year 0001.
                    if (messageInstance.nextBroadcastTime != DateTime.MinValue)
                    {
                        DateTime nextBroadcastTime = messageInstance.nextBroadcastTime;
                        nextBroadcastTime = nextBroadcastTime.ToLocalTime();
                        nextBroadcast.Value = nextBroadcastTime;
                    }
                    cancel.Value = "Cancel";
                    details.Value = "Details";

                    // Compares with the picker's constants, so the two numbering schemes must stay
                    // the same; an unknown value leaves the cell blank.
                    if (messageInstance.scheduleType == ScheduleTypeUC.SCHEDULETYPE_ONCE)
                    {
                        scheduleType.Value = "Once-Off";
                    }
                    else if (messageInstance.scheduleType == ScheduleTypeUC.SCHEDULETYPE_WEEKLY)
                    {
                        scheduleType.Value = "Weekly";
                    }
                    else if (messageInstance.scheduleType == ScheduleTypeUC.SCHEDULETYPE_MONTHLY_ON_DOW)
                    {
                        scheduleType.Value = "Monthly DOW";
                    }
                    else if (messageInstance.scheduleType == ScheduleTypeUC.SCHEDULETYPE_MONTHLY_ON_DOM)
                    {
                        scheduleType.Value = "Monthly DOM";
                    }

                    // Only the values go into the row's own cells: under Mono, assigning a cell object
                    // inserts it and shifts the row's other cells out of their columns.
                    this.uwMessageStatus[this.ID.Index, row].Value = ID.Value;
                    this.uwMessageStatus[this.MessageName.Index, row].Value = name.Value;
                    this.uwMessageStatus[this.MessageText.Index, row].Value = message.Value;
                    this.uwMessageStatus[this.ScheduleType.Index, row].Value = scheduleType.Value;
                    this.uwMessageStatus[this.StartTime.Index, row].Value = expireTime.Value;
                    this.uwMessageStatus[this.NextBroadcastTime.Index, row].Value = nextBroadcast.Value;
                    this.uwMessageStatus[this.CancelButton.Index, row].Value = cancel.Value;
                    this.uwMessageStatus[this.DetailsButton.Index, row].Value = details.Value;
                    row++;
                }
            }
            else
            {
                var ID = new DataGridViewTextBoxCell();
                var name = new DataGridViewTextBoxCell();
                var message = new DataGridViewTextBoxCell();
                var expireTime = new DataGridViewTextBoxCell();
                var nextBroadcast = new DataGridViewTextBoxCell();
                var cancel = new DataGridViewButtonCell();
                var details = new DataGridViewButtonCell();
                var scheduleType = new DataGridViewTextBoxCell();
                // With no data the grid shows one placeholder row with an empty ID. Clicking its
                // Cancel button sends no delete, since the ID is empty.
                message.Value = "No Messages Currently Scheduled";

                int row = 0;
                this.uwMessageStatus.RowCount = 1;

                this.uwMessageStatus[this.ID.Index, row].Value = ID.Value;
                this.uwMessageStatus[this.MessageName.Index, row].Value = name.Value;
                this.uwMessageStatus[this.MessageText.Index, row].Value = message.Value;
                this.uwMessageStatus[this.ScheduleType.Index, row].Value = scheduleType.Value;
                this.uwMessageStatus[this.StartTime.Index, row].Value = expireTime.Value;
                this.uwMessageStatus[this.NextBroadcastTime.Index, row].Value = nextBroadcast.Value;
                this.uwMessageStatus[this.CancelButton.Index, row].Value = cancel.Value;
                this.uwMessageStatus[this.DetailsButton.Index, row].Value = details.Value;
            }

            this.uwMessageStatus.AutoResizeColumns();
        }

        /// <summary>
        /// Gets or sets the interval in milliseconds between grid updates.
        /// </summary>
        public int GridUpdateInterval
        {
            get
            {
                return this.updateInterval;
            }

            set
            {
                this.updateInterval = value;
            }
        }

        /// <summary>
        /// Called when we need to update the grid outside of the normal timer interval.
        /// </summary>
        public void forceUpdate()
        {
            // Shortening the interval makes the next tick come almost at once; the tick then
            // restores GridUpdateInterval.
            this.updateTimer.Interval = 50;
        }

        /// <summary>
        /// Called when the timer is updated.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnUpdateTimerTick(object sender, EventArgs e)
        {
            try
            {
                // Skips the call while a request is in flight, so slow replies do not pile up into
                // overlapping async calls.
                if ((this.uwGaldedorMiddlewareService != null) && this.mIsEnabled && !this.mGettingScheduledMessages)
                {
                    this.DoUpdateGrid();
                }

                // The interval is reset on every tick, so a change to GridUpdateInterval takes
                // effect after the next tick.
                this.updateTimer.Interval = this.GridUpdateInterval;
            }
            catch (Exception ex)
            {
                Console.WriteLine("Failed to update scheduled galdedor message status: " + ex);
            }
        }
    }
}
