/*
 * Tracks which of four radio buttons is checked, as an integer schedule type that callers read
 * with getScheduleType. Each button's CheckedChanged handler writes its own constant into one
 * shared field, and the message grid maps the same constants back to display names.
 */
namespace BrineFen
{
    using System;
    using System.Windows.Forms;

    /// <summary>
    /// This user control was created to hold the schedule information in one place so that we can reuse it better in other applications.
    /// </summary>
    [System.ComponentModel.Category("asdf")]
    public partial class ScheduleTypeUC : UserControl
    {
        /// <summary>
        /// The message grid compares against these values 0 to 3 to choose its labels, so changing
        /// a value changes both controls.
        /// </summary>
        public const int SCHEDULETYPE_ONCE = 0;
        public const int SCHEDULETYPE_WEEKLY = 1;
        public const int SCHEDULETYPE_MONTHLY_ON_DOW = 2;
        public const int SCHEDULETYPE_MONTHLY_ON_DOM = 3;

        /// <summary>
        /// Starts as once-off to match the button checked in the designer. That button's Checked is
        /// set before its handler is attached, so the handler never fires for it.
        /// </summary>
        int scheduleType = SCHEDULETYPE_ONCE;

        public ScheduleTypeUC()
        {
            InitializeComponent();
        }

        private void OnOnceSelectionChanged(object sender, EventArgs e)
        {
            // CheckedChanged also fires on the button being unchecked, so only the newly checked
            // button writes the field.
            if (this.rbOnceSelection.Checked)
            {                
                scheduleType = SCHEDULETYPE_ONCE;
            }
        }

        private void OnWeeklySelectionChanged(object sender, EventArgs e)
        {
            // This is the button whose text reads Weekly, despite its field name.
            if (this.rbMonthlyOnDOWSelection.Checked)
            {
                scheduleType = SCHEDULETYPE_WEEKLY;
            }
        }

        private void OnMonthlyOnDOWSelectionChanged(object sender, EventArgs e)
        {
            if (this.rbWeeklySelection.Checked)
            {
                scheduleType = SCHEDULETYPE_MONTHLY_ON_DOW;
            }
        }

        private void OnMonthlyOnDOMSelectionChanged(object sender, EventArgs e)
        {
            if (this.rbMonthlyOnDOMSelection.Checked)
            {
                scheduleType = SCHEDULETYPE_MONTHLY_ON_DOM;
            }
        }

        public int getScheduleType()
        {
            return scheduleType;
        }
    }
}
