namespace BrineFen
{
    partial class ScheduleTypeUC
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
            this.rbMonthlyOnDOWSelection = new System.Windows.Forms.RadioButton();
            this.rbMonthlyOnDOMSelection = new System.Windows.Forms.RadioButton();
            this.rbOnceSelection = new System.Windows.Forms.RadioButton();
            this.rbWeeklySelection = new System.Windows.Forms.RadioButton();
            this.SuspendLayout();
            // 
            // rbMonthlyOnDOWSelection
            // 
            this.rbMonthlyOnDOWSelection.AutoSize = true;
            this.rbMonthlyOnDOWSelection.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbMonthlyOnDOWSelection.Location = new System.Drawing.Point(3, 26);
            this.rbMonthlyOnDOWSelection.Name = "rbMonthlyOnDOWSelection";
            this.rbMonthlyOnDOWSelection.Size = new System.Drawing.Size(60, 17);
            this.rbMonthlyOnDOWSelection.TabIndex = 8;
            this.rbMonthlyOnDOWSelection.Text = "Weekly";
            this.rbMonthlyOnDOWSelection.UseVisualStyleBackColor = true;
            this.rbMonthlyOnDOWSelection.CheckedChanged += new System.EventHandler(this.OnWeeklySelectionChanged);
            // 
            // rbMonthlyOnDOMSelection
            // 
            this.rbMonthlyOnDOMSelection.AutoSize = true;
            this.rbMonthlyOnDOMSelection.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbMonthlyOnDOMSelection.Location = new System.Drawing.Point(3, 72);
            this.rbMonthlyOnDOMSelection.Name = "rbMonthlyOnDOMSelection";
            this.rbMonthlyOnDOMSelection.Size = new System.Drawing.Size(301, 17);
            this.rbMonthlyOnDOMSelection.TabIndex = 10;
            this.rbMonthlyOnDOMSelection.Text = "Monthly on the date of Message Start Time (e.x. 15th at 1:30pm)";
            this.rbMonthlyOnDOMSelection.UseVisualStyleBackColor = true;
            this.rbMonthlyOnDOMSelection.CheckedChanged += new System.EventHandler(this.OnMonthlyOnDOMSelectionChanged);
            // 
            // rbOnceSelection
            // 
            this.rbOnceSelection.AutoSize = true;
            this.rbOnceSelection.Checked = true;
            this.rbOnceSelection.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbOnceSelection.Location = new System.Drawing.Point(3, 3);
            this.rbOnceSelection.Name = "rbOnceSelection";
            this.rbOnceSelection.Size = new System.Drawing.Size(102, 17);
            this.rbOnceSelection.TabIndex = 7;
            this.rbOnceSelection.TabStop = true;
            this.rbOnceSelection.Text = "Once-Off Event";
            this.rbOnceSelection.UseVisualStyleBackColor = true;
            this.rbOnceSelection.CheckedChanged += new System.EventHandler(this.OnOnceSelectionChanged);
            // 
            // rbWeeklySelection
            // 
            this.rbWeeklySelection.AutoSize = true;
            this.rbWeeklySelection.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbWeeklySelection.Location = new System.Drawing.Point(3, 49);
            this.rbWeeklySelection.Name = "rbWeeklySelection";
            this.rbWeeklySelection.Size = new System.Drawing.Size(276, 17);
            this.rbWeeklySelection.TabIndex = 9;
            this.rbWeeklySelection.Text = "Monthly on the day of week of Message Start Time (e.x. 1st Thur)";
            this.rbWeeklySelection.UseVisualStyleBackColor = true;
            this.rbWeeklySelection.CheckedChanged += new System.EventHandler(this.OnMonthlyOnDOWSelectionChanged);
            // 
            // ScheduleTypeUC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.rbMonthlyOnDOWSelection);
            this.Controls.Add(this.rbMonthlyOnDOMSelection);
            this.Controls.Add(this.rbOnceSelection);
            this.Controls.Add(this.rbWeeklySelection);
            this.Name = "ScheduleTypeUC";
            this.Size = new System.Drawing.Size(303, 100);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.RadioButton rbMonthlyOnDOWSelection;
        private System.Windows.Forms.RadioButton rbMonthlyOnDOMSelection;
        private System.Windows.Forms.RadioButton rbOnceSelection;
        private System.Windows.Forms.RadioButton rbWeeklySelection;



    }
}
