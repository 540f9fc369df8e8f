using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;

namespace ZalroLio.GaldedorMiddlewareCXF
{

    [GeneratedCode("System.Web.Services", "2.0.50727.1433")]
    public delegate void updateMessageTemplateTextCompletedEventHandler(object sender, AsyncCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "2.0.50727.1433")]
    public delegate void deleteAlertServiceCompletedEventHandler(object sender, AsyncCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "2.0.50727.1433")]
    public delegate void deleteAlertProfileCompletedEventHandler(object sender, AsyncCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "2.0.50727.1433")]
    public delegate void getGaldedorMessageInformationCompletedEventHandler(object sender, getGaldedorMessageInformationCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "2.0.50727.1433")]
    [DebuggerStepThrough]
    public class getGaldedorMessageInformationCompletedEventArgs : AsyncCompletedEventArgs
    {
        private readonly object[] results;

        internal getGaldedorMessageInformationCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public GaldedorMessageDto Result
        {
            get
            {
                RaiseExceptionIfNecessary();
                return (GaldedorMessageDto)results[0];
            }
        }
    }

    [GeneratedCode("System.Web.Services", "2.0.50727.1433")]
    public delegate void getPresetGaldedorMessageCompletedEventHandler(object sender, getPresetGaldedorMessageCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "2.0.50727.1433")]
    [DebuggerStepThrough]
    public class getPresetGaldedorMessageCompletedEventArgs : AsyncCompletedEventArgs
    {
        private readonly object[] results;

        internal getPresetGaldedorMessageCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public PresetGaldedorMessageDto Result
        {
            get
            {
                RaiseExceptionIfNecessary();
                return (PresetGaldedorMessageDto)results[0];
            }
        }
    }

    [GeneratedCode("System.Web.Services", "2.0.50727.1433")]
    public delegate void getBeaconGroupsCompletedEventHandler(object sender, getBeaconGroupsCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "2.0.50727.1433")]
    [DebuggerStepThrough]
    public class getBeaconGroupsCompletedEventArgs : AsyncCompletedEventArgs
    {
        private readonly object[] results;

        internal getBeaconGroupsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public BeaconGroupDto[] Result
        {
            get
            {
                RaiseExceptionIfNecessary();
                return (BeaconGroupDto[])results[0];
            }
        }
    }

    [GeneratedCode("System.Web.Services", "2.0.50727.1433")]
    public delegate void updateAlertServiceCompletedEventHandler(object sender, AsyncCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "2.0.50727.1433")]
    public delegate void deletePresetGaldedorMessageCompletedEventHandler(object sender, AsyncCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "2.0.50727.1433")]
    public delegate void getSystemStatusHTMLCompletedEventHandler(object sender, getSystemStatusHTMLCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "2.0.50727.1433")]
    [DebuggerStepThrough]
    public class getSystemStatusHTMLCompletedEventArgs : AsyncCompletedEventArgs
    {
        private readonly object[] results;

        internal getSystemStatusHTMLCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public string Result
        {
            get
            {
                RaiseExceptionIfNecessary();
                return (string)results[0];
            }
        }
    }

    [GeneratedCode("System.Web.Services", "2.0.50727.1433")]
    public delegate void getActiveGaldedorMessagesCompletedEventHandler(object sender, getActiveGaldedorMessagesCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "2.0.50727.1433")]
    [DebuggerStepThrough]
    public class getActiveGaldedorMessagesCompletedEventArgs : AsyncCompletedEventArgs
    {
        private readonly object[] results;

        internal getActiveGaldedorMessagesCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public GaldedorMessageDto[] Result
        {
            get
            {
                RaiseExceptionIfNecessary();
                return (GaldedorMessageDto[])results[0];
            }
        }
    }

    [GeneratedCode("System.Web.Services", "2.0.50727.1433")]
    public delegate void getActiveGaldedorMessageForBeaconIdCompletedEventHandler(object sender, getActiveGaldedorMessageForBeaconIdCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "2.0.50727.1433")]
    [DebuggerStepThrough]
    public class getActiveGaldedorMessageForBeaconIdCompletedEventArgs : AsyncCompletedEventArgs
    {
        private readonly object[] results;

        internal getActiveGaldedorMessageForBeaconIdCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public GaldedorMessageDto Result
        {
            get
            {
                RaiseExceptionIfNecessary();
                return (GaldedorMessageDto)results[0];
            }
        }
    }

    [GeneratedCode("System.Web.Services", "2.0.50727.1433")]
    public delegate void getSystemStatusCompletedEventHandler(object sender, getSystemStatusCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "2.0.50727.1433")]
    [DebuggerStepThrough]
    public class getSystemStatusCompletedEventArgs : AsyncCompletedEventArgs
    {
        private readonly object[] results;

        internal getSystemStatusCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public systemErrorDto[] Result
        {
            get
            {
                RaiseExceptionIfNecessary();
                return (systemErrorDto[])results[0];
            }
        }
    }

    [GeneratedCode("System.Web.Services", "2.0.50727.1433")]
    public delegate void dispatchGaldedorMessageCompletedEventHandler(object sender, dispatchGaldedorMessageCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "2.0.50727.1433")]
    [DebuggerStepThrough]
    public class dispatchGaldedorMessageCompletedEventArgs : AsyncCompletedEventArgs
    {
        private readonly object[] results;

        internal dispatchGaldedorMessageCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public GaldedorMessageDto Result
        {
            get
            {
                RaiseExceptionIfNecessary();
                return (GaldedorMessageDto)results[0];
            }
        }
    }

    [GeneratedCode("System.Web.Services", "2.0.50727.1433")]
    public delegate void addAlertServiceCompletedEventHandler(object sender, addAlertServiceCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "2.0.50727.1433")]
    [DebuggerStepThrough]
    public class addAlertServiceCompletedEventArgs : AsyncCompletedEventArgs
    {
        private readonly object[] results;

        internal addAlertServiceCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public AlertServiceDto Result
        {
            get
            {
                RaiseExceptionIfNecessary();
                return (AlertServiceDto)results[0];
            }
        }
    }

    [GeneratedCode("System.Web.Services", "2.0.50727.1433")]
    public delegate void getScheduledGaldedorMessageCompletedEventHandler(object sender, getScheduledGaldedorMessageCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "2.0.50727.1433")]
    [DebuggerStepThrough]
    public class getScheduledGaldedorMessageCompletedEventArgs : AsyncCompletedEventArgs
    {
        private readonly object[] results;

        internal getScheduledGaldedorMessageCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public ScheduledGaldedorMessageDto Result
        {
            get
            {
                RaiseExceptionIfNecessary();
                return (ScheduledGaldedorMessageDto)results[0];
            }
        }
    }

    [GeneratedCode("System.Web.Services", "2.0.50727.1433")]
    public delegate void getAllMessageTemplateTextsCompletedEventHandler(object sender, getAllMessageTemplateTextsCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "2.0.50727.1433")]
    [DebuggerStepThrough]
    public class getAllMessageTemplateTextsCompletedEventArgs : AsyncCompletedEventArgs
    {
        private readonly object[] results;

        internal getAllMessageTemplateTextsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public MessageTemplateTextDto[] Result
        {
            get
            {
                RaiseExceptionIfNecessary();
                return (MessageTemplateTextDto[])results[0];
            }
        }
    }

    [GeneratedCode("System.Web.Services", "2.0.50727.1433")]
    public delegate void getMessageTemplateTextCompletedEventHandler(object sender, getMessageTemplateTextCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "2.0.50727.1433")]
    [DebuggerStepThrough]
    public class getMessageTemplateTextCompletedEventArgs : AsyncCompletedEventArgs
    {
        private readonly object[] results;

        internal getMessageTemplateTextCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public MessageTemplateTextDto Result
        {
            get
            {
                RaiseExceptionIfNecessary();
                return (MessageTemplateTextDto)results[0];
            }
        }
    }

    [GeneratedCode("System.Web.Services", "2.0.50727.1433")]
    public delegate void cancelGaldedorMessageCompletedEventHandler(object sender, AsyncCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "2.0.50727.1433")]
    public delegate void addBeaconGroupCompletedEventHandler(object sender, addBeaconGroupCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "2.0.50727.1433")]
    [DebuggerStepThrough]
    public class addBeaconGroupCompletedEventArgs : AsyncCompletedEventArgs
    {
        private readonly object[] results;

        internal addBeaconGroupCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public BeaconGroupDto Result
        {
            get
            {
                RaiseExceptionIfNecessary();
                return (BeaconGroupDto)results[0];
            }
        }
    }

    [GeneratedCode("System.Web.Services", "2.0.50727.1433")]
    public delegate void getAllGaldedorMessagesCompletedEventHandler(object sender, getAllGaldedorMessagesCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "2.0.50727.1433")]
    [DebuggerStepThrough]
    public class getAllGaldedorMessagesCompletedEventArgs : AsyncCompletedEventArgs
    {
        private readonly object[] results;

        internal getAllGaldedorMessagesCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public GaldedorMessageDto[] Result
        {
            get
            {
                RaiseExceptionIfNecessary();
                return (GaldedorMessageDto[])results[0];
            }
        }
    }

    [GeneratedCode("System.Web.Services", "2.0.50727.1433")]
    public delegate void updateBeaconCompletedEventHandler(object sender, AsyncCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "2.0.50727.1433")]
    public delegate void addAlertProfileCompletedEventHandler(object sender, addAlertProfileCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "2.0.50727.1433")]
    [DebuggerStepThrough]
    public class addAlertProfileCompletedEventArgs : AsyncCompletedEventArgs
    {
        private readonly object[] results;

        internal addAlertProfileCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public AlertProfileDto Result
        {
            get
            {
                RaiseExceptionIfNecessary();
                return (AlertProfileDto)results[0];
            }
        }
    }

    [GeneratedCode("System.Web.Services", "2.0.50727.1433")]
    public delegate void updateBeaconGroupCompletedEventHandler(object sender, AsyncCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "2.0.50727.1433")]
    public delegate void deleteMessageTemplateTextCompletedEventHandler(object sender, AsyncCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "2.0.50727.1433")]
    public delegate void updateAlertProfileCompletedEventHandler(object sender, AsyncCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "2.0.50727.1433")]
    public delegate void getAllBeaconsCompletedEventHandler(object sender, getAllBeaconsCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "2.0.50727.1433")]
    [DebuggerStepThrough]
    public class getAllBeaconsCompletedEventArgs : AsyncCompletedEventArgs
    {
        private readonly object[] results;

        internal getAllBeaconsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public BeaconDto[] Result
        {
            get
            {
                RaiseExceptionIfNecessary();
                return (BeaconDto[])results[0];
            }
        }
    }

    [GeneratedCode("System.Web.Services", "2.0.50727.1433")]
    public delegate void getActiveGaldedorMessageCompletedEventHandler(object sender, getActiveGaldedorMessageCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "2.0.50727.1433")]
    [DebuggerStepThrough]
    public class getActiveGaldedorMessageCompletedEventArgs : AsyncCompletedEventArgs
    {
        private readonly object[] results;

        internal getActiveGaldedorMessageCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public GaldedorMessageDto Result
        {
            get
            {
                RaiseExceptionIfNecessary();
                return (GaldedorMessageDto)results[0];
            }
        }
    }

    [GeneratedCode("System.Web.Services", "2.0.50727.1433")]
    public delegate void updateGlobalBeaconSettingsCompletedEventHandler(object sender, AsyncCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "2.0.50727.1433")]
    public delegate void getBeaconCompletedEventHandler(object sender, getBeaconCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "2.0.50727.1433")]
    [DebuggerStepThrough]
    public class getBeaconCompletedEventArgs : AsyncCompletedEventArgs
    {
        private readonly object[] results;

        internal getBeaconCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public BeaconDto Result
        {
            get
            {
                RaiseExceptionIfNecessary();
                return (BeaconDto)results[0];
            }
        }
    }

    [GeneratedCode("System.Web.Services", "2.0.50727.1433")]
    public delegate void deleteBeaconCompletedEventHandler(object sender, AsyncCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "2.0.50727.1433")]
    public delegate void testWebserviceCompletedEventHandler(object sender, testWebserviceCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "2.0.50727.1433")]
    [DebuggerStepThrough]
    public class testWebserviceCompletedEventArgs : AsyncCompletedEventArgs
    {
        private readonly object[] results;

        internal testWebserviceCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public string Result
        {
            get
            {
                RaiseExceptionIfNecessary();
                return (string)results[0];
            }
        }
    }

    [GeneratedCode("System.Web.Services", "2.0.50727.1433")]
    public delegate void getGlobalBeaconSettingsCompletedEventHandler(object sender, getGlobalBeaconSettingsCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "2.0.50727.1433")]
    [DebuggerStepThrough]
    public class getGlobalBeaconSettingsCompletedEventArgs : AsyncCompletedEventArgs
    {
        private readonly object[] results;

        internal getGlobalBeaconSettingsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public GlobalBeaconSettingsDto Result
        {
            get
            {
                RaiseExceptionIfNecessary();
                return (GlobalBeaconSettingsDto)results[0];
            }
        }
    }

    [GeneratedCode("System.Web.Services", "2.0.50727.1433")]
    public delegate void getAlertProfileCompletedEventHandler(object sender, getAlertProfileCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "2.0.50727.1433")]
    [DebuggerStepThrough]
    public class getAlertProfileCompletedEventArgs : AsyncCompletedEventArgs
    {
        private readonly object[] results;

        internal getAlertProfileCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public AlertProfileDto Result
        {
            get
            {
                RaiseExceptionIfNecessary();
                return (AlertProfileDto)results[0];
            }
        }
    }

    [GeneratedCode("System.Web.Services", "2.0.50727.1433")]
    public delegate void getAllAlertProfilesCompletedEventHandler(object sender, getAllAlertProfilesCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "2.0.50727.1433")]
    [DebuggerStepThrough]
    public class getAllAlertProfilesCompletedEventArgs : AsyncCompletedEventArgs
    {
        private readonly object[] results;

        internal getAllAlertProfilesCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public AlertProfileDto[] Result
        {
            get
            {
                RaiseExceptionIfNecessary();
                return (AlertProfileDto[])results[0];
            }
        }
    }

    [GeneratedCode("System.Web.Services", "2.0.50727.1433")]
    public delegate void updateScheduledGaldedorMessageCompletedEventHandler(object sender, AsyncCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "2.0.50727.1433")]
    public delegate void getAllScheduledGaldedorMessagesCompletedEventHandler(object sender, getAllScheduledGaldedorMessagesCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "2.0.50727.1433")]
    [DebuggerStepThrough]
    public class getAllScheduledGaldedorMessagesCompletedEventArgs : AsyncCompletedEventArgs
    {
        private readonly object[] results;

        internal getAllScheduledGaldedorMessagesCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public ScheduledGaldedorMessageDto[] Result
        {
            get
            {
                RaiseExceptionIfNecessary();
                return (ScheduledGaldedorMessageDto[])results[0];
            }
        }
    }

    [GeneratedCode("System.Web.Services", "2.0.50727.1433")]
    public delegate void dispatchEmergencyGaldedorMessageCompletedEventHandler(object sender, dispatchEmergencyGaldedorMessageCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "2.0.50727.1433")]
    [DebuggerStepThrough]
    public class dispatchEmergencyGaldedorMessageCompletedEventArgs : AsyncCompletedEventArgs
    {
        private readonly object[] results;

        internal dispatchEmergencyGaldedorMessageCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public GaldedorMessageDto Result
        {
            get
            {
                RaiseExceptionIfNecessary();
                return (GaldedorMessageDto)results[0];
            }
        }
    }

    [GeneratedCode("System.Web.Services", "2.0.50727.1433")]
    public delegate void deleteBeaconGroupCompletedEventHandler(object sender, AsyncCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "2.0.50727.1433")]
    public delegate void getAllAlertServicesCompletedEventHandler(object sender, getAllAlertServicesCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "2.0.50727.1433")]
    [DebuggerStepThrough]
    public class getAllAlertServicesCompletedEventArgs : AsyncCompletedEventArgs
    {
        private readonly object[] results;

        internal getAllAlertServicesCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public AlertServiceDto[] Result
        {
            get
            {
                RaiseExceptionIfNecessary();
                return (AlertServiceDto[])results[0];
            }
        }
    }

    [GeneratedCode("System.Web.Services", "2.0.50727.1433")]
    public delegate void addMessageTemplateTextCompletedEventHandler(object sender, addMessageTemplateTextCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "2.0.50727.1433")]
    [DebuggerStepThrough]
    public class addMessageTemplateTextCompletedEventArgs : AsyncCompletedEventArgs
    {
        private readonly object[] results;

        internal addMessageTemplateTextCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public MessageTemplateTextDto Result
        {
            get
            {
                RaiseExceptionIfNecessary();
                return (MessageTemplateTextDto)results[0];
            }
        }
    }

    [GeneratedCode("System.Web.Services", "2.0.50727.1433")]
    public delegate void getVersionCompletedEventHandler(object sender, getVersionCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "2.0.50727.1433")]
    [DebuggerStepThrough]
    public class getVersionCompletedEventArgs : AsyncCompletedEventArgs
    {
        private readonly object[] results;

        internal getVersionCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public string Result
        {
            get
            {
                RaiseExceptionIfNecessary();
                return (string)results[0];
            }
        }
    }

    [GeneratedCode("System.Web.Services", "2.0.50727.1433")]
    public delegate void getAllPresetGaldedorMessagesCompletedEventHandler(object sender, getAllPresetGaldedorMessagesCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "2.0.50727.1433")]
    [DebuggerStepThrough]
    public class getAllPresetGaldedorMessagesCompletedEventArgs : AsyncCompletedEventArgs
    {
        private readonly object[] results;

        internal getAllPresetGaldedorMessagesCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public PresetGaldedorMessageDto[] Result
        {
            get
            {
                RaiseExceptionIfNecessary();
                return (PresetGaldedorMessageDto[])results[0];
            }
        }
    }

    [GeneratedCode("System.Web.Services", "2.0.50727.1433")]
    public delegate void addBeaconCompletedEventHandler(object sender, addBeaconCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "2.0.50727.1433")]
    [DebuggerStepThrough]
    public class addBeaconCompletedEventArgs : AsyncCompletedEventArgs
    {
        private readonly object[] results;

        internal addBeaconCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public BeaconDto Result
        {
            get
            {
                RaiseExceptionIfNecessary();
                return (BeaconDto)results[0];
            }
        }
    }

    [GeneratedCode("System.Web.Services", "2.0.50727.1433")]
    public delegate void getAlertServiceCompletedEventHandler(object sender, getAlertServiceCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "2.0.50727.1433")]
    [DebuggerStepThrough]
    public class getAlertServiceCompletedEventArgs : AsyncCompletedEventArgs
    {
        private readonly object[] results;

        internal getAlertServiceCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public AlertServiceDto Result
        {
            get
            {
                RaiseExceptionIfNecessary();
                return (AlertServiceDto)results[0];
            }
        }
    }

    [GeneratedCode("System.Web.Services", "2.0.50727.1433")]
    public delegate void getUnexpiredScheduledGaldedorMessagesCompletedEventHandler(object sender, getUnexpiredScheduledGaldedorMessagesCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "2.0.50727.1433")]
    [DebuggerStepThrough]
    public class getUnexpiredScheduledGaldedorMessagesCompletedEventArgs : AsyncCompletedEventArgs
    {
        private readonly object[] results;

        internal getUnexpiredScheduledGaldedorMessagesCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public ScheduledGaldedorMessageDto[] Result
        {
            get
            {
                RaiseExceptionIfNecessary();
                return (ScheduledGaldedorMessageDto[])results[0];
            }
        }
    }

    [GeneratedCode("System.Web.Services", "2.0.50727.1433")]
    public delegate void addScheduledGaldedorMessageCompletedEventHandler(object sender, addScheduledGaldedorMessageCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "2.0.50727.1433")]
    [DebuggerStepThrough]
    public class addScheduledGaldedorMessageCompletedEventArgs : AsyncCompletedEventArgs
    {
        private readonly object[] results;

        internal addScheduledGaldedorMessageCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public ScheduledGaldedorMessageDto Result
        {
            get
            {
                RaiseExceptionIfNecessary();
                return (ScheduledGaldedorMessageDto)results[0];
            }
        }
    }

    [GeneratedCode("System.Web.Services", "2.0.50727.1433")]
    public delegate void deleteScheduledGaldedorMessageCompletedEventHandler(object sender, AsyncCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "2.0.50727.1433")]
    public delegate void addPresetGaldedorMessageCompletedEventHandler(object sender, addPresetGaldedorMessageCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "2.0.50727.1433")]
    [DebuggerStepThrough]
    public class addPresetGaldedorMessageCompletedEventArgs : AsyncCompletedEventArgs
    {
        private readonly object[] results;

        internal addPresetGaldedorMessageCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public PresetGaldedorMessageDto Result
        {
            get
            {
                RaiseExceptionIfNecessary();
                return (PresetGaldedorMessageDto)results[0];
            }
        }
    }

    [GeneratedCode("System.Web.Services", "2.0.50727.1433")]
    public delegate void updatePresetGaldedorMessageCompletedEventHandler(object sender, AsyncCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "2.0.50727.1433")]
    public delegate void systemInitializationCompletedEventHandler(object sender, systemInitializationCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "2.0.50727.1433")]
    [DebuggerStepThrough]
    public class systemInitializationCompletedEventArgs : AsyncCompletedEventArgs
    {
        private readonly object[] results;

        internal systemInitializationCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public GaldedorInitDto Result
        {
            get
            {
                RaiseExceptionIfNecessary();
                return (GaldedorInitDto)results[0];
            }
        }
    }

    [GeneratedCode("System.Web.Services", "2.0.50727.1433")]
    public delegate void getBeaconGroupCompletedEventHandler(object sender, getBeaconGroupCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "2.0.50727.1433")]
    [DebuggerStepThrough]
    public class getBeaconGroupCompletedEventArgs : AsyncCompletedEventArgs
    {
        private readonly object[] results;

        internal getBeaconGroupCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public BeaconGroupDto Result
        {
            get
            {
                RaiseExceptionIfNecessary();
                return (BeaconGroupDto)results[0];
            }
        }
    }
}
