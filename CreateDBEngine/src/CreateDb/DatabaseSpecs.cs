namespace CreateDb {
    
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://alvovio.com/houston/sqlstore/dbSpecsSchema.xsd")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://alvovio.com/houston/sqlstore/dbSpecsSchema.xsd", IsNullable=false)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Serializable()]
    public partial class DatabaseSpecifications {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string dbCreationScript;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("dbSchema")]
        public dbSchema[] dbSchema;
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://alvovio.com/houston/sqlstore/dbSpecsSchema.xsd")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://alvovio.com/houston/sqlstore/dbSpecsSchema.xsd", IsNullable=false)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Serializable()]
    public partial class dbSchema {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("TableFileName", IsNullable=false)]
        public TableFileName[] TableSpecifications;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("StoredProcFileName", IsNullable=false)]
        public StoredProcFileName[] StoredProcedureSpecifications;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string version;
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://alvovio.com/houston/sqlstore/dbSpecsSchema.xsd")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://alvovio.com/houston/sqlstore/dbSpecsSchema.xsd", IsNullable=false)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Serializable()]
    public partial class TableSpecifications {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("TableFileName")]
        public TableFileName[] TableFileName;
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://alvovio.com/houston/sqlstore/dbSpecsSchema.xsd")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://alvovio.com/houston/sqlstore/dbSpecsSchema.xsd", IsNullable=false)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Serializable()]
    public partial class TableFileName {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(true)]
        public bool useTransaction;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlTextAttribute()]
        public string Value;
        
        /// <remarks/>
        public TableFileName() {
            this.useTransaction = true;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://alvovio.com/houston/sqlstore/dbSpecsSchema.xsd")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://alvovio.com/houston/sqlstore/dbSpecsSchema.xsd", IsNullable=false)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Serializable()]
    public partial class StoredProcedureSpecifications {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("StoredProcFileName")]
        public StoredProcFileName[] StoredProcFileName;
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://alvovio.com/houston/sqlstore/dbSpecsSchema.xsd")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://alvovio.com/houston/sqlstore/dbSpecsSchema.xsd", IsNullable=false)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Serializable()]
    public partial class StoredProcFileName {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(true)]
        public bool useTransaction;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlTextAttribute()]
        public string Value;
        
        /// <remarks/>
        public StoredProcFileName() {
            this.useTransaction = true;
        }
    }
}
