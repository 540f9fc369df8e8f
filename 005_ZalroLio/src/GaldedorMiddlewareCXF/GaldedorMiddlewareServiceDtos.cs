using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace ZalroLio.GaldedorMiddlewareCXF
{
    // The data types of GaldedorMiddlewareService, with the members this project reads.

    [GeneratedCode("System.Xml", "2.0.50727.1433")]
    [Serializable]
    [DebuggerStepThrough]
    [XmlType(Namespace = "http://webservices.vendor.example")]
    public class GaldedorMessageDto
    {
        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public int id { get; set; }

        [XmlIgnore]
        public bool idSpecified { get; set; }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string text { get; set; }
    }

    [GeneratedCode("System.Xml", "2.0.50727.1433")]
    [Serializable]
    [DebuggerStepThrough]
    [XmlType(Namespace = "http://webservices.vendor.example")]
    public class ScheduledGaldedorMessageDto
    {
        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public int id { get; set; }

        [XmlIgnore]
        public bool idSpecified { get; set; }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string name { get; set; }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public GaldedorMessageDto galdedorMessage { get; set; }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public int scheduleType { get; set; }

        [XmlIgnore]
        public bool scheduleTypeSpecified { get; set; }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public DateTime startTime { get; set; }

        [XmlIgnore]
        public bool startTimeSpecified { get; set; }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public DateTime nextBroadcastTime { get; set; }

        [XmlIgnore]
        public bool nextBroadcastTimeSpecified { get; set; }
    }

    [GeneratedCode("System.Xml", "2.0.50727.1433")]
    [Serializable]
    [DebuggerStepThrough]
    [XmlType(Namespace = "http://webservices.vendor.example")]
    public class AlertProfileDto
    {
        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string description { get; set; }
    }

    [GeneratedCode("System.Xml", "2.0.50727.1433")]
    [Serializable]
    [DebuggerStepThrough]
    [XmlType(Namespace = "http://webservices.vendor.example")]
    public class MessageTypeDto
    {
        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string name { get; set; }
    }

    [GeneratedCode("System.Xml", "2.0.50727.1433")]
    [Serializable]
    [XmlType(Namespace = "http://webservices.vendor.example")]
    public class CancelGaldedorMessageDto
    {
    }

    [GeneratedCode("System.Xml", "2.0.50727.1433")]
    [Serializable]
    [XmlType(Namespace = "http://webservices.vendor.example")]
    public class AlertServiceDto
    {
    }

    [GeneratedCode("System.Xml", "2.0.50727.1433")]
    [Serializable]
    [XmlType(Namespace = "http://webservices.vendor.example")]
    public class BeaconDto
    {
    }

    [GeneratedCode("System.Xml", "2.0.50727.1433")]
    [Serializable]
    [XmlType(Namespace = "http://webservices.vendor.example")]
    public class BeaconDeviceDto : BeaconDto
    {
    }

    [GeneratedCode("System.Xml", "2.0.50727.1433")]
    [Serializable]
    [XmlType(Namespace = "http://webservices.vendor.example")]
    public class BeaconGroupDto
    {
    }

    [GeneratedCode("System.Xml", "2.0.50727.1433")]
    [Serializable]
    [XmlType(Namespace = "http://webservices.vendor.example")]
    public class GaldedorInitDto
    {
    }

    [GeneratedCode("System.Xml", "2.0.50727.1433")]
    [Serializable]
    [XmlType(Namespace = "http://webservices.vendor.example")]
    public class GlobalBeaconSettingsDto
    {
    }

    [GeneratedCode("System.Xml", "2.0.50727.1433")]
    [Serializable]
    [XmlType(Namespace = "http://webservices.vendor.example")]
    public class MessageTemplateTextDto
    {
    }

    [GeneratedCode("System.Xml", "2.0.50727.1433")]
    [Serializable]
    [XmlType(Namespace = "http://webservices.vendor.example")]
    public class PresetGaldedorMessageDto
    {
    }

    [GeneratedCode("System.Xml", "2.0.50727.1433")]
    [Serializable]
    [XmlType(Namespace = "http://webservices.vendor.example")]
    public class systemErrorDto
    {
    }
}
