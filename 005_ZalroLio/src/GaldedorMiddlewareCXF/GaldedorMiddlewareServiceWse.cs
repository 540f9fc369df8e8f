using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Threading;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Schema;
using System.Xml.Serialization;
using SoapBindingUse = System.Web.Services.Description.SoapBindingUse;

namespace ZalroLio.GaldedorMiddlewareCXF
{
    [GeneratedCode("System.Web.Services", "2.0.50727.1433")]
    [DebuggerStepThrough]
    [WebServiceBinding(Name = "GaldedorMiddlewareServiceSoapBinding", Namespace = GaldedorMiddlewareServiceWse.ServiceNamespace)]
    [XmlInclude(typeof(BeaconDeviceDto))]
    public class GaldedorMiddlewareServiceWse : Microsoft.Web.Services3.WebServicesClientProtocol
    {
        private const string ServiceNamespace = "http://webservices.vendor.example";

        private SendOrPostCallback updateMessageTemplateTextOperationCompleted;
        private SendOrPostCallback deleteAlertServiceOperationCompleted;
        private SendOrPostCallback deleteAlertProfileOperationCompleted;
        private SendOrPostCallback getGaldedorMessageInformationOperationCompleted;
        private SendOrPostCallback getPresetGaldedorMessageOperationCompleted;
        private SendOrPostCallback getBeaconGroupsOperationCompleted;
        private SendOrPostCallback updateAlertServiceOperationCompleted;
        private SendOrPostCallback deletePresetGaldedorMessageOperationCompleted;
        private SendOrPostCallback getSystemStatusHTMLOperationCompleted;
        private SendOrPostCallback getActiveGaldedorMessagesOperationCompleted;
        private SendOrPostCallback getActiveGaldedorMessageForBeaconIdOperationCompleted;
        private SendOrPostCallback getSystemStatusOperationCompleted;
        private SendOrPostCallback dispatchGaldedorMessageOperationCompleted;
        private SendOrPostCallback addAlertServiceOperationCompleted;
        private SendOrPostCallback getScheduledGaldedorMessageOperationCompleted;
        private SendOrPostCallback getAllMessageTemplateTextsOperationCompleted;
        private SendOrPostCallback getMessageTemplateTextOperationCompleted;
        private SendOrPostCallback cancelGaldedorMessageOperationCompleted;
        private SendOrPostCallback addBeaconGroupOperationCompleted;
        private SendOrPostCallback getAllGaldedorMessagesOperationCompleted;
        private SendOrPostCallback updateBeaconOperationCompleted;
        private SendOrPostCallback addAlertProfileOperationCompleted;
        private SendOrPostCallback updateBeaconGroupOperationCompleted;
        private SendOrPostCallback deleteMessageTemplateTextOperationCompleted;
        private SendOrPostCallback updateAlertProfileOperationCompleted;
        private SendOrPostCallback getAllBeaconsOperationCompleted;
        private SendOrPostCallback getActiveGaldedorMessageOperationCompleted;
        private SendOrPostCallback updateGlobalBeaconSettingsOperationCompleted;
        private SendOrPostCallback getBeaconOperationCompleted;
        private SendOrPostCallback deleteBeaconOperationCompleted;
        private SendOrPostCallback testWebserviceOperationCompleted;
        private SendOrPostCallback getGlobalBeaconSettingsOperationCompleted;
        private SendOrPostCallback getAlertProfileOperationCompleted;
        private SendOrPostCallback getAllAlertProfilesOperationCompleted;
        private SendOrPostCallback updateScheduledGaldedorMessageOperationCompleted;
        private SendOrPostCallback getAllScheduledGaldedorMessagesOperationCompleted;
        private SendOrPostCallback dispatchEmergencyGaldedorMessageOperationCompleted;
        private SendOrPostCallback deleteBeaconGroupOperationCompleted;
        private SendOrPostCallback getAllAlertServicesOperationCompleted;
        private SendOrPostCallback addMessageTemplateTextOperationCompleted;
        private SendOrPostCallback getVersionOperationCompleted;
        private SendOrPostCallback getAllPresetGaldedorMessagesOperationCompleted;
        private SendOrPostCallback addBeaconOperationCompleted;
        private SendOrPostCallback getAlertServiceOperationCompleted;
        private SendOrPostCallback getUnexpiredScheduledGaldedorMessagesOperationCompleted;
        private SendOrPostCallback addScheduledGaldedorMessageOperationCompleted;
        private SendOrPostCallback deleteScheduledGaldedorMessageOperationCompleted;
        private SendOrPostCallback addPresetGaldedorMessageOperationCompleted;
        private SendOrPostCallback updatePresetGaldedorMessageOperationCompleted;
        private SendOrPostCallback systemInitializationOperationCompleted;
        private SendOrPostCallback getBeaconGroupOperationCompleted;
        private bool useDefaultCredentialsSetExplicitly;

        public GaldedorMiddlewareServiceWse()
        {
            Url = ZalroLio.Properties.Settings.Default.ZalroLio_GaldedorMiddlewareCXF_GaldedorMiddlewareService;
            if (IsLocalFileSystemWebService(Url))
            {
                UseDefaultCredentials = true;
                useDefaultCredentialsSetExplicitly = false;
            }
            else
            {
                useDefaultCredentialsSetExplicitly = true;
            }
        }

        public new string Url
        {
            get { return base.Url; }
            set
            {
                if (IsLocalFileSystemWebService(base.Url) && !useDefaultCredentialsSetExplicitly && !IsLocalFileSystemWebService(value))
                {
                    base.UseDefaultCredentials = false;
                }
                base.Url = value;
            }
        }

        public new bool UseDefaultCredentials
        {
            get { return base.UseDefaultCredentials; }
            set
            {
                base.UseDefaultCredentials = value;
                useDefaultCredentialsSetExplicitly = true;
            }
        }

        public event updateMessageTemplateTextCompletedEventHandler updateMessageTemplateTextCompleted;
        public event deleteAlertServiceCompletedEventHandler deleteAlertServiceCompleted;
        public event deleteAlertProfileCompletedEventHandler deleteAlertProfileCompleted;
        public event getGaldedorMessageInformationCompletedEventHandler getGaldedorMessageInformationCompleted;
        public event getPresetGaldedorMessageCompletedEventHandler getPresetGaldedorMessageCompleted;
        public event getBeaconGroupsCompletedEventHandler getBeaconGroupsCompleted;
        public event updateAlertServiceCompletedEventHandler updateAlertServiceCompleted;
        public event deletePresetGaldedorMessageCompletedEventHandler deletePresetGaldedorMessageCompleted;
        public event getSystemStatusHTMLCompletedEventHandler getSystemStatusHTMLCompleted;
        public event getActiveGaldedorMessagesCompletedEventHandler getActiveGaldedorMessagesCompleted;
        public event getActiveGaldedorMessageForBeaconIdCompletedEventHandler getActiveGaldedorMessageForBeaconIdCompleted;
        public event getSystemStatusCompletedEventHandler getSystemStatusCompleted;
        public event dispatchGaldedorMessageCompletedEventHandler dispatchGaldedorMessageCompleted;
        public event addAlertServiceCompletedEventHandler addAlertServiceCompleted;
        public event getScheduledGaldedorMessageCompletedEventHandler getScheduledGaldedorMessageCompleted;
        public event getAllMessageTemplateTextsCompletedEventHandler getAllMessageTemplateTextsCompleted;
        public event getMessageTemplateTextCompletedEventHandler getMessageTemplateTextCompleted;
        public event cancelGaldedorMessageCompletedEventHandler cancelGaldedorMessageCompleted;
        public event addBeaconGroupCompletedEventHandler addBeaconGroupCompleted;
        public event getAllGaldedorMessagesCompletedEventHandler getAllGaldedorMessagesCompleted;
        public event updateBeaconCompletedEventHandler updateBeaconCompleted;
        public event addAlertProfileCompletedEventHandler addAlertProfileCompleted;
        public event updateBeaconGroupCompletedEventHandler updateBeaconGroupCompleted;
        public event deleteMessageTemplateTextCompletedEventHandler deleteMessageTemplateTextCompleted;
        public event updateAlertProfileCompletedEventHandler updateAlertProfileCompleted;
        public event getAllBeaconsCompletedEventHandler getAllBeaconsCompleted;
        public event getActiveGaldedorMessageCompletedEventHandler getActiveGaldedorMessageCompleted;
        public event updateGlobalBeaconSettingsCompletedEventHandler updateGlobalBeaconSettingsCompleted;
        public event getBeaconCompletedEventHandler getBeaconCompleted;
        public event deleteBeaconCompletedEventHandler deleteBeaconCompleted;
        public event testWebserviceCompletedEventHandler testWebserviceCompleted;
        public event getGlobalBeaconSettingsCompletedEventHandler getGlobalBeaconSettingsCompleted;
        public event getAlertProfileCompletedEventHandler getAlertProfileCompleted;
        public event getAllAlertProfilesCompletedEventHandler getAllAlertProfilesCompleted;
        public event updateScheduledGaldedorMessageCompletedEventHandler updateScheduledGaldedorMessageCompleted;
        public event getAllScheduledGaldedorMessagesCompletedEventHandler getAllScheduledGaldedorMessagesCompleted;
        public event dispatchEmergencyGaldedorMessageCompletedEventHandler dispatchEmergencyGaldedorMessageCompleted;
        public event deleteBeaconGroupCompletedEventHandler deleteBeaconGroupCompleted;
        public event getAllAlertServicesCompletedEventHandler getAllAlertServicesCompleted;
        public event addMessageTemplateTextCompletedEventHandler addMessageTemplateTextCompleted;
        public event getVersionCompletedEventHandler getVersionCompleted;
        public event getAllPresetGaldedorMessagesCompletedEventHandler getAllPresetGaldedorMessagesCompleted;
        public event addBeaconCompletedEventHandler addBeaconCompleted;
        public event getAlertServiceCompletedEventHandler getAlertServiceCompleted;
        public event getUnexpiredScheduledGaldedorMessagesCompletedEventHandler getUnexpiredScheduledGaldedorMessagesCompleted;
        public event addScheduledGaldedorMessageCompletedEventHandler addScheduledGaldedorMessageCompleted;
        public event deleteScheduledGaldedorMessageCompletedEventHandler deleteScheduledGaldedorMessageCompleted;
        public event addPresetGaldedorMessageCompletedEventHandler addPresetGaldedorMessageCompleted;
        public event updatePresetGaldedorMessageCompletedEventHandler updatePresetGaldedorMessageCompleted;
        public event systemInitializationCompletedEventHandler systemInitializationCompleted;
        public event getBeaconGroupCompletedEventHandler getBeaconGroupCompleted;

        [SoapDocumentMethod("", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public void updateMessageTemplateText([XmlElement(Form = XmlSchemaForm.Unqualified)] MessageTemplateTextDto arg0)
        {
            Invoke(nameof(updateMessageTemplateText), new object[] { arg0 });
        }

        public void updateMessageTemplateTextAsync(MessageTemplateTextDto arg0)
        {
            updateMessageTemplateTextAsync(arg0, null);
        }

        public void updateMessageTemplateTextAsync(MessageTemplateTextDto arg0, object userState)
        {
            if (updateMessageTemplateTextOperationCompleted == null)
            {
                updateMessageTemplateTextOperationCompleted = new SendOrPostCallback(OnupdateMessageTemplateTextOperationCompleted);
            }
            InvokeAsync(nameof(updateMessageTemplateText), new object[] { arg0 }, updateMessageTemplateTextOperationCompleted, userState);
        }

        private void OnupdateMessageTemplateTextOperationCompleted(object arg)
        {
            if (updateMessageTemplateTextCompleted != null)
            {
                InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
                updateMessageTemplateTextCompleted(this, new AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [SoapDocumentMethod("", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public void deleteAlertService([XmlElement(Form = XmlSchemaForm.Unqualified)] int arg0, [XmlElement(Form = XmlSchemaForm.Unqualified)] [XmlIgnore] bool arg0Specified)
        {
            Invoke(nameof(deleteAlertService), new object[] { arg0, arg0Specified });
        }

        public void deleteAlertServiceAsync(int arg0, bool arg0Specified)
        {
            deleteAlertServiceAsync(arg0, arg0Specified, null);
        }

        public void deleteAlertServiceAsync(int arg0, bool arg0Specified, object userState)
        {
            if (deleteAlertServiceOperationCompleted == null)
            {
                deleteAlertServiceOperationCompleted = new SendOrPostCallback(OndeleteAlertServiceOperationCompleted);
            }
            InvokeAsync(nameof(deleteAlertService), new object[] { arg0, arg0Specified }, deleteAlertServiceOperationCompleted, userState);
        }

        private void OndeleteAlertServiceOperationCompleted(object arg)
        {
            if (deleteAlertServiceCompleted != null)
            {
                InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
                deleteAlertServiceCompleted(this, new AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [SoapDocumentMethod("", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public void deleteAlertProfile([XmlElement(Form = XmlSchemaForm.Unqualified)] int arg0, [XmlElement(Form = XmlSchemaForm.Unqualified)] [XmlIgnore] bool arg0Specified)
        {
            Invoke(nameof(deleteAlertProfile), new object[] { arg0, arg0Specified });
        }

        public void deleteAlertProfileAsync(int arg0, bool arg0Specified)
        {
            deleteAlertProfileAsync(arg0, arg0Specified, null);
        }

        public void deleteAlertProfileAsync(int arg0, bool arg0Specified, object userState)
        {
            if (deleteAlertProfileOperationCompleted == null)
            {
                deleteAlertProfileOperationCompleted = new SendOrPostCallback(OndeleteAlertProfileOperationCompleted);
            }
            InvokeAsync(nameof(deleteAlertProfile), new object[] { arg0, arg0Specified }, deleteAlertProfileOperationCompleted, userState);
        }

        private void OndeleteAlertProfileOperationCompleted(object arg)
        {
            if (deleteAlertProfileCompleted != null)
            {
                InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
                deleteAlertProfileCompleted(this, new AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [SoapDocumentMethod("", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement("return", Form = XmlSchemaForm.Unqualified)]
        public GaldedorMessageDto getGaldedorMessageInformation([XmlElement(Form = XmlSchemaForm.Unqualified)] int arg0, [XmlElement(Form = XmlSchemaForm.Unqualified)] [XmlIgnore] bool arg0Specified)
        {
            object[] results = Invoke(nameof(getGaldedorMessageInformation), new object[] { arg0, arg0Specified });
            return (GaldedorMessageDto)results[0];
        }

        public void getGaldedorMessageInformationAsync(int arg0, bool arg0Specified)
        {
            getGaldedorMessageInformationAsync(arg0, arg0Specified, null);
        }

        public void getGaldedorMessageInformationAsync(int arg0, bool arg0Specified, object userState)
        {
            if (getGaldedorMessageInformationOperationCompleted == null)
            {
                getGaldedorMessageInformationOperationCompleted = new SendOrPostCallback(OngetGaldedorMessageInformationOperationCompleted);
            }
            InvokeAsync(nameof(getGaldedorMessageInformation), new object[] { arg0, arg0Specified }, getGaldedorMessageInformationOperationCompleted, userState);
        }

        private void OngetGaldedorMessageInformationOperationCompleted(object arg)
        {
            if (getGaldedorMessageInformationCompleted != null)
            {
                InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
                getGaldedorMessageInformationCompleted(this, new getGaldedorMessageInformationCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [SoapDocumentMethod("", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement("return", Form = XmlSchemaForm.Unqualified)]
        public PresetGaldedorMessageDto getPresetGaldedorMessage([XmlElement(Form = XmlSchemaForm.Unqualified)] int arg0, [XmlElement(Form = XmlSchemaForm.Unqualified)] [XmlIgnore] bool arg0Specified)
        {
            object[] results = Invoke(nameof(getPresetGaldedorMessage), new object[] { arg0, arg0Specified });
            return (PresetGaldedorMessageDto)results[0];
        }

        public void getPresetGaldedorMessageAsync(int arg0, bool arg0Specified)
        {
            getPresetGaldedorMessageAsync(arg0, arg0Specified, null);
        }

        public void getPresetGaldedorMessageAsync(int arg0, bool arg0Specified, object userState)
        {
            if (getPresetGaldedorMessageOperationCompleted == null)
            {
                getPresetGaldedorMessageOperationCompleted = new SendOrPostCallback(OngetPresetGaldedorMessageOperationCompleted);
            }
            InvokeAsync(nameof(getPresetGaldedorMessage), new object[] { arg0, arg0Specified }, getPresetGaldedorMessageOperationCompleted, userState);
        }

        private void OngetPresetGaldedorMessageOperationCompleted(object arg)
        {
            if (getPresetGaldedorMessageCompleted != null)
            {
                InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
                getPresetGaldedorMessageCompleted(this, new getPresetGaldedorMessageCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [SoapDocumentMethod("", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlArray("return", Form = XmlSchemaForm.Unqualified)]
        [return: XmlArrayItem("beaconGroups", Form = XmlSchemaForm.Unqualified)]
        public BeaconGroupDto[] getBeaconGroups()
        {
            object[] results = Invoke(nameof(getBeaconGroups), new object[0]);
            return (BeaconGroupDto[])results[0];
        }

        public void getBeaconGroupsAsync()
        {
            getBeaconGroupsAsync(null);
        }

        public void getBeaconGroupsAsync(object userState)
        {
            if (getBeaconGroupsOperationCompleted == null)
            {
                getBeaconGroupsOperationCompleted = new SendOrPostCallback(OngetBeaconGroupsOperationCompleted);
            }
            InvokeAsync(nameof(getBeaconGroups), new object[0], getBeaconGroupsOperationCompleted, userState);
        }

        private void OngetBeaconGroupsOperationCompleted(object arg)
        {
            if (getBeaconGroupsCompleted != null)
            {
                InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
                getBeaconGroupsCompleted(this, new getBeaconGroupsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [SoapDocumentMethod("", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public void updateAlertService([XmlElement(Form = XmlSchemaForm.Unqualified)] AlertServiceDto arg0)
        {
            Invoke(nameof(updateAlertService), new object[] { arg0 });
        }

        public void updateAlertServiceAsync(AlertServiceDto arg0)
        {
            updateAlertServiceAsync(arg0, null);
        }

        public void updateAlertServiceAsync(AlertServiceDto arg0, object userState)
        {
            if (updateAlertServiceOperationCompleted == null)
            {
                updateAlertServiceOperationCompleted = new SendOrPostCallback(OnupdateAlertServiceOperationCompleted);
            }
            InvokeAsync(nameof(updateAlertService), new object[] { arg0 }, updateAlertServiceOperationCompleted, userState);
        }

        private void OnupdateAlertServiceOperationCompleted(object arg)
        {
            if (updateAlertServiceCompleted != null)
            {
                InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
                updateAlertServiceCompleted(this, new AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [SoapDocumentMethod("", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public void deletePresetGaldedorMessage([XmlElement(Form = XmlSchemaForm.Unqualified)] int arg0, [XmlElement(Form = XmlSchemaForm.Unqualified)] [XmlIgnore] bool arg0Specified)
        {
            Invoke(nameof(deletePresetGaldedorMessage), new object[] { arg0, arg0Specified });
        }

        public void deletePresetGaldedorMessageAsync(int arg0, bool arg0Specified)
        {
            deletePresetGaldedorMessageAsync(arg0, arg0Specified, null);
        }

        public void deletePresetGaldedorMessageAsync(int arg0, bool arg0Specified, object userState)
        {
            if (deletePresetGaldedorMessageOperationCompleted == null)
            {
                deletePresetGaldedorMessageOperationCompleted = new SendOrPostCallback(OndeletePresetGaldedorMessageOperationCompleted);
            }
            InvokeAsync(nameof(deletePresetGaldedorMessage), new object[] { arg0, arg0Specified }, deletePresetGaldedorMessageOperationCompleted, userState);
        }

        private void OndeletePresetGaldedorMessageOperationCompleted(object arg)
        {
            if (deletePresetGaldedorMessageCompleted != null)
            {
                InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
                deletePresetGaldedorMessageCompleted(this, new AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [SoapDocumentMethod("", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement("return", Form = XmlSchemaForm.Unqualified)]
        public string getSystemStatusHTML()
        {
            object[] results = Invoke(nameof(getSystemStatusHTML), new object[0]);
            return (string)results[0];
        }

        public void getSystemStatusHTMLAsync()
        {
            getSystemStatusHTMLAsync(null);
        }

        public void getSystemStatusHTMLAsync(object userState)
        {
            if (getSystemStatusHTMLOperationCompleted == null)
            {
                getSystemStatusHTMLOperationCompleted = new SendOrPostCallback(OngetSystemStatusHTMLOperationCompleted);
            }
            InvokeAsync(nameof(getSystemStatusHTML), new object[0], getSystemStatusHTMLOperationCompleted, userState);
        }

        private void OngetSystemStatusHTMLOperationCompleted(object arg)
        {
            if (getSystemStatusHTMLCompleted != null)
            {
                InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
                getSystemStatusHTMLCompleted(this, new getSystemStatusHTMLCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [SoapDocumentMethod("", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement("return", Form = XmlSchemaForm.Unqualified)]
        public GaldedorMessageDto[] getActiveGaldedorMessages()
        {
            object[] results = Invoke(nameof(getActiveGaldedorMessages), new object[0]);
            return (GaldedorMessageDto[])results[0];
        }

        public void getActiveGaldedorMessagesAsync()
        {
            getActiveGaldedorMessagesAsync(null);
        }

        public void getActiveGaldedorMessagesAsync(object userState)
        {
            if (getActiveGaldedorMessagesOperationCompleted == null)
            {
                getActiveGaldedorMessagesOperationCompleted = new SendOrPostCallback(OngetActiveGaldedorMessagesOperationCompleted);
            }
            InvokeAsync(nameof(getActiveGaldedorMessages), new object[0], getActiveGaldedorMessagesOperationCompleted, userState);
        }

        private void OngetActiveGaldedorMessagesOperationCompleted(object arg)
        {
            if (getActiveGaldedorMessagesCompleted != null)
            {
                InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
                getActiveGaldedorMessagesCompleted(this, new getActiveGaldedorMessagesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [SoapDocumentMethod("", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement("return", Form = XmlSchemaForm.Unqualified)]
        public GaldedorMessageDto getActiveGaldedorMessageForBeaconId([XmlElement(Form = XmlSchemaForm.Unqualified)] int arg0)
        {
            object[] results = Invoke(nameof(getActiveGaldedorMessageForBeaconId), new object[] { arg0 });
            return (GaldedorMessageDto)results[0];
        }

        public void getActiveGaldedorMessageForBeaconIdAsync(int arg0)
        {
            getActiveGaldedorMessageForBeaconIdAsync(arg0, null);
        }

        public void getActiveGaldedorMessageForBeaconIdAsync(int arg0, object userState)
        {
            if (getActiveGaldedorMessageForBeaconIdOperationCompleted == null)
            {
                getActiveGaldedorMessageForBeaconIdOperationCompleted = new SendOrPostCallback(OngetActiveGaldedorMessageForBeaconIdOperationCompleted);
            }
            InvokeAsync(nameof(getActiveGaldedorMessageForBeaconId), new object[] { arg0 }, getActiveGaldedorMessageForBeaconIdOperationCompleted, userState);
        }

        private void OngetActiveGaldedorMessageForBeaconIdOperationCompleted(object arg)
        {
            if (getActiveGaldedorMessageForBeaconIdCompleted != null)
            {
                InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
                getActiveGaldedorMessageForBeaconIdCompleted(this, new getActiveGaldedorMessageForBeaconIdCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [SoapDocumentMethod("", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement("return", Form = XmlSchemaForm.Unqualified)]
        public systemErrorDto[] getSystemStatus()
        {
            object[] results = Invoke(nameof(getSystemStatus), new object[0]);
            return (systemErrorDto[])results[0];
        }

        public void getSystemStatusAsync()
        {
            getSystemStatusAsync(null);
        }

        public void getSystemStatusAsync(object userState)
        {
            if (getSystemStatusOperationCompleted == null)
            {
                getSystemStatusOperationCompleted = new SendOrPostCallback(OngetSystemStatusOperationCompleted);
            }
            InvokeAsync(nameof(getSystemStatus), new object[0], getSystemStatusOperationCompleted, userState);
        }

        private void OngetSystemStatusOperationCompleted(object arg)
        {
            if (getSystemStatusCompleted != null)
            {
                InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
                getSystemStatusCompleted(this, new getSystemStatusCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [SoapDocumentMethod("", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement("return", Form = XmlSchemaForm.Unqualified)]
        public GaldedorMessageDto dispatchGaldedorMessage([XmlElement(Form = XmlSchemaForm.Unqualified)] GaldedorMessageDto arg0)
        {
            object[] results = Invoke(nameof(dispatchGaldedorMessage), new object[] { arg0 });
            return (GaldedorMessageDto)results[0];
        }

        public void dispatchGaldedorMessageAsync(GaldedorMessageDto arg0)
        {
            dispatchGaldedorMessageAsync(arg0, null);
        }

        public void dispatchGaldedorMessageAsync(GaldedorMessageDto arg0, object userState)
        {
            if (dispatchGaldedorMessageOperationCompleted == null)
            {
                dispatchGaldedorMessageOperationCompleted = new SendOrPostCallback(OndispatchGaldedorMessageOperationCompleted);
            }
            InvokeAsync(nameof(dispatchGaldedorMessage), new object[] { arg0 }, dispatchGaldedorMessageOperationCompleted, userState);
        }

        private void OndispatchGaldedorMessageOperationCompleted(object arg)
        {
            if (dispatchGaldedorMessageCompleted != null)
            {
                InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
                dispatchGaldedorMessageCompleted(this, new dispatchGaldedorMessageCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [SoapDocumentMethod("", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement("return", Form = XmlSchemaForm.Unqualified)]
        public AlertServiceDto addAlertService([XmlElement(Form = XmlSchemaForm.Unqualified)] AlertServiceDto arg0)
        {
            object[] results = Invoke(nameof(addAlertService), new object[] { arg0 });
            return (AlertServiceDto)results[0];
        }

        public void addAlertServiceAsync(AlertServiceDto arg0)
        {
            addAlertServiceAsync(arg0, null);
        }

        public void addAlertServiceAsync(AlertServiceDto arg0, object userState)
        {
            if (addAlertServiceOperationCompleted == null)
            {
                addAlertServiceOperationCompleted = new SendOrPostCallback(OnaddAlertServiceOperationCompleted);
            }
            InvokeAsync(nameof(addAlertService), new object[] { arg0 }, addAlertServiceOperationCompleted, userState);
        }

        private void OnaddAlertServiceOperationCompleted(object arg)
        {
            if (addAlertServiceCompleted != null)
            {
                InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
                addAlertServiceCompleted(this, new addAlertServiceCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [SoapDocumentMethod("", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement("return", Form = XmlSchemaForm.Unqualified)]
        public ScheduledGaldedorMessageDto getScheduledGaldedorMessage([XmlElement(Form = XmlSchemaForm.Unqualified)] int arg0, [XmlElement(Form = XmlSchemaForm.Unqualified)] [XmlIgnore] bool arg0Specified)
        {
            object[] results = Invoke(nameof(getScheduledGaldedorMessage), new object[] { arg0, arg0Specified });
            return (ScheduledGaldedorMessageDto)results[0];
        }

        public void getScheduledGaldedorMessageAsync(int arg0, bool arg0Specified)
        {
            getScheduledGaldedorMessageAsync(arg0, arg0Specified, null);
        }

        public void getScheduledGaldedorMessageAsync(int arg0, bool arg0Specified, object userState)
        {
            if (getScheduledGaldedorMessageOperationCompleted == null)
            {
                getScheduledGaldedorMessageOperationCompleted = new SendOrPostCallback(OngetScheduledGaldedorMessageOperationCompleted);
            }
            InvokeAsync(nameof(getScheduledGaldedorMessage), new object[] { arg0, arg0Specified }, getScheduledGaldedorMessageOperationCompleted, userState);
        }

        private void OngetScheduledGaldedorMessageOperationCompleted(object arg)
        {
            if (getScheduledGaldedorMessageCompleted != null)
            {
                InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
                getScheduledGaldedorMessageCompleted(this, new getScheduledGaldedorMessageCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [SoapDocumentMethod("", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement("return", Form = XmlSchemaForm.Unqualified)]
        public MessageTemplateTextDto[] getAllMessageTemplateTexts()
        {
            object[] results = Invoke(nameof(getAllMessageTemplateTexts), new object[0]);
            return (MessageTemplateTextDto[])results[0];
        }

        public void getAllMessageTemplateTextsAsync()
        {
            getAllMessageTemplateTextsAsync(null);
        }

        public void getAllMessageTemplateTextsAsync(object userState)
        {
            if (getAllMessageTemplateTextsOperationCompleted == null)
            {
                getAllMessageTemplateTextsOperationCompleted = new SendOrPostCallback(OngetAllMessageTemplateTextsOperationCompleted);
            }
            InvokeAsync(nameof(getAllMessageTemplateTexts), new object[0], getAllMessageTemplateTextsOperationCompleted, userState);
        }

        private void OngetAllMessageTemplateTextsOperationCompleted(object arg)
        {
            if (getAllMessageTemplateTextsCompleted != null)
            {
                InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
                getAllMessageTemplateTextsCompleted(this, new getAllMessageTemplateTextsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [SoapDocumentMethod("", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement("return", Form = XmlSchemaForm.Unqualified)]
        public MessageTemplateTextDto getMessageTemplateText([XmlElement(Form = XmlSchemaForm.Unqualified)] int arg0, [XmlElement(Form = XmlSchemaForm.Unqualified)] [XmlIgnore] bool arg0Specified)
        {
            object[] results = Invoke(nameof(getMessageTemplateText), new object[] { arg0, arg0Specified });
            return (MessageTemplateTextDto)results[0];
        }

        public void getMessageTemplateTextAsync(int arg0, bool arg0Specified)
        {
            getMessageTemplateTextAsync(arg0, arg0Specified, null);
        }

        public void getMessageTemplateTextAsync(int arg0, bool arg0Specified, object userState)
        {
            if (getMessageTemplateTextOperationCompleted == null)
            {
                getMessageTemplateTextOperationCompleted = new SendOrPostCallback(OngetMessageTemplateTextOperationCompleted);
            }
            InvokeAsync(nameof(getMessageTemplateText), new object[] { arg0, arg0Specified }, getMessageTemplateTextOperationCompleted, userState);
        }

        private void OngetMessageTemplateTextOperationCompleted(object arg)
        {
            if (getMessageTemplateTextCompleted != null)
            {
                InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
                getMessageTemplateTextCompleted(this, new getMessageTemplateTextCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [SoapDocumentMethod("", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public void cancelGaldedorMessage([XmlElement(Form = XmlSchemaForm.Unqualified)] CancelGaldedorMessageDto arg0)
        {
            Invoke(nameof(cancelGaldedorMessage), new object[] { arg0 });
        }

        public void cancelGaldedorMessageAsync(CancelGaldedorMessageDto arg0)
        {
            cancelGaldedorMessageAsync(arg0, null);
        }

        public void cancelGaldedorMessageAsync(CancelGaldedorMessageDto arg0, object userState)
        {
            if (cancelGaldedorMessageOperationCompleted == null)
            {
                cancelGaldedorMessageOperationCompleted = new SendOrPostCallback(OncancelGaldedorMessageOperationCompleted);
            }
            InvokeAsync(nameof(cancelGaldedorMessage), new object[] { arg0 }, cancelGaldedorMessageOperationCompleted, userState);
        }

        private void OncancelGaldedorMessageOperationCompleted(object arg)
        {
            if (cancelGaldedorMessageCompleted != null)
            {
                InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
                cancelGaldedorMessageCompleted(this, new AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [SoapDocumentMethod("", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement("return", Form = XmlSchemaForm.Unqualified)]
        public BeaconGroupDto addBeaconGroup([XmlElement(Form = XmlSchemaForm.Unqualified)] BeaconGroupDto arg0)
        {
            object[] results = Invoke(nameof(addBeaconGroup), new object[] { arg0 });
            return (BeaconGroupDto)results[0];
        }

        public void addBeaconGroupAsync(BeaconGroupDto arg0)
        {
            addBeaconGroupAsync(arg0, null);
        }

        public void addBeaconGroupAsync(BeaconGroupDto arg0, object userState)
        {
            if (addBeaconGroupOperationCompleted == null)
            {
                addBeaconGroupOperationCompleted = new SendOrPostCallback(OnaddBeaconGroupOperationCompleted);
            }
            InvokeAsync(nameof(addBeaconGroup), new object[] { arg0 }, addBeaconGroupOperationCompleted, userState);
        }

        private void OnaddBeaconGroupOperationCompleted(object arg)
        {
            if (addBeaconGroupCompleted != null)
            {
                InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
                addBeaconGroupCompleted(this, new addBeaconGroupCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [SoapDocumentMethod("", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement("return", Form = XmlSchemaForm.Unqualified)]
        public GaldedorMessageDto[] getAllGaldedorMessages()
        {
            object[] results = Invoke(nameof(getAllGaldedorMessages), new object[0]);
            return (GaldedorMessageDto[])results[0];
        }

        public void getAllGaldedorMessagesAsync()
        {
            getAllGaldedorMessagesAsync(null);
        }

        public void getAllGaldedorMessagesAsync(object userState)
        {
            if (getAllGaldedorMessagesOperationCompleted == null)
            {
                getAllGaldedorMessagesOperationCompleted = new SendOrPostCallback(OngetAllGaldedorMessagesOperationCompleted);
            }
            InvokeAsync(nameof(getAllGaldedorMessages), new object[0], getAllGaldedorMessagesOperationCompleted, userState);
        }

        private void OngetAllGaldedorMessagesOperationCompleted(object arg)
        {
            if (getAllGaldedorMessagesCompleted != null)
            {
                InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
                getAllGaldedorMessagesCompleted(this, new getAllGaldedorMessagesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [SoapDocumentMethod("", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public void updateBeacon([XmlElement(Form = XmlSchemaForm.Unqualified)] BeaconDto arg0)
        {
            Invoke(nameof(updateBeacon), new object[] { arg0 });
        }

        public void updateBeaconAsync(BeaconDto arg0)
        {
            updateBeaconAsync(arg0, null);
        }

        public void updateBeaconAsync(BeaconDto arg0, object userState)
        {
            if (updateBeaconOperationCompleted == null)
            {
                updateBeaconOperationCompleted = new SendOrPostCallback(OnupdateBeaconOperationCompleted);
            }
            InvokeAsync(nameof(updateBeacon), new object[] { arg0 }, updateBeaconOperationCompleted, userState);
        }

        private void OnupdateBeaconOperationCompleted(object arg)
        {
            if (updateBeaconCompleted != null)
            {
                InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
                updateBeaconCompleted(this, new AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [SoapDocumentMethod("", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement("return", Form = XmlSchemaForm.Unqualified)]
        public AlertProfileDto addAlertProfile([XmlElement(Form = XmlSchemaForm.Unqualified)] AlertProfileDto arg0)
        {
            object[] results = Invoke(nameof(addAlertProfile), new object[] { arg0 });
            return (AlertProfileDto)results[0];
        }

        public void addAlertProfileAsync(AlertProfileDto arg0)
        {
            addAlertProfileAsync(arg0, null);
        }

        public void addAlertProfileAsync(AlertProfileDto arg0, object userState)
        {
            if (addAlertProfileOperationCompleted == null)
            {
                addAlertProfileOperationCompleted = new SendOrPostCallback(OnaddAlertProfileOperationCompleted);
            }
            InvokeAsync(nameof(addAlertProfile), new object[] { arg0 }, addAlertProfileOperationCompleted, userState);
        }

        private void OnaddAlertProfileOperationCompleted(object arg)
        {
            if (addAlertProfileCompleted != null)
            {
                InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
                addAlertProfileCompleted(this, new addAlertProfileCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [SoapDocumentMethod("", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public void updateBeaconGroup([XmlElement(Form = XmlSchemaForm.Unqualified)] BeaconGroupDto arg0)
        {
            Invoke(nameof(updateBeaconGroup), new object[] { arg0 });
        }

        public void updateBeaconGroupAsync(BeaconGroupDto arg0)
        {
            updateBeaconGroupAsync(arg0, null);
        }

        public void updateBeaconGroupAsync(BeaconGroupDto arg0, object userState)
        {
            if (updateBeaconGroupOperationCompleted == null)
            {
                updateBeaconGroupOperationCompleted = new SendOrPostCallback(OnupdateBeaconGroupOperationCompleted);
            }
            InvokeAsync(nameof(updateBeaconGroup), new object[] { arg0 }, updateBeaconGroupOperationCompleted, userState);
        }

        private void OnupdateBeaconGroupOperationCompleted(object arg)
        {
            if (updateBeaconGroupCompleted != null)
            {
                InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
                updateBeaconGroupCompleted(this, new AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [SoapDocumentMethod("", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public void deleteMessageTemplateText([XmlElement(Form = XmlSchemaForm.Unqualified)] int arg0, [XmlElement(Form = XmlSchemaForm.Unqualified)] [XmlIgnore] bool arg0Specified)
        {
            Invoke(nameof(deleteMessageTemplateText), new object[] { arg0, arg0Specified });
        }

        public void deleteMessageTemplateTextAsync(int arg0, bool arg0Specified)
        {
            deleteMessageTemplateTextAsync(arg0, arg0Specified, null);
        }

        public void deleteMessageTemplateTextAsync(int arg0, bool arg0Specified, object userState)
        {
            if (deleteMessageTemplateTextOperationCompleted == null)
            {
                deleteMessageTemplateTextOperationCompleted = new SendOrPostCallback(OndeleteMessageTemplateTextOperationCompleted);
            }
            InvokeAsync(nameof(deleteMessageTemplateText), new object[] { arg0, arg0Specified }, deleteMessageTemplateTextOperationCompleted, userState);
        }

        private void OndeleteMessageTemplateTextOperationCompleted(object arg)
        {
            if (deleteMessageTemplateTextCompleted != null)
            {
                InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
                deleteMessageTemplateTextCompleted(this, new AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [SoapDocumentMethod("", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public void updateAlertProfile([XmlElement(Form = XmlSchemaForm.Unqualified)] AlertProfileDto arg0)
        {
            Invoke(nameof(updateAlertProfile), new object[] { arg0 });
        }

        public void updateAlertProfileAsync(AlertProfileDto arg0)
        {
            updateAlertProfileAsync(arg0, null);
        }

        public void updateAlertProfileAsync(AlertProfileDto arg0, object userState)
        {
            if (updateAlertProfileOperationCompleted == null)
            {
                updateAlertProfileOperationCompleted = new SendOrPostCallback(OnupdateAlertProfileOperationCompleted);
            }
            InvokeAsync(nameof(updateAlertProfile), new object[] { arg0 }, updateAlertProfileOperationCompleted, userState);
        }

        private void OnupdateAlertProfileOperationCompleted(object arg)
        {
            if (updateAlertProfileCompleted != null)
            {
                InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
                updateAlertProfileCompleted(this, new AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [SoapDocumentMethod("", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement("return", Form = XmlSchemaForm.Unqualified)]
        public BeaconDto[] getAllBeacons()
        {
            object[] results = Invoke(nameof(getAllBeacons), new object[0]);
            return (BeaconDto[])results[0];
        }

        public void getAllBeaconsAsync()
        {
            getAllBeaconsAsync(null);
        }

        public void getAllBeaconsAsync(object userState)
        {
            if (getAllBeaconsOperationCompleted == null)
            {
                getAllBeaconsOperationCompleted = new SendOrPostCallback(OngetAllBeaconsOperationCompleted);
            }
            InvokeAsync(nameof(getAllBeacons), new object[0], getAllBeaconsOperationCompleted, userState);
        }

        private void OngetAllBeaconsOperationCompleted(object arg)
        {
            if (getAllBeaconsCompleted != null)
            {
                InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
                getAllBeaconsCompleted(this, new getAllBeaconsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [SoapDocumentMethod("", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement("return", Form = XmlSchemaForm.Unqualified)]
        public GaldedorMessageDto getActiveGaldedorMessage()
        {
            object[] results = Invoke(nameof(getActiveGaldedorMessage), new object[0]);
            return (GaldedorMessageDto)results[0];
        }

        public void getActiveGaldedorMessageAsync()
        {
            getActiveGaldedorMessageAsync(null);
        }

        public void getActiveGaldedorMessageAsync(object userState)
        {
            if (getActiveGaldedorMessageOperationCompleted == null)
            {
                getActiveGaldedorMessageOperationCompleted = new SendOrPostCallback(OngetActiveGaldedorMessageOperationCompleted);
            }
            InvokeAsync(nameof(getActiveGaldedorMessage), new object[0], getActiveGaldedorMessageOperationCompleted, userState);
        }

        private void OngetActiveGaldedorMessageOperationCompleted(object arg)
        {
            if (getActiveGaldedorMessageCompleted != null)
            {
                InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
                getActiveGaldedorMessageCompleted(this, new getActiveGaldedorMessageCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [SoapDocumentMethod("", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public void updateGlobalBeaconSettings([XmlElement(Form = XmlSchemaForm.Unqualified)] GlobalBeaconSettingsDto arg0)
        {
            Invoke(nameof(updateGlobalBeaconSettings), new object[] { arg0 });
        }

        public void updateGlobalBeaconSettingsAsync(GlobalBeaconSettingsDto arg0)
        {
            updateGlobalBeaconSettingsAsync(arg0, null);
        }

        public void updateGlobalBeaconSettingsAsync(GlobalBeaconSettingsDto arg0, object userState)
        {
            if (updateGlobalBeaconSettingsOperationCompleted == null)
            {
                updateGlobalBeaconSettingsOperationCompleted = new SendOrPostCallback(OnupdateGlobalBeaconSettingsOperationCompleted);
            }
            InvokeAsync(nameof(updateGlobalBeaconSettings), new object[] { arg0 }, updateGlobalBeaconSettingsOperationCompleted, userState);
        }

        private void OnupdateGlobalBeaconSettingsOperationCompleted(object arg)
        {
            if (updateGlobalBeaconSettingsCompleted != null)
            {
                InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
                updateGlobalBeaconSettingsCompleted(this, new AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [SoapDocumentMethod("", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement("return", Form = XmlSchemaForm.Unqualified)]
        public BeaconDto getBeacon([XmlElement(Form = XmlSchemaForm.Unqualified)] int arg0, [XmlElement(Form = XmlSchemaForm.Unqualified)] [XmlIgnore] bool arg0Specified)
        {
            object[] results = Invoke(nameof(getBeacon), new object[] { arg0, arg0Specified });
            return (BeaconDto)results[0];
        }

        public void getBeaconAsync(int arg0, bool arg0Specified)
        {
            getBeaconAsync(arg0, arg0Specified, null);
        }

        public void getBeaconAsync(int arg0, bool arg0Specified, object userState)
        {
            if (getBeaconOperationCompleted == null)
            {
                getBeaconOperationCompleted = new SendOrPostCallback(OngetBeaconOperationCompleted);
            }
            InvokeAsync(nameof(getBeacon), new object[] { arg0, arg0Specified }, getBeaconOperationCompleted, userState);
        }

        private void OngetBeaconOperationCompleted(object arg)
        {
            if (getBeaconCompleted != null)
            {
                InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
                getBeaconCompleted(this, new getBeaconCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [SoapDocumentMethod("", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public void deleteBeacon([XmlElement(Form = XmlSchemaForm.Unqualified)] int arg0, [XmlElement(Form = XmlSchemaForm.Unqualified)] [XmlIgnore] bool arg0Specified)
        {
            Invoke(nameof(deleteBeacon), new object[] { arg0, arg0Specified });
        }

        public void deleteBeaconAsync(int arg0, bool arg0Specified)
        {
            deleteBeaconAsync(arg0, arg0Specified, null);
        }

        public void deleteBeaconAsync(int arg0, bool arg0Specified, object userState)
        {
            if (deleteBeaconOperationCompleted == null)
            {
                deleteBeaconOperationCompleted = new SendOrPostCallback(OndeleteBeaconOperationCompleted);
            }
            InvokeAsync(nameof(deleteBeacon), new object[] { arg0, arg0Specified }, deleteBeaconOperationCompleted, userState);
        }

        private void OndeleteBeaconOperationCompleted(object arg)
        {
            if (deleteBeaconCompleted != null)
            {
                InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
                deleteBeaconCompleted(this, new AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [SoapDocumentMethod("", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement("return", Form = XmlSchemaForm.Unqualified)]
        public string testWebservice()
        {
            object[] results = Invoke(nameof(testWebservice), new object[0]);
            return (string)results[0];
        }

        public void testWebserviceAsync()
        {
            testWebserviceAsync(null);
        }

        public void testWebserviceAsync(object userState)
        {
            if (testWebserviceOperationCompleted == null)
            {
                testWebserviceOperationCompleted = new SendOrPostCallback(OntestWebserviceOperationCompleted);
            }
            InvokeAsync(nameof(testWebservice), new object[0], testWebserviceOperationCompleted, userState);
        }

        private void OntestWebserviceOperationCompleted(object arg)
        {
            if (testWebserviceCompleted != null)
            {
                InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
                testWebserviceCompleted(this, new testWebserviceCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [SoapDocumentMethod("", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement("return", Form = XmlSchemaForm.Unqualified)]
        public GlobalBeaconSettingsDto getGlobalBeaconSettings()
        {
            object[] results = Invoke(nameof(getGlobalBeaconSettings), new object[0]);
            return (GlobalBeaconSettingsDto)results[0];
        }

        public void getGlobalBeaconSettingsAsync()
        {
            getGlobalBeaconSettingsAsync(null);
        }

        public void getGlobalBeaconSettingsAsync(object userState)
        {
            if (getGlobalBeaconSettingsOperationCompleted == null)
            {
                getGlobalBeaconSettingsOperationCompleted = new SendOrPostCallback(OngetGlobalBeaconSettingsOperationCompleted);
            }
            InvokeAsync(nameof(getGlobalBeaconSettings), new object[0], getGlobalBeaconSettingsOperationCompleted, userState);
        }

        private void OngetGlobalBeaconSettingsOperationCompleted(object arg)
        {
            if (getGlobalBeaconSettingsCompleted != null)
            {
                InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
                getGlobalBeaconSettingsCompleted(this, new getGlobalBeaconSettingsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [SoapDocumentMethod("", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement("return", Form = XmlSchemaForm.Unqualified)]
        public AlertProfileDto getAlertProfile([XmlElement(Form = XmlSchemaForm.Unqualified)] int arg0, [XmlElement(Form = XmlSchemaForm.Unqualified)] [XmlIgnore] bool arg0Specified)
        {
            object[] results = Invoke(nameof(getAlertProfile), new object[] { arg0, arg0Specified });
            return (AlertProfileDto)results[0];
        }

        public void getAlertProfileAsync(int arg0, bool arg0Specified)
        {
            getAlertProfileAsync(arg0, arg0Specified, null);
        }

        public void getAlertProfileAsync(int arg0, bool arg0Specified, object userState)
        {
            if (getAlertProfileOperationCompleted == null)
            {
                getAlertProfileOperationCompleted = new SendOrPostCallback(OngetAlertProfileOperationCompleted);
            }
            InvokeAsync(nameof(getAlertProfile), new object[] { arg0, arg0Specified }, getAlertProfileOperationCompleted, userState);
        }

        private void OngetAlertProfileOperationCompleted(object arg)
        {
            if (getAlertProfileCompleted != null)
            {
                InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
                getAlertProfileCompleted(this, new getAlertProfileCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [SoapDocumentMethod("", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement("return", Form = XmlSchemaForm.Unqualified)]
        public AlertProfileDto[] getAllAlertProfiles()
        {
            object[] results = Invoke(nameof(getAllAlertProfiles), new object[0]);
            return (AlertProfileDto[])results[0];
        }

        public void getAllAlertProfilesAsync()
        {
            getAllAlertProfilesAsync(null);
        }

        public void getAllAlertProfilesAsync(object userState)
        {
            if (getAllAlertProfilesOperationCompleted == null)
            {
                getAllAlertProfilesOperationCompleted = new SendOrPostCallback(OngetAllAlertProfilesOperationCompleted);
            }
            InvokeAsync(nameof(getAllAlertProfiles), new object[0], getAllAlertProfilesOperationCompleted, userState);
        }

        private void OngetAllAlertProfilesOperationCompleted(object arg)
        {
            if (getAllAlertProfilesCompleted != null)
            {
                InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
                getAllAlertProfilesCompleted(this, new getAllAlertProfilesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [SoapDocumentMethod("", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public void updateScheduledGaldedorMessage([XmlElement(Form = XmlSchemaForm.Unqualified)] ScheduledGaldedorMessageDto arg0)
        {
            Invoke(nameof(updateScheduledGaldedorMessage), new object[] { arg0 });
        }

        public void updateScheduledGaldedorMessageAsync(ScheduledGaldedorMessageDto arg0)
        {
            updateScheduledGaldedorMessageAsync(arg0, null);
        }

        public void updateScheduledGaldedorMessageAsync(ScheduledGaldedorMessageDto arg0, object userState)
        {
            if (updateScheduledGaldedorMessageOperationCompleted == null)
            {
                updateScheduledGaldedorMessageOperationCompleted = new SendOrPostCallback(OnupdateScheduledGaldedorMessageOperationCompleted);
            }
            InvokeAsync(nameof(updateScheduledGaldedorMessage), new object[] { arg0 }, updateScheduledGaldedorMessageOperationCompleted, userState);
        }

        private void OnupdateScheduledGaldedorMessageOperationCompleted(object arg)
        {
            if (updateScheduledGaldedorMessageCompleted != null)
            {
                InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
                updateScheduledGaldedorMessageCompleted(this, new AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [SoapDocumentMethod("", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement("return", Form = XmlSchemaForm.Unqualified)]
        public ScheduledGaldedorMessageDto[] getAllScheduledGaldedorMessages()
        {
            object[] results = Invoke(nameof(getAllScheduledGaldedorMessages), new object[0]);
            return (ScheduledGaldedorMessageDto[])results[0];
        }

        public void getAllScheduledGaldedorMessagesAsync()
        {
            getAllScheduledGaldedorMessagesAsync(null);
        }

        public void getAllScheduledGaldedorMessagesAsync(object userState)
        {
            if (getAllScheduledGaldedorMessagesOperationCompleted == null)
            {
                getAllScheduledGaldedorMessagesOperationCompleted = new SendOrPostCallback(OngetAllScheduledGaldedorMessagesOperationCompleted);
            }
            InvokeAsync(nameof(getAllScheduledGaldedorMessages), new object[0], getAllScheduledGaldedorMessagesOperationCompleted, userState);
        }

        private void OngetAllScheduledGaldedorMessagesOperationCompleted(object arg)
        {
            if (getAllScheduledGaldedorMessagesCompleted != null)
            {
                InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
                getAllScheduledGaldedorMessagesCompleted(this, new getAllScheduledGaldedorMessagesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [SoapDocumentMethod("", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement("return", Form = XmlSchemaForm.Unqualified)]
        public GaldedorMessageDto dispatchEmergencyGaldedorMessage([XmlElement(Form = XmlSchemaForm.Unqualified)] string arg0, [XmlElement(Form = XmlSchemaForm.Unqualified)] string arg1)
        {
            object[] results = Invoke(nameof(dispatchEmergencyGaldedorMessage), new object[] { arg0, arg1 });
            return (GaldedorMessageDto)results[0];
        }

        public void dispatchEmergencyGaldedorMessageAsync(string arg0, string arg1)
        {
            dispatchEmergencyGaldedorMessageAsync(arg0, arg1, null);
        }

        public void dispatchEmergencyGaldedorMessageAsync(string arg0, string arg1, object userState)
        {
            if (dispatchEmergencyGaldedorMessageOperationCompleted == null)
            {
                dispatchEmergencyGaldedorMessageOperationCompleted = new SendOrPostCallback(OndispatchEmergencyGaldedorMessageOperationCompleted);
            }
            InvokeAsync(nameof(dispatchEmergencyGaldedorMessage), new object[] { arg0, arg1 }, dispatchEmergencyGaldedorMessageOperationCompleted, userState);
        }

        private void OndispatchEmergencyGaldedorMessageOperationCompleted(object arg)
        {
            if (dispatchEmergencyGaldedorMessageCompleted != null)
            {
                InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
                dispatchEmergencyGaldedorMessageCompleted(this, new dispatchEmergencyGaldedorMessageCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [SoapDocumentMethod("", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public void deleteBeaconGroup([XmlElement(Form = XmlSchemaForm.Unqualified)] int arg0, [XmlElement(Form = XmlSchemaForm.Unqualified)] [XmlIgnore] bool arg0Specified)
        {
            Invoke(nameof(deleteBeaconGroup), new object[] { arg0, arg0Specified });
        }

        public void deleteBeaconGroupAsync(int arg0, bool arg0Specified)
        {
            deleteBeaconGroupAsync(arg0, arg0Specified, null);
        }

        public void deleteBeaconGroupAsync(int arg0, bool arg0Specified, object userState)
        {
            if (deleteBeaconGroupOperationCompleted == null)
            {
                deleteBeaconGroupOperationCompleted = new SendOrPostCallback(OndeleteBeaconGroupOperationCompleted);
            }
            InvokeAsync(nameof(deleteBeaconGroup), new object[] { arg0, arg0Specified }, deleteBeaconGroupOperationCompleted, userState);
        }

        private void OndeleteBeaconGroupOperationCompleted(object arg)
        {
            if (deleteBeaconGroupCompleted != null)
            {
                InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
                deleteBeaconGroupCompleted(this, new AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [SoapDocumentMethod("", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement("return", Form = XmlSchemaForm.Unqualified)]
        public AlertServiceDto[] getAllAlertServices()
        {
            object[] results = Invoke(nameof(getAllAlertServices), new object[0]);
            return (AlertServiceDto[])results[0];
        }

        public void getAllAlertServicesAsync()
        {
            getAllAlertServicesAsync(null);
        }

        public void getAllAlertServicesAsync(object userState)
        {
            if (getAllAlertServicesOperationCompleted == null)
            {
                getAllAlertServicesOperationCompleted = new SendOrPostCallback(OngetAllAlertServicesOperationCompleted);
            }
            InvokeAsync(nameof(getAllAlertServices), new object[0], getAllAlertServicesOperationCompleted, userState);
        }

        private void OngetAllAlertServicesOperationCompleted(object arg)
        {
            if (getAllAlertServicesCompleted != null)
            {
                InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
                getAllAlertServicesCompleted(this, new getAllAlertServicesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [SoapDocumentMethod("", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement("return", Form = XmlSchemaForm.Unqualified)]
        public MessageTemplateTextDto addMessageTemplateText([XmlElement(Form = XmlSchemaForm.Unqualified)] MessageTemplateTextDto arg0)
        {
            object[] results = Invoke(nameof(addMessageTemplateText), new object[] { arg0 });
            return (MessageTemplateTextDto)results[0];
        }

        public void addMessageTemplateTextAsync(MessageTemplateTextDto arg0)
        {
            addMessageTemplateTextAsync(arg0, null);
        }

        public void addMessageTemplateTextAsync(MessageTemplateTextDto arg0, object userState)
        {
            if (addMessageTemplateTextOperationCompleted == null)
            {
                addMessageTemplateTextOperationCompleted = new SendOrPostCallback(OnaddMessageTemplateTextOperationCompleted);
            }
            InvokeAsync(nameof(addMessageTemplateText), new object[] { arg0 }, addMessageTemplateTextOperationCompleted, userState);
        }

        private void OnaddMessageTemplateTextOperationCompleted(object arg)
        {
            if (addMessageTemplateTextCompleted != null)
            {
                InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
                addMessageTemplateTextCompleted(this, new addMessageTemplateTextCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [SoapDocumentMethod("", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement("return", Form = XmlSchemaForm.Unqualified)]
        public string getVersion()
        {
            object[] results = Invoke(nameof(getVersion), new object[0]);
            return (string)results[0];
        }

        public void getVersionAsync()
        {
            getVersionAsync(null);
        }

        public void getVersionAsync(object userState)
        {
            if (getVersionOperationCompleted == null)
            {
                getVersionOperationCompleted = new SendOrPostCallback(OngetVersionOperationCompleted);
            }
            InvokeAsync(nameof(getVersion), new object[0], getVersionOperationCompleted, userState);
        }

        private void OngetVersionOperationCompleted(object arg)
        {
            if (getVersionCompleted != null)
            {
                InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
                getVersionCompleted(this, new getVersionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [SoapDocumentMethod("", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement("return", Form = XmlSchemaForm.Unqualified)]
        public PresetGaldedorMessageDto[] getAllPresetGaldedorMessages()
        {
            object[] results = Invoke(nameof(getAllPresetGaldedorMessages), new object[0]);
            return (PresetGaldedorMessageDto[])results[0];
        }

        public void getAllPresetGaldedorMessagesAsync()
        {
            getAllPresetGaldedorMessagesAsync(null);
        }

        public void getAllPresetGaldedorMessagesAsync(object userState)
        {
            if (getAllPresetGaldedorMessagesOperationCompleted == null)
            {
                getAllPresetGaldedorMessagesOperationCompleted = new SendOrPostCallback(OngetAllPresetGaldedorMessagesOperationCompleted);
            }
            InvokeAsync(nameof(getAllPresetGaldedorMessages), new object[0], getAllPresetGaldedorMessagesOperationCompleted, userState);
        }

        private void OngetAllPresetGaldedorMessagesOperationCompleted(object arg)
        {
            if (getAllPresetGaldedorMessagesCompleted != null)
            {
                InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
                getAllPresetGaldedorMessagesCompleted(this, new getAllPresetGaldedorMessagesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [SoapDocumentMethod("", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement("return", Form = XmlSchemaForm.Unqualified)]
        public BeaconDto addBeacon([XmlElement(Form = XmlSchemaForm.Unqualified)] BeaconDto arg0)
        {
            object[] results = Invoke(nameof(addBeacon), new object[] { arg0 });
            return (BeaconDto)results[0];
        }

        public void addBeaconAsync(BeaconDto arg0)
        {
            addBeaconAsync(arg0, null);
        }

        public void addBeaconAsync(BeaconDto arg0, object userState)
        {
            if (addBeaconOperationCompleted == null)
            {
                addBeaconOperationCompleted = new SendOrPostCallback(OnaddBeaconOperationCompleted);
            }
            InvokeAsync(nameof(addBeacon), new object[] { arg0 }, addBeaconOperationCompleted, userState);
        }

        private void OnaddBeaconOperationCompleted(object arg)
        {
            if (addBeaconCompleted != null)
            {
                InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
                addBeaconCompleted(this, new addBeaconCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [SoapDocumentMethod("", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement("return", Form = XmlSchemaForm.Unqualified)]
        public AlertServiceDto getAlertService([XmlElement(Form = XmlSchemaForm.Unqualified)] int arg0, [XmlElement(Form = XmlSchemaForm.Unqualified)] [XmlIgnore] bool arg0Specified)
        {
            object[] results = Invoke(nameof(getAlertService), new object[] { arg0, arg0Specified });
            return (AlertServiceDto)results[0];
        }

        public void getAlertServiceAsync(int arg0, bool arg0Specified)
        {
            getAlertServiceAsync(arg0, arg0Specified, null);
        }

        public void getAlertServiceAsync(int arg0, bool arg0Specified, object userState)
        {
            if (getAlertServiceOperationCompleted == null)
            {
                getAlertServiceOperationCompleted = new SendOrPostCallback(OngetAlertServiceOperationCompleted);
            }
            InvokeAsync(nameof(getAlertService), new object[] { arg0, arg0Specified }, getAlertServiceOperationCompleted, userState);
        }

        private void OngetAlertServiceOperationCompleted(object arg)
        {
            if (getAlertServiceCompleted != null)
            {
                InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
                getAlertServiceCompleted(this, new getAlertServiceCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [SoapDocumentMethod("", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement("return", Form = XmlSchemaForm.Unqualified)]
        public ScheduledGaldedorMessageDto[] getUnexpiredScheduledGaldedorMessages()
        {
            object[] results = Invoke(nameof(getUnexpiredScheduledGaldedorMessages), new object[0]);
            return (ScheduledGaldedorMessageDto[])results[0];
        }

        public void getUnexpiredScheduledGaldedorMessagesAsync()
        {
            getUnexpiredScheduledGaldedorMessagesAsync(null);
        }

        public void getUnexpiredScheduledGaldedorMessagesAsync(object userState)
        {
            if (getUnexpiredScheduledGaldedorMessagesOperationCompleted == null)
            {
                getUnexpiredScheduledGaldedorMessagesOperationCompleted = new SendOrPostCallback(OngetUnexpiredScheduledGaldedorMessagesOperationCompleted);
            }
            InvokeAsync(nameof(getUnexpiredScheduledGaldedorMessages), new object[0], getUnexpiredScheduledGaldedorMessagesOperationCompleted, userState);
        }

        private void OngetUnexpiredScheduledGaldedorMessagesOperationCompleted(object arg)
        {
            if (getUnexpiredScheduledGaldedorMessagesCompleted != null)
            {
                InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
                getUnexpiredScheduledGaldedorMessagesCompleted(this, new getUnexpiredScheduledGaldedorMessagesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [SoapDocumentMethod("", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement("return", Form = XmlSchemaForm.Unqualified)]
        public ScheduledGaldedorMessageDto addScheduledGaldedorMessage([XmlElement(Form = XmlSchemaForm.Unqualified)] ScheduledGaldedorMessageDto arg0)
        {
            object[] results = Invoke(nameof(addScheduledGaldedorMessage), new object[] { arg0 });
            return (ScheduledGaldedorMessageDto)results[0];
        }

        public void addScheduledGaldedorMessageAsync(ScheduledGaldedorMessageDto arg0)
        {
            addScheduledGaldedorMessageAsync(arg0, null);
        }

        public void addScheduledGaldedorMessageAsync(ScheduledGaldedorMessageDto arg0, object userState)
        {
            if (addScheduledGaldedorMessageOperationCompleted == null)
            {
                addScheduledGaldedorMessageOperationCompleted = new SendOrPostCallback(OnaddScheduledGaldedorMessageOperationCompleted);
            }
            InvokeAsync(nameof(addScheduledGaldedorMessage), new object[] { arg0 }, addScheduledGaldedorMessageOperationCompleted, userState);
        }

        private void OnaddScheduledGaldedorMessageOperationCompleted(object arg)
        {
            if (addScheduledGaldedorMessageCompleted != null)
            {
                InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
                addScheduledGaldedorMessageCompleted(this, new addScheduledGaldedorMessageCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [SoapDocumentMethod("", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public void deleteScheduledGaldedorMessage([XmlElement(Form = XmlSchemaForm.Unqualified)] int arg0, [XmlElement(Form = XmlSchemaForm.Unqualified)] [XmlIgnore] bool arg0Specified)
        {
            Invoke(nameof(deleteScheduledGaldedorMessage), new object[] { arg0, arg0Specified });
        }

        public void deleteScheduledGaldedorMessageAsync(int arg0, bool arg0Specified)
        {
            deleteScheduledGaldedorMessageAsync(arg0, arg0Specified, null);
        }

        public void deleteScheduledGaldedorMessageAsync(int arg0, bool arg0Specified, object userState)
        {
            if (deleteScheduledGaldedorMessageOperationCompleted == null)
            {
                deleteScheduledGaldedorMessageOperationCompleted = new SendOrPostCallback(OndeleteScheduledGaldedorMessageOperationCompleted);
            }
            InvokeAsync(nameof(deleteScheduledGaldedorMessage), new object[] { arg0, arg0Specified }, deleteScheduledGaldedorMessageOperationCompleted, userState);
        }

        private void OndeleteScheduledGaldedorMessageOperationCompleted(object arg)
        {
            if (deleteScheduledGaldedorMessageCompleted != null)
            {
                InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
                deleteScheduledGaldedorMessageCompleted(this, new AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [SoapDocumentMethod("", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement("return", Form = XmlSchemaForm.Unqualified)]
        public PresetGaldedorMessageDto addPresetGaldedorMessage([XmlElement(Form = XmlSchemaForm.Unqualified)] PresetGaldedorMessageDto arg0)
        {
            object[] results = Invoke(nameof(addPresetGaldedorMessage), new object[] { arg0 });
            return (PresetGaldedorMessageDto)results[0];
        }

        public void addPresetGaldedorMessageAsync(PresetGaldedorMessageDto arg0)
        {
            addPresetGaldedorMessageAsync(arg0, null);
        }

        public void addPresetGaldedorMessageAsync(PresetGaldedorMessageDto arg0, object userState)
        {
            if (addPresetGaldedorMessageOperationCompleted == null)
            {
                addPresetGaldedorMessageOperationCompleted = new SendOrPostCallback(OnaddPresetGaldedorMessageOperationCompleted);
            }
            InvokeAsync(nameof(addPresetGaldedorMessage), new object[] { arg0 }, addPresetGaldedorMessageOperationCompleted, userState);
        }

        private void OnaddPresetGaldedorMessageOperationCompleted(object arg)
        {
            if (addPresetGaldedorMessageCompleted != null)
            {
                InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
                addPresetGaldedorMessageCompleted(this, new addPresetGaldedorMessageCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [SoapDocumentMethod("", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public void updatePresetGaldedorMessage([XmlElement(Form = XmlSchemaForm.Unqualified)] PresetGaldedorMessageDto arg0)
        {
            Invoke(nameof(updatePresetGaldedorMessage), new object[] { arg0 });
        }

        public void updatePresetGaldedorMessageAsync(PresetGaldedorMessageDto arg0)
        {
            updatePresetGaldedorMessageAsync(arg0, null);
        }

        public void updatePresetGaldedorMessageAsync(PresetGaldedorMessageDto arg0, object userState)
        {
            if (updatePresetGaldedorMessageOperationCompleted == null)
            {
                updatePresetGaldedorMessageOperationCompleted = new SendOrPostCallback(OnupdatePresetGaldedorMessageOperationCompleted);
            }
            InvokeAsync(nameof(updatePresetGaldedorMessage), new object[] { arg0 }, updatePresetGaldedorMessageOperationCompleted, userState);
        }

        private void OnupdatePresetGaldedorMessageOperationCompleted(object arg)
        {
            if (updatePresetGaldedorMessageCompleted != null)
            {
                InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
                updatePresetGaldedorMessageCompleted(this, new AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [SoapDocumentMethod("", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement("return", Form = XmlSchemaForm.Unqualified)]
        public GaldedorInitDto systemInitialization()
        {
            object[] results = Invoke(nameof(systemInitialization), new object[0]);
            return (GaldedorInitDto)results[0];
        }

        public void systemInitializationAsync()
        {
            systemInitializationAsync(null);
        }

        public void systemInitializationAsync(object userState)
        {
            if (systemInitializationOperationCompleted == null)
            {
                systemInitializationOperationCompleted = new SendOrPostCallback(OnsystemInitializationOperationCompleted);
            }
            InvokeAsync(nameof(systemInitialization), new object[0], systemInitializationOperationCompleted, userState);
        }

        private void OnsystemInitializationOperationCompleted(object arg)
        {
            if (systemInitializationCompleted != null)
            {
                InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
                systemInitializationCompleted(this, new systemInitializationCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [SoapDocumentMethod("", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement("return", Form = XmlSchemaForm.Unqualified)]
        public BeaconGroupDto getBeaconGroup([XmlElement(Form = XmlSchemaForm.Unqualified)] int arg0, [XmlElement(Form = XmlSchemaForm.Unqualified)] [XmlIgnore] bool arg0Specified)
        {
            object[] results = Invoke(nameof(getBeaconGroup), new object[] { arg0, arg0Specified });
            return (BeaconGroupDto)results[0];
        }

        public void getBeaconGroupAsync(int arg0, bool arg0Specified)
        {
            getBeaconGroupAsync(arg0, arg0Specified, null);
        }

        public void getBeaconGroupAsync(int arg0, bool arg0Specified, object userState)
        {
            if (getBeaconGroupOperationCompleted == null)
            {
                getBeaconGroupOperationCompleted = new SendOrPostCallback(OngetBeaconGroupOperationCompleted);
            }
            InvokeAsync(nameof(getBeaconGroup), new object[] { arg0, arg0Specified }, getBeaconGroupOperationCompleted, userState);
        }

        private void OngetBeaconGroupOperationCompleted(object arg)
        {
            if (getBeaconGroupCompleted != null)
            {
                InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
                getBeaconGroupCompleted(this, new getBeaconGroupCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        public new void CancelAsync(object userState)
        {
            base.CancelAsync(userState);
        }

        private bool IsLocalFileSystemWebService(string url)
        {
            if (url == null || url == string.Empty)
            {
                return false;
            }
            Uri serviceUri = new Uri(url);
            return serviceUri.Port >= 1024 && string.Compare(serviceUri.Host, "localhost", StringComparison.OrdinalIgnoreCase) == 0;
        }
    }
}
