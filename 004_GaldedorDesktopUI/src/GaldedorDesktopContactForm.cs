/*
 * Builds a contact-details form as an HTML page from the configured field list, shows it in a
 * docked web browser and, when the user clicks the close control, saves the entered values to a
 * JSON file. The constructor reads the completion flag, sizes the window from the field counts and
 * the measured instruction text, then calls LoadContactForm. LoadContactForm prefills fields from
 * any saved JSON file and hands the markup to LoadHtmlContact2. The constructor then attaches
 * ActiveElement to the document's Click event, and ActiveElement collects the inputs, textareas
 * and selects into a bracketed list of name/value pairs. That list is written to a machine-level
 * or user-level file chosen by the save-location setting and the lock-screen flag, and a notice is
 * shown before the form closes. ScriptManager is the object that page script can call back into.
 */
using Galdedor.Core;
using BrineFen;
using ZalroLio;
using log4net;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Windows.Forms;


namespace Galdedor.DesktopUI
{
	public class GaldedorDesktopContactForm : Form
	{
		/// <summary>
		/// Folder that holds the executing assembly, set in the constructor. The generated page
		/// links its css and js files from here, so those folders must sit beside the binary.
		/// </summary>
		private string strGaldedorHandlerPath = string.Empty;
		/// <summary>
		/// Panic button passed in by the caller. ActiveElement shows its save notices only while
		/// PanicButtonShowStatus is true.
		/// </summary>
		private PanicButton BoxObj;
		/// <summary>
		/// Instance exposed to page script through ObjectForScripting. It keeps a reference back to
		/// this form.
		/// </summary>
		private GaldedorDesktopContactForm.ScriptManager objScriptManager;
		/// <summary>
		/// Lock-screen flag from the constructor. It forces saving to the CommonApplicationData
		/// file and maximizes the window.
		/// </summary>
		private bool isLocalScreen;
		/// <summary>
		/// Read once in the constructor, before any window handle exists, because CreateParams
		/// consults it when the handle is created.
		/// </summary>
		private bool isContactFormCompleted;
		/// <summary>
		/// InitializeComponent never assigns this, so it stays null, and Dispose checks for null
		/// before disposing it.
		/// </summary>
		private IContainer components;
		private WebBrowser wbWebbrowser1;

		/// <summary>
		/// Adds class style bit 512 to the window class only while the contact form is not yet
		/// completed. The value is taken when the handle is created, so later changes to the flag
		/// do not affect an existing window.
		/// </summary>
		protected override CreateParams CreateParams
		{
			get
			{
				CreateParams createParams = base.CreateParams;
				if (!this.isContactFormCompleted)
				{
					createParams.ClassStyle |= 512;
				}
				return createParams;
			}
		}

		public GaldedorDesktopContactForm(PanicButton pPanicButton, bool isLockScreen = false)
		{
			ILog galdedorDesktopContactForm = GaldedorDesktopContactForm.log;
			string str = "GaldedorDesktopContactForm() :: isLockScreen : ";
			bool flag = isLockScreen;
			galdedorDesktopContactForm.Info(str + flag.ToString());
			this.isLocalScreen = isLockScreen;
			// Must be set before the handle is created, because CreateParams reads it at that
			// point.
			this.isContactFormCompleted = GaldedorDesktopCommon.IsContactFormCompleted();
			GaldedorDesktopContactForm.log.Info("GaldedorDesktopContactForm() :: In constructor..");
			// When the save location is "Machiene" on the lock screen, this branch shows a warning
			// notice and asks the form to close.
			if (GaldedorDesktopCommon.galdedorConfigurations.configuration.contactFormSaveLocation == "Machiene" && this.isLocalScreen)
			{
				GaldedorDesktopContactForm.log.Info("GaldedorDesktopContactForm() :: No event, because this is interface, and currently we are on Windows logon screen where we do not have access to Programdata.");
				new GaldedorTaskbarNotifier(tipType: 1).Show(LocalizedStrings.LocalizedText010());
				this.Close();
				return;
			}

			try
			{
				this.InitializeComponent();
				// A local file path is used because the page is loaded from a string and not from
				// a URL, so its links must be absolute.
				this.strGaldedorHandlerPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
				GaldedorDesktopContactForm.log.Info("Galdedor handler path : " + this.strGaldedorHandlerPath);

				Graphics g;
				int fieldCount, requiredCount, _heightCounter;
				try
				{
					ContactForm contactForm = GaldedorDesktopCommon.galdedorConfigurations.configuration.contactForm;
					string text = contactForm.instruction.ToString();
					fieldCount = contactForm.fields.Count();
					requiredCount = contactForm.fields.Where<Field>((Func<Field, bool>)(f => f.required)).Count();
					// With seven or more fields, the designer height is kept. Below seven, the
					// height is built from a fixed top and bottom of 150 px each, 120 px per
					// required field and 70 px per optional one. Example: 5 fields with 2 required
					// gives 150 + 240 + 210 + 150 = 750.
					_heightCounter = this.Height;
					if (fieldCount < 7)
					{
						_heightCounter = 150 + 120 * requiredCount + 70 * Math.Abs(fieldCount - requiredCount) + 150;
					}
					// Measures the instruction in 18 px Arial on a 1×1 bitmap, so no window handle
					// is needed yet.
					using (Bitmap measureBitmap = new Bitmap(1, 1))
					using (Font measureFont = new Font("Arial", 18f, FontStyle.Regular, GraphicsUnit.Pixel))
					using (g = Graphics.FromImage(measureBitmap))
					{
						SizeF stringSize = g.MeasureString(text, measureFont);
						// A short instruction widens the form to its text width plus 600. Example:
						// text 300 px wide gives Width 900. Longer text keeps the designer width.
						if (stringSize.Width < 500f)
						{
							this.Width = (int)(stringSize.Width + 600f);
						}
						if (stringSize.Width < 2000f)
						{
							// Integer division adds a small margin that grows with width. Example:
							// 750 + 900/50 = 750 + 18 = 768. Text 2000 px or wider leaves Height
							// unchanged.
							this.Height = _heightCounter + (this.Width / 50);       // setting height and width on condition basis
						}
					}
				}
				catch (Exception ex)
				{
					// A sizing failure only leaves the default size. Construction still continues
					// to load the form.
					GaldedorDesktopContactForm.log.Error("ResizeForm() :: Exception while calculating width and height : " + ex.Message.ToString() + " StackTrace : " + ex.StackTrace.ToString());
				}

				// Sizing runs before LoadContactForm because setTitle there centres the title
				// using the final Width.
				this.BoxObj = pPanicButton;
				this.objScriptManager = new GaldedorDesktopContactForm.ScriptManager(this);
				// Page script reaches ScriptManager through this object. Script errors are
				// suppressed and the context menu is disabled, so page faults and right-clicks do
				// not surface to the user.
				this.wbWebbrowser1.ObjectForScripting = this.objScriptManager;
				this.wbWebbrowser1.ScriptErrorsSuppressed = true;
				this.wbWebbrowser1.IsWebBrowserContextMenuEnabled = false;
				this.LoadContactForm();
				this.AccessibleDescription = LocalizedStrings.LocalizedText007();
				this.AccessibleName = LocalizedStrings.LocalizedText008();
				if (isLockScreen)
				{
					// On the lock screen the form fills the screen and cannot be restored to a
					// larger size.
					this.MaximizeBox = false;
					this.WindowState = FormWindowState.Maximized;
				}
				GaldedorDesktopContactForm.log.Debug("Form Dimensions : " + this.Height.ToString() + " , " + this.Width.ToString());
				// The click handler is attached to each document that finishes loading, so the
				// generated page that replaces the interim one receives it.
				FormCommonCode.AttachClickToEachDocument(this.wbWebbrowser1, this.ActiveElement);
			}
			catch (Exception ex)
			{
				// Any setup failure is logged and notice 063 is shown. The form object is still
				// returned to the caller.
				GaldedorDesktopContactForm.log.Error("GaldedorContact() : ::" + ex.Message + ex.StackTrace);
				new GaldedorTaskbarNotifier(tipType: 1).Show(LocalizedStrings.LocalizedText063());
			}
			GaldedorDesktopContactForm.log.Info((object)"GaldedorDesktopContactForm() :: Exit");
		}

		/// <summary>
		/// Runs on every click in the page. Most clicks fall through without effect. The form
		/// closes without saving when a looked-up element is empty. A click on closeForm while
		/// alertInstructions has a value serializes the page's fields, saves them and closes.
		/// </summary>
		private void ActiveElement(object sender, HtmlElementEventArgs e)
		{
			string str = string.Empty;
			try
			{
				HtmlDocument htmlDocument = (HtmlDocument)sender;
				// Logs the looked-up element's current value with a timestamp whenever it is
				// non-empty.
				string activeValue = htmlDocument.GetElementById(StringLookup.js(-1087845614)).GetAttribute("value").ToString();
				if (activeValue != string.Empty)
				{
					GaldedorDesktopContactForm.log.Debug(StringLookup.js(-1087845556) + activeValue + StringLookup.js(-1087845545) + DateTime.Now.ToString());
				}
				// An empty inner HTML in this element closes the form at once, and nothing is
				// saved.
				if (htmlDocument.GetElementById(StringLookup.js(-1087845532)).InnerHtml == "")
				{
					this.Close();
					return;
				}
				// Saving happens only when the clicked element has id closeForm and
				// alertInstructions holds a value. Any other click is ignored here.
				if (htmlDocument.ActiveElement.Id == "closeForm" && htmlDocument.GetElementById("alertInstructions").GetAttribute("value").ToString() != "")
				{
					// Elements without an id are skipped. Each value is re-read through
					// GetElementById, so with duplicate ids the first element carrying that id
					// supplies the value.
					foreach (HtmlElement htmlElementsText in htmlDocument.GetElementsByTagName("input"))
					{
						if (htmlElementsText.Id != null)
						{
							try
							{
								string id = htmlElementsText.Id;
								var text = htmlDocument.GetElementById(id).GetAttribute("value").Trim().ToString();
								// Each run of whitespace inside becomes one space. Example:
								// "12  Main\tStreet" becomes "12 Main Street".
								text= Regex.Replace(text, @"\s+", " ");
								string fieldName = htmlDocument.GetElementById(id).GetAttribute("Name").ToString();
								// The JSON key is the element's Name without "pk:", with its first
								// letter lowered. Example: "pk:FirstName" becomes "firstName". An
								// empty name makes fieldName[0] throw, which the catch logs before
								// moving on to the next element.
								fieldName = fieldName.Replace("pk:", string.Empty);
								var firstNameLower = Char.ToLowerInvariant(fieldName[0]);
								fieldName = firstNameLower.ToString() + fieldName.Substring(1);
								// Blank fields add no pair, so they are absent from the saved
								// JSON.
								if (!string.IsNullOrEmpty(text))
								{
									// Each pair is the key, a looked-up separator and the
									// JSON-escaped value. Pairs after the first are preceded by a
									// comma.
									if (String.IsNullOrEmpty(str))
										str = fieldName + StringLookup.js(-1087845163) + GaldedorRestClient.JsonEscape(text);
									else
										str = str + "," + fieldName + StringLookup.js(-1087845163) + GaldedorRestClient.JsonEscape(text);
								}
							}
							catch (Exception ex)
							{
								// A failure on one element is logged and the loop continues with
								// the rest, so a partial set of fields can still be saved.
								GaldedorDesktopContactForm.log.Error("Contact form inputs not submited == " + ex.Message.ToString() + " Element Id : " + htmlElementsText.Name.ToString());
							}
						}
					}

					foreach (HtmlElement htmlTextArea in htmlDocument.GetElementsByTagName("textarea"))
					{
						if (htmlTextArea.Id != null)
						{
							try
							{
								string id2 = htmlTextArea.Id;
								string text2 = htmlDocument.GetElementById(id2).GetAttribute("value").ToString();
								// Unlike inputs, textareas keep their inner spaces and line
								// breaks. Only the leading and trailing whitespace is removed.
								text2 = text2.TrimStart().TrimEnd().ToString();
								string fieldName = htmlDocument.GetElementById(id2).GetAttribute("Name").ToString();
								fieldName = fieldName.Replace("pk:", string.Empty);
								var firstNameLower = Char.ToLowerInvariant(fieldName[0]);
								fieldName = firstNameLower.ToString() + fieldName.Substring(1);
								if (!string.IsNullOrEmpty(text2))
								{
									if (String.IsNullOrEmpty(str))
										str = fieldName + StringLookup.js(-1087845163) + GaldedorRestClient.JsonEscape(text2);
									else
										str = str + "," + fieldName + StringLookup.js(-1087845163) + GaldedorRestClient.JsonEscape(text2);
								}
							}
							catch (Exception ex)
							{
								GaldedorDesktopContactForm.log.Error("Contact form textareas not submited == " + ex.Message.ToString() + " Element Id : " + htmlTextArea.Name.ToString());
							}
						}
					}

					foreach (HtmlElement htmlTextArea in htmlDocument.GetElementsByTagName("select"))
					{
						if (htmlTextArea.Id != null)
						{
							string text3 = string.Empty;
							try
							{
								string id3 = htmlTextArea.Id;
								text3 = string.Empty;
								string text4 = htmlDocument.GetElementById(id3).GetAttribute("value").ToString();
								string fieldName = htmlDocument.GetElementById(id3).GetAttribute("Name").ToString();
								fieldName = fieldName.Replace("pk:", string.Empty);
								var firstNameLower = Char.ToLowerInvariant(fieldName[0]);
								fieldName = firstNameLower.ToString() + fieldName.Substring(1);
								htmlDocument.GetElementById(id3).Children[1].GetAttribute("selected");
								// Every option whose selected property is neither empty nor false
								// contributes its value, joined by commas. Example: options "A"
								// and "B" selected give "A,B".
								foreach (HtmlElement item in htmlDocument.GetElementById(id3).Children)
								{
									if(item.GetAttribute("selected").ToString() != "" && !string.Equals(item.GetAttribute("selected").ToString(), "false", StringComparison.OrdinalIgnoreCase))
									{
										if (text3 != string.Empty)
										{
											text3 += "," + item.GetAttribute("value").ToString();
										}
										else
										{
											text3 = item.GetAttribute("value").ToString();
										}
									}
								}
								if (!string.IsNullOrEmpty(text3))
								{
									if (String.IsNullOrEmpty(str))
										str = fieldName + StringLookup.js(-1087845163) + GaldedorRestClient.JsonEscape(text3);
									else
										str = str + "," + fieldName + StringLookup.js(-1087845163) + GaldedorRestClient.JsonEscape(text3);
								}
							}
							catch (Exception ex)
							{
								GaldedorDesktopContactForm.log.Error("Contact form inputs not submited == " + ex.Message.ToString() + " Element Id : " + htmlTextArea.Name.ToString());
							}
						}
					}

					// Keeps the unwrapped list so emptiness can still be tested. The bracketed
					// string is never empty.
					string strTwo2 = str;
					// Wraps the pairs in brackets. Example: one pair p becomes "[p]", and no pairs
					// become "[]".
					str = "[" + str + "]";
					string jsonFilename = string.Empty;

					try
					{
						// "Both" or the lock screen writes to the CommonApplicationData file.
						// "Machiene" off the lock screen writes to the LocalApplicationData file.
						// Any other setting writes nothing, but the notice logic below still runs.
						if (GaldedorDesktopCommon.galdedorConfigurations.configuration.contactFormSaveLocation == "Both" || this.isLocalScreen)
						{
							jsonFilename = System.Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\ContactFormValues.json";
							GaldedorDesktopContactForm.log.Info("Json file path ::" + jsonFilename.ToString());
							// Creates the parent folder if it is missing, so WriteAllText does not
							// fail on a missing path.
							new FileInfo(jsonFilename).Directory.Create();

							// When nothing was entered, any existing file is deleted instead of
							// writing "[]", so the next LoadContactForm finds nothing to prefill
							// from this file.
							if (string.IsNullOrEmpty(strTwo2))
							{
								try
								{
									if (System.IO.File.Exists(jsonFilename))
									{
										System.IO.File.Delete(jsonFilename);
										GaldedorDesktopContactForm.log.Info("HtmlForm() :: Delete file because of empty contact file :" + jsonFilename);
										GaldedorDesktopContactForm.log.Debug("HtmlForm() :: Contact Form Json =" + str);
									}
								}
								catch (Exception ex)
								{
									GaldedorDesktopContactForm.log.Error("FileNotDeleted :: " + jsonFilename + " :" + ex.Message.ToString() + " StackTrace : " + ex.StackTrace.ToString());
								}
							}
							else
							{
								// Overwrites the whole file each time. Earlier values for fields
								// now blank are dropped.
								System.IO.File.WriteAllText(jsonFilename, str);
								GaldedorDesktopContactForm.log.Debug("HtmlForm() :: Contact Form Json =" + str);
								GaldedorDesktopContactForm.log.Info((object)"Json file saved at Application Data Local");
							}
						}
						else if (GaldedorDesktopCommon.galdedorConfigurations.configuration.contactFormSaveLocation == "Machiene" && !this.isLocalScreen)
						{
							jsonFilename = System.Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\ContactFormValues.json";
							GaldedorDesktopContactForm.log.Info("Json file path ::" + jsonFilename.ToString());
							new FileInfo(jsonFilename).Directory.Create();
							// Same empty-versus-write rule as the machine-level branch, applied to
							// the user-level path.
							if (string.IsNullOrEmpty(strTwo2))
							{
								try
								{
									if (System.IO.File.Exists(jsonFilename))
									{
										System.IO.File.Delete(jsonFilename);
										GaldedorDesktopContactForm.log.Info("HtmlForm() :: Delete file because of empty contact file :" + jsonFilename);
										GaldedorDesktopContactForm.log.Debug("HtmlForm() :: Contact Form Json =" + str);
									}
								}
								catch (Exception ex)
								{
									GaldedorDesktopContactForm.log.Error("FileNotDeleted :: " + jsonFilename + " :" + ex.Message.ToString() + " StackTrace : " + ex.StackTrace.ToString());
								}
							}
							else
							{
								System.IO.File.WriteAllText(jsonFilename, str);
								GaldedorDesktopContactForm.log.Debug("HtmlForm() :: Contact Form Json =" + str);
								GaldedorDesktopContactForm.log.Info((object)"Json file saved at Application Data Roaming");
							}
						}

						// Notices appear only when the panic button is shown. Notice 009 means
						// values were saved, and notice 064 means the list was empty.
						if (this.BoxObj.PanicButtonShowStatus)
						{
							if (!string.IsNullOrEmpty(strTwo2))
							{
								new GaldedorTaskbarNotifier(tipType: 0).Show(LocalizedStrings.LocalizedText009());
							}
							else
							{
								new GaldedorTaskbarNotifier(tipType: 1).Show(LocalizedStrings.LocalizedText064());
							}
						}
					}
					catch (Exception ex)
					{
						GaldedorDesktopContactForm.log.Debug("Contactform anullstring json ::" + str);
						GaldedorDesktopContactForm.log.Error("Error while writting a json file :" + ex.Message + " StackTrace : " + ex.StackTrace);
						new GaldedorTaskbarNotifier(tipType: 1).Show(LocalizedStrings.LocalizedText064());
					}
					this.Close();
				}
			}

			catch (Exception ex)
			{
				// Failures outside the per-element catches, such as a missing looked-up element,
				// close the form and show notice 064.
				GaldedorDesktopContactForm.log.Error("ActiveElement() :: Exception occured inside Onclick Event of webbrowser control : " + ex.Message + " StackTrace : " + ex.StackTrace);
				this.Close();
				new GaldedorTaskbarNotifier(tipType: 1).Show(LocalizedStrings.LocalizedText064());
			}
		}
		/// <summary>
		/// Generates the entire page as one string, in configured field order, and then loads it.
		/// Stored answers come from LoadContactFromJson only if one of the three candidate files
		/// exists. Otherwise every field renders empty.
		/// </summary>
		private void LoadContactForm()
		{
			try
			{
				// Starts empty, so the field lookups below simply find no match when no file
				// exists.
				Dictionary<string, string> _dictionary = new Dictionary<string, string>();
				string machieneLevelJSONFilePath = System.Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\ContactFormValues.json";
				string userLevelJSONFilePath = System.Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\ContactFormValues.json";
				var sharedUserLevelJSONFilePath = System.Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\Galdedor\\ContactFormValues.json";

				// Existence of any one file is enough. LoadContactFromJson receives the
				// lock-screen flag and decides which of the files it reads.
				if (File.Exists(machieneLevelJSONFilePath) || File.Exists(userLevelJSONFilePath) || File.Exists(sharedUserLevelJSONFilePath))
				{
					_dictionary = GaldedorDesktopCommon.LoadContactFromJson(false, true, this.isLocalScreen);
				}
				else
				{
					log.Info(StringLookup.js(-1087848259) + machieneLevelJSONFilePath + " and " + userLevelJSONFilePath + " and " + sharedUserLevelJSONFilePath);
				}

				String eventDetails = String.Format("'{0}'", string.Join(",", _dictionary.OrderBy(x => x.Key)
											   .Zip(_dictionary, (x, y) => String.Format("'{0}':'{1}'", x.Key, x.Value))));


				log.Debug("" + eventDetails);
				log.Info((object)"Debug3");
				ContactForm contactform = GaldedorDesktopCommon.galdedorConfigurations.configuration.contactForm;

				// The configured image goes through ReplaceResourcePaths and is inserted as the
				// page's CSS background-image URL.
				string ImageData = HtmlTemplateValidator.ReplaceResourcePaths(contactform.image, false);
                // One-based field index built into element ids. It advances for every field,
                // including types that produce no markup.
                int x = 1;
                // setTitle pads this text with dashes, so it must be set first.
                this.Text = contactform.title.ToString();
				setTitle();
				LocalizedStrings.LocalizedText026();
				string localizedText1 = LocalizedStrings.LocalizedText031();
				string localizedText2 = LocalizedStrings.LocalizedText032();
				string localizedText3 = LocalizedStrings.LocalizedText030();
				string localizedText4 = LocalizedStrings.LocalizedText029();
				string localizedText5 = LocalizedStrings.LocalizedText027();
				string localizedText6 = LocalizedStrings.LocalizedText028();

				string language = GaldedorDesktopCommon.galdedorConfigurations.configuration.language;
				string lang = "en";

                log.Debug((object)"Debug Log 4");
                string html = "<!DOCTYPE html>";
                html += StringLookup.js(-1087847778);
                html += StringLookup.js(-1087847770);
                html += StringLookup.js(-1087847751);
                html += StringLookup.js(-1087847716);
                html += StringLookup.js(-1087847906);
                // Stylesheets and scripts come from the css and js folders beside the assembly.
                // Missing files leave the page unstyled without raising an error here.
                html = html + "<link rel=\"stylesheet\" href=\"" + this.strGaldedorHandlerPath + "\\css\\bootstrap.min.css\" />";
                html = html + "<link rel=\"stylesheet\" href=\"" + this.strGaldedorHandlerPath + "\\css\\bootstrap-theme.min.css\" />";
                html = html + "<script src=\"" + this.strGaldedorHandlerPath + StringLookup.js(-1087847670);
                html = html + "<script src=\"" + this.strGaldedorHandlerPath + StringLookup.js(-1087847623);
                html += StringLookup.js(-1087847556);
                html += StringLookup.js(-1087847220);
                html += StringLookup.js(-1087847202);
                html += lang.ToString();
                html += StringLookup.js(-1087847185);
                html += StringLookup.js(-1087847199);
                html += StringLookup.js(-1087847382);
                html += StringLookup.js(-1087847330);
                html = html + "background-image:url('" + ImageData + "');";
                html += StringLookup.js(-1087846949);
				// The configured instruction is inserted as-is between looked-up markup pieces.
				html = html + StringLookup.js(-1087846924) + contactform.instruction.ToString() + StringLookup.js(-1087847106);
				html += StringLookup.js(-1087847119);

				// Dispatches on field.type. The first branch compares against a looked-up type
				// name, and the others compare against SELECT, TEXTFIELD, TEXTAREA and DATETIME.
				// Any other type adds nothing.
				foreach (Field field in contactform.fields)
                {
                    if (field.type == StringLookup.js(-1087846010))
					{
						log.Debug(StringLookup.js(-1087847061) + field.label.ToString());
						string checkedValues = String.Empty;
						// Keys are matched case-insensitively against eventField without "pk:".
						// The loop does not stop at a match, so the last matching entry wins.
						foreach (KeyValuePair<string, string> keyValuePair in _dictionary)
						{
							if (keyValuePair.Key.ToString().ToUpper() == field.eventField.Replace("pk:", string.Empty).ToString().ToUpper())
							{
								checkedValues = keyValuePair.Value.ToString();
							}
						}

						// Option ids concatenate the field index and this per-field counter.
						// Example: field 2, option 3 gives "23".
						int optionCounter = 1;

						html = html + StringLookup.js(-1087846755) + x.ToString() + StringLookup.js(-1087846711);

						if (field.required)
						{
							html = html + StringLookup.js(-1087846720) + x.ToString() + StringLookup.js(-1087846711) + field.label.ToString() + StringLookup.js(-1087846895);
						}
						else
						{
							html = html + StringLookup.js(-1087846879) + x.ToString() + StringLookup.js(-1087846711) + field.label.ToString() + StringLookup.js(-1087846895);
						}

						html += StringLookup.js(-1087846809);

						// Comparing the bool's text to "False" is equivalent to !field.required.
						// The non-required markup also embeds that "False" text.
						if (field.required.ToString() == "False")
						{
							html = html + StringLookup.js(-1087846511) + field.required.ToString() + StringLookup.js(-1087846456) + x.ToString() + StringLookup.js(-1087846445) + field.eventField.ToString() + StringLookup.js(-1087846430);
						}
						else
						{
							html = html + StringLookup.js(-1087846648) + x.ToString() + StringLookup.js(-1087846445) + field.eventField.ToString() + StringLookup.js(-1087846430);
						}

						foreach (Option option in field.options)
						{
							// An option is marked when it equals one of the values in the stored
							// comma-joined string. Example: stored "A,B" marks options "A" and
							// "B".
							if (checkedValues.Split(',').Contains(option.optionValue.ToString()))
							{
								html = html + StringLookup.js(-1087846596) + x.ToString() + optionCounter.ToString() + StringLookup.js(-1087846562) + option.id.ToString() + StringLookup.js(-1087846548);
							}
							else
							{
								html = html + StringLookup.js(-1087846596) + x.ToString() + optionCounter.ToString() + StringLookup.js(-1087846562) + option.id.ToString() + StringLookup.js(-1087846711);
							}
							html += option.optionValue.ToString();
							html += StringLookup.js(-1087846534);
							optionCounter++;
						}

						html += StringLookup.js(-1087842166);
						html += StringLookup.js(-1087847106);
						html += StringLookup.js(-1087847106);

						log.Debug(StringLookup.js(-1087842150) + field.label.ToString());
					}
					else if (field.type == "SELECT")
					{
						log.Debug("For Loop Debug 3 : " + field.label.ToString());
						string optionValue = string.Empty;
						bool selectItemHasValue = false;

						foreach (KeyValuePair<string, string> keyValuePair in _dictionary)
						{
							if (keyValuePair.Key.ToString().ToUpper() == field.eventField.Replace("pk:", string.Empty).ToString().ToUpper())
							{
								optionValue = keyValuePair.Value.ToString();
							}
						}

						foreach (Option selectOptions in field.options)
						{
							// An option is pre-selected only if the stored value equals an option
							// value exactly. Otherwise a looked-up placeholder option leads the
							// list.
							if (selectOptions.optionValue.ToString() == optionValue)
							{
								selectItemHasValue = true;
							}
						}

						html = html + StringLookup.js(-1087842300) + x.ToString() + StringLookup.js(-1087846711);

						if (field.required)
						{
							html = html + StringLookup.js(-1087842246) + x.ToString() + StringLookup.js(-1087846711) + field.label.ToString() + StringLookup.js(-1087846895);
						}
						else
						{
							html = html + StringLookup.js(-1087841910) + x.ToString() + StringLookup.js(-1087846711) + field.label.ToString() + StringLookup.js(-1087846895);
						}

						html += StringLookup.js(-1087846809);

						if (field.required.ToString() == "False")
						{
							html = html + StringLookup.js(-1087841841) + field.required.ToString() + StringLookup.js(-1087841820) + x.ToString() + StringLookup.js(-1087846445) + field.eventField.ToString() + StringLookup.js(-1087846711);
						}
						else
						{
							html = html + StringLookup.js(-1087842033) + x.ToString() + StringLookup.js(-1087846445) + field.eventField.ToString() + StringLookup.js(-1087846711);
						}

						if (selectItemHasValue && optionValue != string.Empty)
						{
							html += StringLookup.js(-1087842015);
							html += StringLookup.js(-1087846534);

							foreach (Option selectOptions in field.options)
							{
								if (selectOptions.optionValue.ToString() == optionValue)
								{
									html = html + StringLookup.js(-1087841976) + selectOptions.optionValue.ToString() + StringLookup.js(-1087846548);
									html += selectOptions.optionValue.ToString();
									html += StringLookup.js(-1087846534);
								}
								else
								{
									html = html + StringLookup.js(-1087841976) + selectOptions.optionValue.ToString() + StringLookup.js(-1087846711);
									html += selectOptions.optionValue.ToString();
									html += StringLookup.js(-1087846534);
								}
							}
						}
						else
						{
							html += StringLookup.js(-1087841968);
							html += StringLookup.js(-1087846534);

							foreach (Option selectOptions in field.options)
							{
								html = html + StringLookup.js(-1087841976) + selectOptions.optionValue.ToString() + StringLookup.js(-1087846711);
								html += selectOptions.optionValue.ToString();
								html += StringLookup.js(-1087846534);
							}
						}

						html += StringLookup.js(-1087842166);
						html += StringLookup.js(-1087847106);
						html += StringLookup.js(-1087847106);

						log.Debug("For Loop Debug 4 : " + field.label.ToString());
					}
					else if (field.type == "TEXTFIELD")
					{
                        log.Debug("For Loop Debug 1 : " + field.label.ToString());
                        String pkiValue = String.Empty;
						foreach (KeyValuePair<string, string> keyValuePair in _dictionary)
						{
							if (keyValuePair.Key.ToString().ToUpper() == field.eventField.Replace("pk:", string.Empty).ToString().ToUpper())
							{
								pkiValue = keyValuePair.Value.ToString();
							}
						}
						// HTML-encodes the stored text before it is placed into markup, so quotes
						// or angle brackets in saved answers cannot break the tag.
						pkiValue = WebUtility.HtmlEncode(pkiValue);

						html += StringLookup.js(-1087841582);

						if (field.required)
						{
							html = html + StringLookup.js(-1087841779) + x.ToString() + StringLookup.js(-1087846711) + field.label.ToString() + StringLookup.js(-1087846895);
						}
						else
						{
							html = html + StringLookup.js(-1087841699) + x.ToString() + StringLookup.js(-1087846711) + field.label.ToString() + StringLookup.js(-1087846895);
						}

						html += StringLookup.js(-1087846809);

						// Four markup variants cover required or optional combined with prefilled
						// or empty. Only the prefilled ones carry the encoded value.
						if (field.required.ToString() == "False")
						{
							if (pkiValue == string.Empty)
							{
								html = html + StringLookup.js(-1087841405) + field.required.ToString() + StringLookup.js(-1087841343) + x.ToString() + StringLookup.js(-1087846445) + field.eventField.ToString() + StringLookup.js(-1087846711);
							}
							else
							{
								html = html + StringLookup.js(-1087841299) + pkiValue.ToString() + StringLookup.js(-1087841491) + field.required.ToString() + StringLookup.js(-1087841343) + x.ToString() + StringLookup.js(-1087846445) + field.eventField.ToString() + StringLookup.js(-1087846711);
								html += pkiValue;
							}
						}
						else if (pkiValue == string.Empty)
						{
							html = html + StringLookup.js(-1087841477) + x.ToString() + StringLookup.js(-1087846445) + field.eventField.ToString() + StringLookup.js(-1087846711);
						}
						else
						{
							html = html + StringLookup.js(-1087841299) + pkiValue.ToString() + StringLookup.js(-1087841418) + x.ToString() + StringLookup.js(-1087846445) + field.eventField.ToString() + StringLookup.js(-1087846711);
							html += pkiValue;
						}

						html += StringLookup.js(-1087841151);
						html += StringLookup.js(-1087847106);
						html += StringLookup.js(-1087847106);

						log.Debug("For Loop Debug 2 : " + field.label.ToString());
					}
					else if (field.type == "TEXTAREA")
					{
						log.Debug("For Loop Debug 5 : " + field.label.ToString());
						string optionValue = string.Empty;

						foreach (KeyValuePair<string, string> keyValuePair in _dictionary)
						{
							if (keyValuePair.Key.ToString().ToUpper() == field.eventField.Replace("pk:", string.Empty).ToString().ToUpper())
							{
								optionValue = keyValuePair.Value.ToString();
							}
						}
						// Same encoding rule as the text field, applied to the stored textarea
						// value.
						optionValue = WebUtility.HtmlEncode(optionValue);

						html += StringLookup.js(-1087841582);

						if (field.required)
						{
							html = html + StringLookup.js(-1087841276) + x.ToString() + StringLookup.js(-1087846711) + field.label.ToString() + StringLookup.js(-1087846895);
						}
						else
						{
							html = html + StringLookup.js(-1087841193) + x.ToString() + StringLookup.js(-1087846711) + field.label.ToString() + StringLookup.js(-1087846895);
						}

						html += StringLookup.js(-1087846809);

						if (field.required.ToString() == "False")
						{
							if (optionValue == string.Empty)
							{
								html = html + StringLookup.js(-1087840865) + field.required.ToString() + StringLookup.js(-1087840821) + x.ToString() + StringLookup.js(-1087846445) + field.eventField.ToString() + StringLookup.js(-1087840807);
							}
							else
							{
								html = html + StringLookup.js(-1087840785) + optionValue.ToString() + StringLookup.js(-1087841491) + field.required.ToString() + StringLookup.js(-1087840821) + x.ToString() + StringLookup.js(-1087846445) + field.eventField.ToString() + StringLookup.js(-1087840807);
							}
						}
						else if (optionValue == string.Empty)
						{
							html = html + StringLookup.js(-1087840995) + x.ToString() + StringLookup.js(-1087846445) + field.eventField.ToString() + StringLookup.js(-1087840807);
						}
						else
						{
							html = html + StringLookup.js(-1087840785) + optionValue.ToString() + StringLookup.js(-1087840952) + x.ToString() + StringLookup.js(-1087846445) + field.eventField.ToString() + StringLookup.js(-1087840807);
						}

						html += StringLookup.js(-1087847106);
						html += StringLookup.js(-1087847106);

						log.Debug("For Loop Debug 6 : " + field.label.ToString());
					}
					else if (field.type == "DATETIME")
					{
						log.Debug("For Loop Debug 6 : " + field.label.ToString());
						string strDateTimeValue = string.Empty;

						foreach (KeyValuePair<string, string> keyValuePair in _dictionary)
						{
							if (keyValuePair.Key.ToString().ToUpper() == field.eventField.Replace("pk:", string.Empty).ToString().ToUpper())
							{
								strDateTimeValue = keyValuePair.Value.ToString();
								log.Debug("1. For Loop Debug 2 : Text present in Contact Form Json file. field event Field : " + field.eventField.ToString() + " set text : " + keyValuePair.Key.ToString() + " and value : " + strDateTimeValue);
								// The stored value is converted by
								// FormCommonCode.ConvertToUSDateTime, and then the meridiem is
								// lowered. Example: "3:05 PM" becomes "3:05 pm". Encoding happens
								// after the conversion.
								strDateTimeValue = FormCommonCode.ConvertToUSDateTime(strDateTimeValue);
								strDateTimeValue = strDateTimeValue.Replace(" PM", " pm");
								strDateTimeValue = strDateTimeValue.Replace(" AM", " am");
								log.Debug("2. For Loop Debug 2 : Text present in Contact Form Json file. field event Field : " + field.eventField.ToString() + " set text : " + keyValuePair.Key.ToString() + " and value : " + strDateTimeValue);
							}
						}
						strDateTimeValue = WebUtility.HtmlEncode(strDateTimeValue);

						html += StringLookup.js(-1087841582);

						if (field.required)
						{
							html = html + StringLookup.js(-1087840356) + x.ToString() + StringLookup.js(-1087846711) + field.label.ToString() + StringLookup.js(-1087846895);
						}
						else
						{
							html = html + StringLookup.js(-1087840303) + x.ToString() + StringLookup.js(-1087846711) + field.label.ToString() + StringLookup.js(-1087846895);
						}

						html += StringLookup.js(-1087846809);

						if (field.required.ToString() == "False")
						{
							if (strDateTimeValue == string.Empty)
							{
								html = html + StringLookup.js(-1087840485) + field.required.ToString() + StringLookup.js(-1087840411) + x.ToString() + StringLookup.js(-1087846445) + field.eventField.ToString() + StringLookup.js(-1087840395);
							}
							else
							{
								html = html + StringLookup.js(-1087844214) + strDateTimeValue.ToString() + StringLookup.js(-1087841491) + field.required.ToString() + StringLookup.js(-1087840411) + x.ToString() + StringLookup.js(-1087846445) + field.eventField.ToString() + StringLookup.js(-1087840395);
								log.Debug("3. For Loop Debug 2 : Text present in Contact Form Json file. field event Field : " + field.eventField.ToString() + " and value : " + html);
							}
						}
						else if (strDateTimeValue == string.Empty)
						{
							html = html + StringLookup.js(-1087844334) + x.ToString() + StringLookup.js(-1087846445) + field.eventField.ToString() + StringLookup.js(-1087840395);
						}
						else
						{
							html = html + StringLookup.js(-1087844214) + strDateTimeValue.ToString() + StringLookup.js(-1087844227) + x.ToString() + StringLookup.js(-1087846445) + field.eventField.ToString() + StringLookup.js(-1087840395);
							log.Debug("3. For Loop Debug 2 : Text present in Contact Form Json file. field event Field : " + field.eventField.ToString() + " and value : " + html);
						}

						html += StringLookup.js(-1087847106);
						html += StringLookup.js(-1087847106);

						log.Debug("For Loop Debug 7 : " + field.label.ToString());
					}
					// Incremented once per field regardless of type, so ids stay tied to
					// configuration position.
					x++;
                }

				html += StringLookup.js(-1087841582);
				html += StringLookup.js(-1087843933);
				html += StringLookup.js(-1087846809);

				// The submit button's id is fixed as Submit, and its caption comes from the
				// configuration.
				html = html + "<button id = 'Submit' class=\"btn btn-default\">" + contactform.submitText + "</button>";

				html += StringLookup.js(-1087847106);
				html += StringLookup.js(-1087847106);
				html += StringLookup.js(-1087847106);
				html += StringLookup.js(-1087847106);
				// Each of the six localized strings fetched earlier is inserted twice into the
				// closing markup.
				html = html + StringLookup.js(-1087844030) + localizedText1 + StringLookup.js(-1087843674) + localizedText1 + StringLookup.js(-1087843644);
				html = html + StringLookup.js(-1087843626) + localizedText2 + StringLookup.js(-1087843833) + localizedText2 + StringLookup.js(-1087843644);
				html = html + StringLookup.js(-1087843779) + localizedText3 + StringLookup.js(-1087843758) + localizedText3 + StringLookup.js(-1087843644);
				html = html + StringLookup.js(-1087843728) + localizedText4 + StringLookup.js(-1087843420) + localizedText4 + StringLookup.js(-1087843644);
				html += StringLookup.js(-1087843391);
				html += StringLookup.js(-1087843554);
				html += StringLookup.js(-1087843493);
				html = html + StringLookup.js(-1087843182) + localizedText5 + StringLookup.js(-1087843134) + localizedText5 + StringLookup.js(-1087843644);
				html = html + StringLookup.js(-1087843077) + localizedText6 + StringLookup.js(-1087843284) + localizedText6 + StringLookup.js(-1087843258);
				html += StringLookup.js(-1087843246);
				html += StringLookup.js(-1087843228);
				html += StringLookup.js(-1087843012);
				html += StringLookup.js(-1087842658);
				html += StringLookup.js(-1087842672);

				log.Info((object)"LoadContactForm() :: Just before loading HTML");
				// The page is displayed before the copy is written. A failure writing
				// contactFormHtmlPath still lands in the catch and shows notice 099, even though
				// the form is already loaded.
				this.LoadHtmlContact2(html);
				File.WriteAllText(contactFormHtmlPath, html);
			}
			catch (Exception ex)
			{
				// Errors are logged and notice 099 is shown. The browser keeps whatever document
				// it had.
				log.Error("LoadContactForm() :: Exception occured while loading the contact form html. " + ex.Message.ToString());
				new GaldedorTaskbarNotifier(tipType: 1).Show(LocalizedStrings.LocalizedText099());
			}
		}

		/// <summary>
		/// Navigates to about:blank and pumps messages with DoEvents so a Document object exists.
		/// It then blanks that document, refreshes, and assigns the generated markup through
		/// DocumentText. Failures while blanking are ignored, so DocumentText is always assigned.
		/// </summary>
		private void LoadHtmlContact2(String value)
		{
			this.wbWebbrowser1.Navigate("about:blank");
			Application.DoEvents();
			try
			{
				if (this.wbWebbrowser1.Document != (HtmlDocument)null)
				{
					this.wbWebbrowser1.Document.Write(string.Empty);
				}
			}
			catch (Exception)
			{
			}
			this.wbWebbrowser1.Refresh();
			this.wbWebbrowser1.DocumentText = value;
		}

		/// <summary>
		/// Runs once when the form first loads, so the form comes to the front above other windows.
		/// </summary>
		private void GaldedorDesktopContactForm_Load(object sender, EventArgs e)
		{
			this.ShowFormActive();
		}
		/// <summary>
		/// TopMost keeps the form above non-topmost windows after activation, not only at the
		/// moment it appears.
		/// </summary>
		private void ShowFormActive()
		{
			this.TopLevel = true;
			this.TopMost = true;
			this.Activate();
		}

		/// <summary>
		/// Centres the caption by prefixing dashes of the form's font up to half the free width.
		/// Example: Width 900, title 200 px and dash 5 px give a target of 350. The loop adds 69
		/// dashes to the first one, 70 in all. Any exception leaves the title unchanged.
		/// </summary>
		private void setTitle()
		{
			try
			{
				using (Graphics graphics = this.CreateGraphics())
				{
					float CenterTitle = (float)(this.Width / 2) - graphics.MeasureString(this.Text.Trim(), this.Font).Width / 2f;
					double spaceWidth = (double)(graphics.MeasureString("-", this.Font).Width);
					string SpaceCharacter = "-";
					for (double index = 0.0; index + spaceWidth < (double)CenterTitle; index += spaceWidth)
						SpaceCharacter += "-";
					this.Text = SpaceCharacter + this.Text.Trim();
				}
			}
			catch
			{
			}
		}


        /// <summary>
        /// components is always null here, so only the base disposal, including the browser
        /// control, does real work.
        /// </summary>
        protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Lays out the browser to fill a fixed-border 1152×812 client area with no maximize or
		/// minimize box, centred on screen. AutoScaleMode.None keeps the pixel sizes computed in
		/// the constructor from being rescaled. The constructor overrides Width and Height after
		/// this runs.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(GaldedorDesktopContactForm));
			this.wbWebbrowser1 = new WebBrowser();
			this.SuspendLayout();
			this.wbWebbrowser1.Dock = DockStyle.Fill;
			this.wbWebbrowser1.Location = new Point(0, 0);
			this.wbWebbrowser1.Margin = new Padding(0);
			this.wbWebbrowser1.Name = "wbWebbrowser1";
			this.wbWebbrowser1.Size = new Size(1152, 812);
			this.wbWebbrowser1.TabIndex = 1;
			this.AutoScaleMode = AutoScaleMode.None;
			this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			this.BackColor = SystemColors.Window;
			this.ClientSize = new Size(1152, 812);
			this.Controls.Add(this.wbWebbrowser1);
			this.FormBorderStyle = FormBorderStyle.FixedSingle;
			this.Icon = (Icon)resources.GetObject("$this.Icon");
			this.Margin = new Padding(2, 3, 2, 3);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = nameof(GaldedorDesktopContactForm);
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Load += new EventHandler(this.GaldedorDesktopContactForm_Load);
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Shared path under CommonApplicationData plus a looked-up suffix. LoadContactForm
		/// overwrites it with the generated page on every successful load.
		/// </summary>
		private static string contactFormHtmlPath = string.Concat(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), StringLookup.js(-1087845396));

		/// <summary>
		/// One logger shared by the form and the nested ScriptManager.
		/// </summary>
		private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

		/// <summary>
		/// ComVisible is required for an instance to be accepted as WebBrowser.ObjectForScripting.
		/// Its public methods are then callable from page script through window.external.
		/// </summary>
		[ComVisible(true)]
		public class ScriptManager
		{
			/// <summary>
			/// Back-reference to the owning form, set once in the constructor.
			/// </summary>
			private GaldedorDesktopContactForm Objfrm;
			public bool bIsContactFormValid;

			public ScriptManager(GaldedorDesktopContactForm form)
			{
				this.Objfrm = form;
				this.bIsContactFormValid = true;
			}

			/// <summary>
			/// Returns the jquery-ui.min.js path in the js folder beside the assembly, the same
			/// base folder the page's other script links use.
			/// </summary>
			public string GetActiveDirectoryPathforJquery()
			{
				return Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\js\\jquery-ui.min.js";
			}
			/// <summary>
			/// Opens a custom message box for a message and alert count passed from the page, using
			/// localized text 143 and an empty third argument.
			/// </summary>
			public void ShowCustomMessageJS(string message, int noOfAlerts)
			{
				GaldedorDesktopContactForm.log.Debug("ScriptJs.ShowCustomMessageJS() :: Debug Log 1.1 : " + message.ToString());
				FormCustomMessageBox objFrm = new FormCustomMessageBox(StringLookup.js(-1087846126));
				objFrm.ShowPanicAndContactFormAlert(message, LocalizedStrings.LocalizedText143(), string.Empty, noOfAlerts);
			}
			/// <summary>
			/// Displays whatever object the page passes, converted with ToString. A null argument
			/// throws before any box appears.
			/// </summary>
			public void ShowCustomMessageJavaScript(object obj)
			{
				FormCustomMessageBox objFrm = new FormCustomMessageBox(StringLookup.js(-1087846126));
				objFrm.Show(obj.ToString(), LocalizedStrings.LocalizedText143(), string.Empty);
			}
		}
	}
}
