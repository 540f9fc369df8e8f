namespace BrineFen
{
    partial class MessageDataGrid
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.uwMessageStatus = new System.Windows.Forms.DataGridView();
            this.updateTimer = new System.Windows.Forms.Timer(this.components);
            this.ID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.MessageName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.MessageText = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.StartTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.NextBroadcastTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ScheduleType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CancelButton = new System.Windows.Forms.DataGridViewButtonColumn();
            this.DetailsButton = new System.Windows.Forms.DataGridViewButtonColumn();
            ((System.ComponentModel.ISupportInitialize)(this.uwMessageStatus)).BeginInit();
            this.SuspendLayout();
            // 
            // uwMessageStatus
            // 
            this.uwMessageStatus.AllowUserToAddRows = false;
            this.uwMessageStatus.AllowUserToDeleteRows = false;
            this.uwMessageStatus.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.uwMessageStatus.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ID,
            this.MessageName,
            this.MessageText,
            this.StartTime,
            this.NextBroadcastTime,
            this.ScheduleType,
            this.DetailsButton,
            this.CancelButton});
            this.uwMessageStatus.Dock = System.Windows.Forms.DockStyle.Fill;
            this.uwMessageStatus.GridColor = System.Drawing.Color.DimGray;
            this.uwMessageStatus.Location = new System.Drawing.Point(0, 0);
            this.uwMessageStatus.Name = "uwMessageStatus";
            this.uwMessageStatus.RowHeadersVisible = false;
            this.uwMessageStatus.Size = new System.Drawing.Size(948, 123);
            this.uwMessageStatus.TabIndex = 0;
            this.uwMessageStatus.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.OnButtonCellClicked);
            // 
            // updateTimer
            // 
            this.updateTimer.Interval = 10000;
            this.updateTimer.Tick += new System.EventHandler(this.OnUpdateTimerTick);
            // 
            // ID
            // 
            this.ID.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.ID.HeaderText = "ID";
            this.ID.MaxInputLength = 5;
            this.ID.Name = "ID";
            this.ID.ReadOnly = true;
            this.ID.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.ID.Width = 25;
            // 
            // MessageName
            // 
            this.MessageName.HeaderText = "Name";
            this.MessageName.MaxInputLength = 100;
            this.MessageName.Name = "MessageName";
            this.MessageName.ReadOnly = true;
            // 
            // MessageText
            // 
            this.MessageText.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.MessageText.HeaderText = "Message";
            this.MessageText.Name = "MessageText";
            this.MessageText.ReadOnly = true;
            // 
            // StartTime
            // 
            this.StartTime.HeaderText = "Start Time";
            this.StartTime.Name = "StartTime";
            this.StartTime.ReadOnly = true;
            // 
            // NextBroadcastTime
            // 
            this.NextBroadcastTime.HeaderText = "Next Bdcast";
            this.NextBroadcastTime.Name = "NextBroadcastTime";
            this.NextBroadcastTime.ReadOnly = true;
            // 
            // ScheduleType
            // 
            this.ScheduleType.HeaderText = "Sched. Type";
            this.ScheduleType.Name = "ScheduleType";
            this.ScheduleType.ReadOnly = true;
            // 
            // CancelButton
            // 
            this.CancelButton.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.CancelButton.HeaderText = "Cancel";
            this.CancelButton.Name = "CancelButton";
            this.CancelButton.ReadOnly = true;
            this.CancelButton.ToolTipText = "Cancel the message";
            this.CancelButton.Width = 60;
            // 
            // DetailsButton
            // 
            this.DetailsButton.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.DetailsButton.HeaderText = "Details";
            this.DetailsButton.Name = "DetailsButton";
            this.DetailsButton.ReadOnly = true;
            this.DetailsButton.ToolTipText = "More information";
            this.DetailsButton.Width = 60;
            // 
            // MessageDataGrid
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.uwMessageStatus);
            this.Name = "MessageDataGrid";
            this.Size = new System.Drawing.Size(948, 123);
            ((System.ComponentModel.ISupportInitialize)(this.uwMessageStatus)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.DataGridView uwMessageStatus;
        private System.Windows.Forms.Timer updateTimer;
        private System.Windows.Forms.DataGridViewTextBoxColumn ID;
        private System.Windows.Forms.DataGridViewTextBoxColumn MessageName;
        private System.Windows.Forms.DataGridViewTextBoxColumn MessageText;
        private System.Windows.Forms.DataGridViewTextBoxColumn StartTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn NextBroadcastTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn ScheduleType;
        private System.Windows.Forms.DataGridViewButtonColumn CancelButton;
        private System.Windows.Forms.DataGridViewButtonColumn DetailsButton;


    }
}
