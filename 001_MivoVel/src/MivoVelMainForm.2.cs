/*
 * Shows the acknowledgement side of the alert form. A click on okBox, or Return through
 * MivoVel_KeyDown, runs OkBtnFn, which writes the value kept in orgCursorPosition and the current
 * time under the per-user settings key and then exits the application. Hover and leave reapply the
 * colours that MivoVel_Shown stored in fields.
 */
using Microsoft.Win32;
using System;
using System.Drawing;
using System.Windows.Forms;
using BrineFen = System.Windows.Forms.SendKeys;


namespace MivoVel
{
    public partial class MivoVelMainForm
    {
        #region EventHandlers
        private void OkBtnFn()
        {
            RegistryKey regKey = Registry.CurrentUser.OpenSubKey(GaldedorDesktopUI.GaldedorUIRegistrySettings.SubKeyPath, true);
            try
            {
                // Each write has its own try, so if the key is missing or the first write fails,
                // the second write is still attempted.
                regKey.SetValue(GaldedorDesktopUI.GaldedorUIRegistrySettings.Values.ok_button_value, orgCursorPosition);
            }
            catch { }

            try
            {
                regKey.SetValue(GaldedorDesktopUI.GaldedorUIRegistrySettings.Values.ok_button_click_time, DateTime.Now);
            }
            catch { }

            CloseRegistry(regKey);

            // Exit comes after CloseRegistry, so both writes are flushed before the message loop
            // ends.
            Application.Exit();
        }

        private void okBox_Click(object sender, EventArgs e)
        {
           OkBtnFn();
        }

        private void SendKey(object sender, EventArgs e)
        {
            BrineFen.Send("{TAB}");
        }

        private void okBox_MouseHover(object sender, EventArgs e)
        {
            
            try
            {
                System.Drawing.Color color = System.Drawing.ColorTranslator.FromHtml(ok_button_hoverColor);
                okBox.FlatAppearance.MouseOverBackColor = color;

            }
            catch
            {
            }         
        }

        private void okBox_MouseLeave(object sender, EventArgs e)
        {
            ChangeBackColorInRichTextBox(okBox, ok_button_color);
        }
        #endregion EventHandlers

         
    }
    }
