using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;
using Galdedor.Core;

namespace Galdedor.DesktopUI
{
    public partial class GaldedorDesktopPanicForm
    {
        /// <summary>
        /// Builds the page of the panic form with the given id and loads it. Each field becomes an
        /// input (a select for fields with options, a textarea for "Text Area") whose placeholder
        /// is its label, which ActiveDocument_Click turns into the field's key. The page's
        /// ValidateOnSubmitForm puts "[null]" in jsonContainer while a required field is empty and
        /// returns the text shown during the send. While the item's cooldown runs the button reads
        /// Cancel, and a click closes the form.
        /// </summary>
        private void ConstructAndShowForm(GaldedorConfigurations configs, int pPanicFormID, bool IsLockScreen, bool IsLogonScreen)
        {
            log.Info("ConstructAndShowForm:" + pPanicFormID + " lock screen:" + IsLockScreen + " logon screen:" + IsLogonScreen);
            PanicForm panicForm = configs.configuration.panicForms.First(pf => pf._id == pPanicFormID);
            pPanicMenuOrIndex = pPanicFormID;
            menuItemText = panicForm.menuItemText ?? panicForm.title;
            alertMessage = panicForm.alertMessage ?? panicForm.title;
            this.Text = panicForm.title;
            CenterTitle();

            StringBuilder html = new StringBuilder("<!DOCTYPE html><html><head><meta http-equiv=\"X-UA-Compatible\" content=\"IE=edge\"/>");
            html.Append("<style>body{font-family:'Open Sans',Arial;margin:20px}label{display:block;margin-top:10px}input,textarea,select{width:95%}</style>");
            html.Append("<script>function ValidateOnSubmitForm(){var f=document.getElementsByName('required'),v=[],i;");
            html.Append("for(i=0;i<f.length;i++){if(!f[i].value){document.getElementById('jsonContainer').value='[null]';");
            html.Append("window.external.ShowCustomMessageJS(f[i].placeholder,1);return '';}}");
            html.Append("f=document.getElementsByTagName('input');for(i=0;i<f.length;i++){if(f[i].placeholder)v.push(f[i].value);}");
            html.Append("document.getElementById('jsonContainer').value='['+v.join(',')+']';return '<p>" + WebUtility.HtmlEncode(panicForm.title) + "</p>';}");
            html.Append("window.onload=function(){if(window.external.CheckPanicButtonCoolDown()=='true'){document.getElementById('bButton').innerHTML='Cancel';}};</script></head><body>");
            if (!string.IsNullOrEmpty(panicForm.image))
                html.Append("<img src=\"" + WebUtility.HtmlEncode(HtmlTemplateValidator.ReplaceResourcePaths(panicForm.image, false)) + "\"/>");
            html.Append("<p>" + WebUtility.HtmlEncode(panicForm.instruction) + "</p>");
            html.Append("<input type=\"hidden\" id=\"EnableCooldown\" value=\"" + configs.configuration.panicButtonCooldownMillis + "\"/>");
            html.Append("<input type=\"hidden\" id=\"jsonContainer\" value=\"\"/>");
            int x = 1;
            foreach (Field field in panicForm.fields)
            {
                string label = WebUtility.HtmlEncode(field.label);
                string attributes = " id=\"field" + x + "\" placeholder=\"" + label + "\"" + (field.required ? " name=\"required\"" : "");
                html.Append("<label for=\"field" + x + "\">" + label + (field.required ? " *" : "") + "</label>");
                if (field.options.Count > 0)
                    html.Append("<select" + attributes + ">" + string.Concat(field.options.Select(o => "<option value=\"" + WebUtility.HtmlEncode(o.optionValue) + "\">" + WebUtility.HtmlEncode(o.optionValue) + "</option>")) + "</select>");
                else if (field.field == "Text Area")
                    html.Append("<textarea" + attributes + "></textarea>");
                else
                    html.Append("<input type=\"" + (field.field == "Date/Time" ? "datetime-local" : "text") + "\"" + attributes + "/>");
                x++;
            }
            html.Append("<p><button id=\"messageLogSubmit\"><span id=\"bButton\">" + WebUtility.HtmlEncode(panicForm.submitText) + "</span></button></p></body></html>");
            ConstructAndShowForm(html.ToString());
        }

        /// <summary>
        /// The configured alert message of the panic form with the given id, each {key} in it
        /// replaced by the value entered for that key (for example {suggestedDate}). That text
        /// becomes the message sent; without a configured message the result is empty.
        /// </summary>
        private string FullFormateAlertMessage(GaldedorConfigurations configs, int pPanicFormID, Dictionary<string, string> fieldDetail)
        {
            PanicForm panicForm = configs.configuration.panicForms.FirstOrDefault(pf => pf._id == pPanicFormID);
            if (panicForm == null || string.IsNullOrEmpty(panicForm.alertMessage))
                return string.Empty;
            string message = panicForm.alertMessage;
            foreach (KeyValuePair<string, string> field in fieldDetail)
                message = message.Replace("{" + field.Key + "}", field.Value);
            alertMessage = message;
            return message;
        }
    }
}
