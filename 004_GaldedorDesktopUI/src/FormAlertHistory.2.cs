using System;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using Galdedor.PKI;
using System.Reflection;

namespace Galdedor.DesktopUI
{
    /// <summary>
    /// Owns the single current alert window, either a pop-up or a ticker.
    /// </summary>
    public static class FormAlertHistory
    {

        static Galdedor.DesktopUI.FormInfoMessaging formInfoMessaging;
        static Galdedor.DesktopUI.FormTickerMode formTicker;

        /// <summary>
        /// Replaces any current alert with a new one built from the message properties.
        /// </summary>
        public static void FormInfoMessagingAlert(JavaProperties mActiveMsgProps, bool IsScrollMode, int ShowOnMonitor, bool StealFocusOnActivation, int AlertAnimationMillis, int DismissButtonHTMLCloseDelayMilliseconds)
        {
            // Closes any earlier alert of either kind, so at most one alert window is open at a
            // time.
            closeformInfoMessaging();

            string sThMsg = mActiveMsgProps.GetProperty("THMSG");

            //First check if this is a scrollMode issue 
            if (IsScrollMode)
            {
                //this is a ticker message so we need to open the ticker messaging form
                formTicker = new FormTickerMode(StealFocusOnActivation);
                
                //set class memebers of the FormTickerMode from the mActiveMsgProps
                SetClassMembersFromPropertyKeyValuePair(mActiveMsgProps, formTicker);

                //set the show on monitor if needed
                formTicker.ShowOnMonitor = ShowOnMonitor;
                // Zero or less keeps the default placement; the value is still stored on the form.
                if (ShowOnMonitor > 0)
                {
                    FormCommonCode.showOnMonitor(ShowOnMonitor, formTicker);
                }

                //show the form here
                formTicker.Activate();
                formTicker.MyShow();
            }
            else
            {
                //this is not a ticker message so we should open the alert message form

                // Create an instance of a FormInfoMessaging 
                formInfoMessaging = new Galdedor.DesktopUI.FormInfoMessaging(StealFocusOnActivation);

                //set class memebers of the FormInfoMessaging from the mActiveMsgProps
                SetClassMembersFromPropertyKeyValuePair(mActiveMsgProps, formInfoMessaging);

                // Assigned after the property copy so the argument overrides any same-named key in
                // the message.
                formInfoMessaging.ShowOnMonitor = ShowOnMonitor;

                formInfoMessaging.AlertAnimationMillis = AlertAnimationMillis;
                formInfoMessaging.DismissButtonHTMLCloseDelayMilliseconds = DismissButtonHTMLCloseDelayMilliseconds;

                //make sure we have valid html to show in our web browser
                string validHtml = HtmlTemplateValidator.GetHtmlBody(mActiveMsgProps);

                formInfoMessaging.SetHtmlBody(validHtml);

                formInfoMessaging.Activate();
                formInfoMessaging.MyShow();
            }
        }

        static void closeformInfoMessaging()
        {
            if (formInfoMessaging != null)
            {
                // An already disposed form is left in the field; the caller then replaces it with
                // a new form.
                if (!formInfoMessaging.IsDisposed)
                {
                    // Hidden first so the window disappears at once, then closed and disposed to
                    // free its handle.
                    formInfoMessaging.Hide();
                    formInfoMessaging.Close();
                    formInfoMessaging.Dispose();
                    formInfoMessaging = null;
                }
            }

            if (formTicker != null)
            {
                if (!formTicker.IsDisposed)
                {
                    formTicker.Hide();
                    formTicker.Close();
                    formTicker.Dispose();
                    formTicker = null;
                }
            }
        }

        /// <summary>
        /// A missing key means no scroll mode.
        /// </summary>
        static bool IsScrollMode(JavaProperties activeMessage)
        {
            return activeMessage.GetPropertyAsBool("IS_SCROLL_MODE", false);
        }

        /// <summary>
        /// Returns a bool that represents Show in taskbar or not
        /// </summary>
        /// <returns></returns>
        static bool ShowInTaskbar(JavaProperties activeMessage)
        {
            // A missing key means the alert shows on the taskbar.
            return activeMessage.GetPropertyAsBool("SHOW_ON_TASKBAR", true);
        }

        /// <summary>
        /// A method to set the members of a known Form object using the JavaProperties name/key and value pairs
        /// Only looks for the properites contained found in the JavaProperties.  This method must accept any Form Object
        /// known to manage.  Must check what type of Form you are dealing with and make sure you keep the same name/value pair 
        /// naming convention.
        /// </summary>
        /// <param name="inProps"></param>
        /// <param name="outForm"></param>
        static void SetClassMembersFromPropertyKeyValuePair(JavaProperties inProps, Form outForm)
        {
            // A null argument does nothing.
            if (inProps != null && outForm != null)
            {
                foreach(string key in inProps.Keys)
                {
                    //get the type of the form
                    System.Type MyTypeOfTheForm = outForm.GetType();

                    try
                    {
                        //get a property infor object of this member of the class
                        PropertyInfo MemberOfTheClassProperty = MyTypeOfTheForm.GetProperty(key);

                        // A key with no public property of that name gives null here, so this line
                        // throws and the catch below logs and skips the key.
                        Console.WriteLine(MemberOfTheClassProperty.PropertyType + " " + key);

                        // Reached only when the form also has a public property named
                        // html_display_file, since the line above throws otherwise.
                        if (key.Equals("html_display_file"))
                        {
                            if (outForm is FormInfoMessaging)
                            {
                                // Writes through the static field, not outForm, so the caller must
                                // assign the field to this same form before calling.
                                formInfoMessaging.PlainText = inProps.GetProperty(key);
                            }
                            else if (outForm is FormTickerMode)
                            {
                                formTicker.PlainText = inProps.GetProperty(key);
                            }
                        }
                        else if (key.Equals("ScrollMode") || key.Equals("STEAL_FOCUS"))   //skip over the ScrollMode and STEAL_FOCUS bools because I can't get these private members because they are declared readonly
                        {
                            // These keys are never copied; the constructor argument decides focus
                            // stealing.
                            continue;
                        }
                        else
                        {
                            // Properties of any other type are left at their current value.
                            if (MemberOfTheClassProperty.PropertyType == typeof(System.String))
                            {
                                MemberOfTheClassProperty.SetValue(outForm, inProps.GetProperty(key), null);
                            }
                            else if (MemberOfTheClassProperty.PropertyType == typeof(System.Int32))
                            {
                                MemberOfTheClassProperty.SetValue(outForm, inProps.GetPropertyAsInt(key), null);
                            }
                            else if (MemberOfTheClassProperty.PropertyType == typeof(System.Boolean))
                            {
                                MemberOfTheClassProperty.SetValue(outForm, inProps.GetPropertyAsBool(key), null);
                            }
                            else if (MemberOfTheClassProperty.PropertyType == typeof(System.Drawing.Color))
                            {
                                // Fallback used when the value does not parse: Black, or Gold for
                                // properties whose name contains "highlight".
                                System.Drawing.Color propColor = System.Drawing.Color.Black;
                                if (MemberOfTheClassProperty.Name.ToLower().Contains("highlight"))
                                {
                                    propColor = System.Drawing.Color.Gold;
                                }
                                try
                                {
                                    // Accepts names and hex, e.g. "#FF0000" gives red; a parse
                                    // exception keeps the fallback colour.
                                    propColor =System.Drawing.ColorTranslator.FromHtml(inProps.GetProperty(key)); 
                                }
                                catch(Exception)
                                { 
                                }
                                MemberOfTheClassProperty.SetValue(outForm, propColor, null);
                            }
                            else if (MemberOfTheClassProperty.PropertyType == typeof(Galdedor.DesktopUI.FormCommonCode.Corner))
                            {
                                // Case-insensitive, so "topleft" matches TopLeft; an unknown name
                                // throws and the outer catch skips the key.
                                Object value = Enum.Parse(typeof(Galdedor.DesktopUI.FormCommonCode.Corner), inProps.GetProperty(key), true);
                                if( value != null)
                                {
                                    MemberOfTheClassProperty.SetValue(outForm, value, null);
                                }
                            }
                            else if (MemberOfTheClassProperty.PropertyType == typeof(System.Windows.Forms.DockStyle))
                            {
                                Object value = Enum.Parse(typeof(System.Windows.Forms.DockStyle), inProps.GetProperty(key), true);
                                if (value != null)
                                {
                                    MemberOfTheClassProperty.SetValue(outForm, value, null);
                                }
                            }
                        }
                    }
                    catch(Exception e)
                    {
                        Console.WriteLine("Unable to set member " + key + " of Alert Window: " + e.Message);
                    }
                }
            }
        }
    }
}
