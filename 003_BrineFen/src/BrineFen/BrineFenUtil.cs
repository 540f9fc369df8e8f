using System.Windows.Forms;
using ZalroLio.GaldedorMiddlewareCXF;

namespace BrineFen
{
    public class BrineFenUtil
    {
        /// <summary>
        /// Fills the combo box with the profile objects and shows each one by its description
        /// member. Selection always lands on index 0.
        /// </summary>
        public static void populateAlertProfileComboBox(ComboBox pComboBox, AlertProfileDto[] pAlertProfiles)
        {
            if (pAlertProfiles != null && pAlertProfiles.Length != 0)
            {
                pComboBox.Items.Clear();
                pComboBox.DisplayMember = "description";

                // copy each element into the combo box
                foreach (AlertProfileDto ap in pAlertProfiles)
                {
                    pComboBox.Items.Add(ap);
                }
            }
            else
            {
                // The list is cleared on this path too, so only this text remains.
                pComboBox.Items.Clear();
                pComboBox.Items.Add("No alert profiles available.");
            }
            
            // When no profiles were given, index 0 is the placeholder text, so a selected
            // item can be a string and not a profile.
            pComboBox.SelectedIndex = 0;
        }

        /// <summary>
        /// Same pattern as the alert profile list, but items are shown by their name member.
        /// </summary>
        public static void populateMessageTypesComboBox(ComboBox pComboBox, MessageTypeDto[] pMessageTypes)
        {
            if (pMessageTypes != null && pMessageTypes.Length != 0)
            {
                pComboBox.Items.Clear();
                pComboBox.DisplayMember = "name";

                // copy each element into the combo box
                foreach (MessageTypeDto mt in pMessageTypes)
                {
                    pComboBox.Items.Add(mt);
                }
            }
            else
            {
                // Cleared here as well, so only this placeholder remains.
                pComboBox.Items.Clear();
                pComboBox.Items.Add("No message types available.");
            }
            
            pComboBox.SelectedIndex = 0;
        }
    }
}
