using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Schema;
using System.Xml.Serialization;
using SoapBindingUse = System.Web.Services.Description.SoapBindingUse;

namespace ZalroLio.GaldedorMiddlewareMonitorCXF
{
    [GeneratedCode("System.Web.Services", "2.0.50727.1433")]
    [DebuggerStepThrough]
    [WebServiceBinding(Name = "GaldedorMiddlewareMonitorServiceSoapBinding", Namespace = GaldedorMiddlewareMonitorServiceWse.ServiceNamespace)]
    public class GaldedorMiddlewareMonitorServiceWse : Microsoft.Web.Services3.WebServicesClientProtocol
    {
        private const string ServiceNamespace = "http://webservices.galdedor.com";

        /// <summary>
        /// What ping answers when the monitor service is up.
        /// </summary>
        public const string PING_RETURN_STRING = "pong";

        public GaldedorMiddlewareMonitorServiceWse()
        {
            Url = ZalroLio.Properties.Settings.Default.ZalroLio_GaldedorMiddlewareMonitorCXF_GaldedorMiddlewareMonitorService;
        }

        [SoapDocumentMethod("", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement("return", Form = XmlSchemaForm.Unqualified)]
        public string ping()
        {
            object[] results = Invoke(nameof(ping), new object[0]);
            return (string)results[0];
        }

        [SoapDocumentMethod("", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement("return", Form = XmlSchemaForm.Unqualified)]
        public string getVersion()
        {
            object[] results = Invoke(nameof(getVersion), new object[0]);
            return (string)results[0];
        }

        [SoapDocumentMethod("", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement("return", Form = XmlSchemaForm.Unqualified)]
        public GaldedorMessageDto getActiveGaldedorMessageForDeviceID([XmlElement(Form = XmlSchemaForm.Unqualified)] int arg0, [XmlElement(Form = XmlSchemaForm.Unqualified)] [XmlIgnore] bool arg0Specified)
        {
            object[] results = Invoke(nameof(getActiveGaldedorMessageForDeviceID), new object[] { arg0, arg0Specified });
            return (GaldedorMessageDto)results[0];
        }

        [SoapDocumentMethod("", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement("return", Form = XmlSchemaForm.Unqualified)]
        public GaldedorMessageDto getActiveGaldedorMessageForSoftware([XmlElement(Form = XmlSchemaForm.Unqualified)] int arg0, [XmlElement(Form = XmlSchemaForm.Unqualified)] [XmlIgnore] bool arg0Specified, [XmlElement(Form = XmlSchemaForm.Unqualified)] string arg1, [XmlElement(Form = XmlSchemaForm.Unqualified)] string arg2, [XmlElement(Form = XmlSchemaForm.Unqualified)] string arg3, [XmlElement(Form = XmlSchemaForm.Unqualified)] string arg4)
        {
            object[] results = Invoke(nameof(getActiveGaldedorMessageForSoftware), new object[] { arg0, arg0Specified, arg1, arg2, arg3, arg4 });
            return (GaldedorMessageDto)results[0];
        }

        [SoapDocumentMethod("", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement("return", Form = XmlSchemaForm.Unqualified)]
        public SoftwareClientResponseDto getActiveGaldedorMessageForSoftwarePlusAcknowledge([XmlElement(Form = XmlSchemaForm.Unqualified)] int arg0, [XmlElement(Form = XmlSchemaForm.Unqualified)] [XmlIgnore] bool arg0Specified, [XmlElement(Form = XmlSchemaForm.Unqualified)] string arg1, [XmlElement(Form = XmlSchemaForm.Unqualified)] string arg2, [XmlElement(Form = XmlSchemaForm.Unqualified)] string arg3, [XmlElement(Form = XmlSchemaForm.Unqualified)] string arg4, [XmlElement(Form = XmlSchemaForm.Unqualified)] string arg5)
        {
            object[] results = Invoke(nameof(getActiveGaldedorMessageForSoftwarePlusAcknowledge), new object[] { arg0, arg0Specified, arg1, arg2, arg3, arg4, arg5 });
            return (SoftwareClientResponseDto)results[0];
        }
    }

    // The data types of the monitor service, with the members this project reads.

    [GeneratedCode("System.Xml", "2.0.50727.3082")]
    [Serializable]
    [XmlType(Namespace = "http://webservices.galdedor.com")]
    public class SoftwareClientResponseDto
    {
        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public GaldedorMessageDto activeMessage { get; set; }

        [XmlElement("responseParams", Form = XmlSchemaForm.Unqualified)]
        public string[] responseParams { get; set; }
    }

    [GeneratedCode("System.Xml", "2.0.50727.3082")]
    [Serializable]
    [XmlType(Namespace = "http://webservices.galdedor.com")]
    public class GaldedorMessageDto
    {
        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public AlertProfileDto alertProfile { get; set; }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public long duration { get; set; }

        [XmlIgnore]
        public bool durationSpecified { get; set; }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public DateTime effectiveDateTime { get; set; }

        [XmlIgnore]
        public bool effectiveDateTimeSpecified { get; set; }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public int id { get; set; }

        [XmlIgnore]
        public bool idSpecified { get; set; }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public MessageTypeDto messageType { get; set; }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public int priority { get; set; }

        [XmlIgnore]
        public bool prioritySpecified { get; set; }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public DateTime sentDateTime { get; set; }

        [XmlIgnore]
        public bool sentDateTimeSpecified { get; set; }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string text { get; set; }
    }

    [GeneratedCode("System.Xml", "2.0.50727.3082")]
    [Serializable]
    [XmlType(Namespace = "http://webservices.galdedor.com")]
    public class AlertProfileDto
    {
        [XmlElement("alertServices", Form = XmlSchemaForm.Unqualified)]
        public AlertServiceDto[] alertServices { get; set; }
    }

    [GeneratedCode("System.Xml", "2.0.50727.3082")]
    [Serializable]
    [XmlType(Namespace = "http://webservices.galdedor.com")]
    public class AlertServiceDto
    {
        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public alertServiceTypeDto alertServiceType { get; set; }
    }

    [GeneratedCode("System.Xml", "2.0.50727.3082")]
    [Serializable]
    [XmlType(Namespace = "http://webservices.galdedor.com")]
    public class alertServiceTypeDto
    {
        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public int id { get; set; }

        [XmlIgnore]
        public bool idSpecified { get; set; }
    }

    [GeneratedCode("System.Xml", "2.0.50727.3082")]
    [Serializable]
    [XmlType(Namespace = "http://webservices.galdedor.com")]
    public class MessageTypeDto
    {
        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public int id { get; set; }

        [XmlIgnore]
        public bool idSpecified { get; set; }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string messageType { get; set; }
    }

    [GeneratedCode("System.Xml", "2.0.50727.3082")]
    [Serializable]
    [XmlType(Namespace = "http://webservices.galdedor.com")]
    public class AddressModeDto
    {
    }

    [GeneratedCode("System.Xml", "2.0.50727.3082")]
    [Serializable]
    [XmlType(Namespace = "http://webservices.galdedor.com")]
    public class AlertPeriodDto
    {
    }

    [GeneratedCode("System.Xml", "2.0.50727.3082")]
    [Serializable]
    [XmlType(Namespace = "http://webservices.galdedor.com")]
    public class AudibleAlertIntensityDto
    {
    }

    [GeneratedCode("System.Xml", "2.0.50727.3082")]
    [Serializable]
    [XmlType(Namespace = "http://webservices.galdedor.com")]
    public class AudibleAlertToneDto
    {
    }

    [GeneratedCode("System.Xml", "2.0.50727.3082")]
    [Serializable]
    [XmlType(Namespace = "http://webservices.galdedor.com")]
    public class VisualAlertTypeDto
    {
    }
}
