#pragma warning disable 1591

namespace ZalroLio.GaldedorMiddlewareMonitorCXF {
    
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3082")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://webservices.galdedor.com")]
    public class BeaconAlertSettingsDto {
        
        private AudibleAlertIntensityDto audibleAlertIntensityField;
        
        private AlertPeriodDto audibleAlertPeriodField;
        
        private AudibleAlertToneDto audibleAlertToneField;
        
        private AlertPeriodDto visualAlertPeriodField;
        
        private VisualAlertTypeDto visualAlertTypeField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public AudibleAlertIntensityDto audibleAlertIntensity {
            get {
                return this.audibleAlertIntensityField;
            }
            set {
                this.audibleAlertIntensityField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public AlertPeriodDto audibleAlertPeriod {
            get {
                return this.audibleAlertPeriodField;
            }
            set {
                this.audibleAlertPeriodField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public AudibleAlertToneDto audibleAlertTone {
            get {
                return this.audibleAlertToneField;
            }
            set {
                this.audibleAlertToneField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public AlertPeriodDto visualAlertPeriod {
            get {
                return this.visualAlertPeriodField;
            }
            set {
                this.visualAlertPeriodField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public VisualAlertTypeDto visualAlertType {
            get {
                return this.visualAlertTypeField;
            }
            set {
                this.visualAlertTypeField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3082")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://webservices.galdedor.com")]
    public class CommandRecipientsDto {
        
        private AddressModeDto addressModeField;
        
        private System.Nullable<int>[] addressModeRecipientsField;
        
        private int localizationModeField;
        
        private bool localizationModeFieldSpecified;
        
        private GeographicRegionDto localizationRegionField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public AddressModeDto addressMode {
            get {
                return this.addressModeField;
            }
            set {
                this.addressModeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("addressModeRecipients", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true)]
        public System.Nullable<int>[] addressModeRecipients {
            get {
                return this.addressModeRecipientsField;
            }
            set {
                this.addressModeRecipientsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int localizationMode {
            get {
                return this.localizationModeField;
            }
            set {
                this.localizationModeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool localizationModeSpecified {
            get {
                return this.localizationModeFieldSpecified;
            }
            set {
                this.localizationModeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public GeographicRegionDto localizationRegion {
            get {
                return this.localizationRegionField;
            }
            set {
                this.localizationRegionField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3082")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://webservices.galdedor.com")]
    public class GeographicCoordDto {
        
        private double latitudeField;
        
        private bool latitudeFieldSpecified;
        
        private double longitudeField;
        
        private bool longitudeFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double latitude {
            get {
                return this.latitudeField;
            }
            set {
                this.latitudeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool latitudeSpecified {
            get {
                return this.latitudeFieldSpecified;
            }
            set {
                this.latitudeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double longitude {
            get {
                return this.longitudeField;
            }
            set {
                this.longitudeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool longitudeSpecified {
            get {
                return this.longitudeFieldSpecified;
            }
            set {
                this.longitudeFieldSpecified = value;
            }
        }
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3082")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://webservices.galdedor.com")]
    public class GeographicRegionDto {
        
        private GeographicCoordDto[] coordinatesField;
        
        private string descriptionField;
        
        private bool excludeRegionField;
        
        private bool excludeRegionFieldSpecified;
        
        private string geocodeUnitField;
        
        private string[] geocodeValuesField;
        
        private bool outdoorOnlyField;
        
        private bool outdoorOnlyFieldSpecified;
        
        private double radiusKmsField;
        
        private bool radiusKmsFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("coordinates", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true)]
        public GeographicCoordDto[] coordinates {
            get {
                return this.coordinatesField;
            }
            set {
                this.coordinatesField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool excludeRegion {
            get {
                return this.excludeRegionField;
            }
            set {
                this.excludeRegionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool excludeRegionSpecified {
            get {
                return this.excludeRegionFieldSpecified;
            }
            set {
                this.excludeRegionFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string geocodeUnit {
            get {
                return this.geocodeUnitField;
            }
            set {
                this.geocodeUnitField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("geocodeValues", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true)]
        public string[] geocodeValues {
            get {
                return this.geocodeValuesField;
            }
            set {
                this.geocodeValuesField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool outdoorOnly {
            get {
                return this.outdoorOnlyField;
            }
            set {
                this.outdoorOnlyField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool outdoorOnlySpecified {
            get {
                return this.outdoorOnlyFieldSpecified;
            }
            set {
                this.outdoorOnlyFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double radiusKms {
            get {
                return this.radiusKmsField;
            }
            set {
                this.radiusKmsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool radiusKmsSpecified {
            get {
                return this.radiusKmsFieldSpecified;
            }
            set {
                this.radiusKmsFieldSpecified = value;
            }
        }
    }
}

#pragma warning restore 1591
