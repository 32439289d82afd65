namespace PGPWebmail.Models {
    
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="PGPWebmailDbModel", Name="Email")]
    [global::System.Serializable()]
    public class Email : global::System.Data.Objects.DataClasses.EntityObject {
        /// <summary>
        /// Crear un nuevo objeto Email.
        /// </summary>
        /// <param name="emailId">Valor inicial de la propiedad EmailId.</param>
        /// <param name="fecha">Valor inicial de la propiedad fecha.</param>
        /// <param name="bandejaBandejaId">Valor inicial de la propiedad BandejaBandejaId.</param>
        public static Email CreateEmail(long emailId, global::System.DateTime fecha, int bandejaBandejaId) {
            Email email = new Email();
            email.EmailId = emailId;
            email.fecha = fecha;
            email.BandejaBandejaId = bandejaBandejaId;
            return email;
        }
        /// <summary>
        /// No se ha documentado ningún mensaje del generador para esta propiedad.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public long EmailId {
            get {
                return this._EmailId;
            }
            set {
                if ((this._EmailId != value)) {
                    this.ReportPropertyChanging("EmailId");
                    this._EmailId = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                    this.ReportPropertyChanged("EmailId");
                }
            }
        }
        private long _EmailId;
        
        /// <summary>
        /// No se ha documentado ningún mensaje del generador para esta propiedad.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        public global::System.DateTime fecha {
            get {
                return this._fecha;
            }
            set {
                this.ReportPropertyChanging("fecha");
                this._fecha = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("fecha");
            }
        }
        private global::System.DateTime _fecha;
        
        /// <summary>
        /// No se ha documentado ningún mensaje del generador para esta propiedad.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string asunto {
            get {
                return this._asunto;
            }
            set {
                this.ReportPropertyChanging("asunto");
                this._asunto = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("asunto");
            }
        }
        private string _asunto;
        
        /// <summary>
        /// No se ha documentado ningún mensaje del generador para esta propiedad.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string cuerpo {
            get {
                return this._cuerpo;
            }
            set {
                this.ReportPropertyChanging("cuerpo");
                this._cuerpo = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("cuerpo");
            }
        }
        private string _cuerpo;
        
        /// <summary>
        /// No se ha documentado ningún mensaje del generador para esta propiedad.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int BandejaBandejaId {
            get {
                return this._BandejaBandejaId;
            }
            set {
                this.ReportPropertyChanging("BandejaBandejaId");
                this._BandejaBandejaId = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("BandejaBandejaId");
            }
        }
        private int _BandejaBandejaId;
        
        /// <summary>
        /// No se ha documentado ningún mensaje del generador para esta propiedad.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<int> EmailAddrEmailAddrId {
            get {
                return this._EmailAddrEmailAddrId;
            }
            set {
                this.ReportPropertyChanging("EmailAddrEmailAddrId");
                this._EmailAddrEmailAddrId = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("EmailAddrEmailAddrId");
            }
        }
        private global::System.Nullable<int> _EmailAddrEmailAddrId;
        /// <summary>
        /// No se ha documentado ningún mensaje del generador para esta propiedad.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("PGPWebmailDbModel", "FicheroAdjuntoEmail", "FicheroAdjunto")]
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityCollection<FicheroAdjunto> adjuntos {
            get {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.GetRelatedCollection<FicheroAdjunto>("PGPWebmailDbModel.FicheroAdjuntoEmail", "FicheroAdjunto");
            }
            set {
                if ((value != null)) {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.InitializeRelatedCollection<FicheroAdjunto>("PGPWebmailDbModel.FicheroAdjuntoEmail", "FicheroAdjunto", value);
                }
            }
        }
        /// <summary>
        /// No se ha documentado ningún mensaje del generador para esta propiedad.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("PGPWebmailDbModel", "Para", "EmailAddr")]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        public global::System.Data.Objects.DataClasses.EntityCollection<EmailAddr> para {
            get {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.GetRelatedCollection<EmailAddr>("PGPWebmailDbModel.Para", "EmailAddr");
            }
            set {
                if ((value != null)) {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.InitializeRelatedCollection<EmailAddr>("PGPWebmailDbModel.Para", "EmailAddr", value);
                }
            }
        }
        /// <summary>
        /// No se ha documentado ningún mensaje del generador para esta propiedad.
        /// </summary>
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("PGPWebmailDbModel", "Copia", "EmailAddr")]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public global::System.Data.Objects.DataClasses.EntityCollection<EmailAddr> copia {
            get {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.GetRelatedCollection<EmailAddr>("PGPWebmailDbModel.Copia", "EmailAddr");
            }
            set {
                if ((value != null)) {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.InitializeRelatedCollection<EmailAddr>("PGPWebmailDbModel.Copia", "EmailAddr", value);
                }
            }
        }
        /// <summary>
        /// No se ha documentado ningún mensaje del generador para esta propiedad.
        /// </summary>
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("PGPWebmailDbModel", "CopiaOculta", "EmailAddr")]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public global::System.Data.Objects.DataClasses.EntityCollection<EmailAddr> copiaOculta {
            get {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.GetRelatedCollection<EmailAddr>("PGPWebmailDbModel.CopiaOculta", "EmailAddr");
            }
            set {
                if ((value != null)) {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.InitializeRelatedCollection<EmailAddr>("PGPWebmailDbModel.CopiaOculta", "EmailAddr", value);
                }
            }
        }
        /// <summary>
        /// No se ha documentado ningún mensaje del generador para esta propiedad.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("PGPWebmailDbModel", "BandejaEmail", "Bandeja")]
        public Bandeja bandeja {
            get {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.GetRelatedReference<Bandeja>("PGPWebmailDbModel.BandejaEmail", "Bandeja").Value;
            }
            set {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.GetRelatedReference<Bandeja>("PGPWebmailDbModel.BandejaEmail", "Bandeja").Value = value;
            }
        }
        /// <summary>
        /// No se ha documentado ningún mensaje del generador para esta propiedad.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        public global::System.Data.Objects.DataClasses.EntityReference<Bandeja> bandejaReference {
            get {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.GetRelatedReference<Bandeja>("PGPWebmailDbModel.BandejaEmail", "Bandeja");
            }
            set {
                if ((value != null)) {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.InitializeRelatedReference<Bandeja>("PGPWebmailDbModel.BandejaEmail", "Bandeja", value);
                }
            }
        }
        /// <summary>
        /// No se ha documentado ningún mensaje del generador para esta propiedad.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("PGPWebmailDbModel", "EmailEmailAddr", "EmailAddr")]
        public EmailAddr remite {
            get {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.GetRelatedReference<EmailAddr>("PGPWebmailDbModel.EmailEmailAddr", "EmailAddr").Value;
            }
            set {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.GetRelatedReference<EmailAddr>("PGPWebmailDbModel.EmailEmailAddr", "EmailAddr").Value = value;
            }
        }
        /// <summary>
        /// No se ha documentado ningún mensaje del generador para esta propiedad.
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityReference<EmailAddr> remiteReference {
            get {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.GetRelatedReference<EmailAddr>("PGPWebmailDbModel.EmailEmailAddr", "EmailAddr");
            }
            set {
                if ((value != null)) {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.InitializeRelatedReference<EmailAddr>("PGPWebmailDbModel.EmailEmailAddr", "EmailAddr", value);
                }
            }
        }
    }
    
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="PGPWebmailDbModel", Name="EmailAddr")]
    [global::System.Serializable()]
    public class EmailAddr : global::System.Data.Objects.DataClasses.EntityObject {
        /// <summary>
        /// Crear un nuevo objeto EmailAddr.
        /// </summary>
        /// <param name="emailAddrId">Valor inicial de la propiedad EmailAddrId.</param>
        /// <param name="direccion">Valor inicial de la propiedad direccion.</param>
        public static EmailAddr CreateEmailAddr(int emailAddrId, string direccion) {
            EmailAddr emailAddr = new EmailAddr();
            emailAddr.EmailAddrId = emailAddrId;
            emailAddr.direccion = direccion;
            return emailAddr;
        }
        /// <summary>
        /// No se ha documentado ningún mensaje del generador para esta propiedad.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int EmailAddrId {
            get {
                return this._EmailAddrId;
            }
            set {
                if ((this._EmailAddrId != value)) {
                    this.ReportPropertyChanging("EmailAddrId");
                    this._EmailAddrId = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                    this.ReportPropertyChanged("EmailAddrId");
                }
            }
        }
        private int _EmailAddrId;
        
        /// <summary>
        /// No se ha documentado ningún mensaje del generador para esta propiedad.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string direccion {
            get {
                return this._direccion;
            }
            set {
                this.ReportPropertyChanging("direccion");
                this._direccion = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                this.ReportPropertyChanged("direccion");
            }
        }
        private string _direccion;
        /// <summary>
        /// No se ha documentado ningún mensaje del generador para esta propiedad.
        /// </summary>
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("PGPWebmailDbModel", "EmailAddrCuentaCorreo", "CuentaCorreo")]
        public CuentaCorreo cuentaCorreo {
            get {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.GetRelatedReference<CuentaCorreo>("PGPWebmailDbModel.EmailAddrCuentaCorreo", "CuentaCorreo").Value;
            }
            set {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.GetRelatedReference<CuentaCorreo>("PGPWebmailDbModel.EmailAddrCuentaCorreo", "CuentaCorreo").Value = value;
            }
        }
        /// <summary>
        /// No se ha documentado ningún mensaje del generador para esta propiedad.
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityReference<CuentaCorreo> cuentaCorreoReference {
            get {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.GetRelatedReference<CuentaCorreo>("PGPWebmailDbModel.EmailAddrCuentaCorreo", "CuentaCorreo");
            }
            set {
                if ((value != null)) {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.InitializeRelatedReference<CuentaCorreo>("PGPWebmailDbModel.EmailAddrCuentaCorreo", "CuentaCorreo", value);
                }
            }
        }
        /// <summary>
        /// No se ha documentado ningún mensaje del generador para esta propiedad.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("PGPWebmailDbModel", "EmailAddrClavePGP", "ClavePGP")]
        public ClavePGP clavePGP {
            get {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.GetRelatedReference<ClavePGP>("PGPWebmailDbModel.EmailAddrClavePGP", "ClavePGP").Value;
            }
            set {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.GetRelatedReference<ClavePGP>("PGPWebmailDbModel.EmailAddrClavePGP", "ClavePGP").Value = value;
            }
        }
        /// <summary>
        /// No se ha documentado ningún mensaje del generador para esta propiedad.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        public global::System.Data.Objects.DataClasses.EntityReference<ClavePGP> clavePGPReference {
            get {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.GetRelatedReference<ClavePGP>("PGPWebmailDbModel.EmailAddrClavePGP", "ClavePGP");
            }
            set {
                if ((value != null)) {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.InitializeRelatedReference<ClavePGP>("PGPWebmailDbModel.EmailAddrClavePGP", "ClavePGP", value);
                }
            }
        }
    }
    
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="PGPWebmailDbModel", Name="FicheroAdjunto")]
    [global::System.Serializable()]
    public class FicheroAdjunto : global::System.Data.Objects.DataClasses.EntityObject {
        /// <summary>
        /// Crear un nuevo objeto FicheroAdjunto.
        /// </summary>
        /// <param name="adjuntoId">Valor inicial de la propiedad AdjuntoId.</param>
        /// <param name="ruta">Valor inicial de la propiedad ruta.</param>
        public static FicheroAdjunto CreateFicheroAdjunto(int adjuntoId, string ruta) {
            FicheroAdjunto ficheroAdjunto = new FicheroAdjunto();
            ficheroAdjunto.AdjuntoId = adjuntoId;
            ficheroAdjunto.ruta = ruta;
            return ficheroAdjunto;
        }
        /// <summary>
        /// No se ha documentado ningún mensaje del generador para esta propiedad.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int AdjuntoId {
            get {
                return this._AdjuntoId;
            }
            set {
                if ((this._AdjuntoId != value)) {
                    this.ReportPropertyChanging("AdjuntoId");
                    this._AdjuntoId = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                    this.ReportPropertyChanged("AdjuntoId");
                }
            }
        }
        private int _AdjuntoId;
        
        /// <summary>
        /// No se ha documentado ningún mensaje del generador para esta propiedad.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string ruta {
            get {
                return this._ruta;
            }
            set {
                this.ReportPropertyChanging("ruta");
                this._ruta = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                this.ReportPropertyChanged("ruta");
            }
        }
        private string _ruta;
        
        /// <summary>
        /// No se ha documentado ningún mensaje del generador para esta propiedad.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.Guid> guid {
            get {
                return this._guid;
            }
            set {
                this.ReportPropertyChanging("guid");
                this._guid = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("guid");
            }
        }
        private global::System.Nullable<global::System.Guid> _guid;
        
        /// <summary>
        /// No se ha documentado ningún mensaje del generador para esta propiedad.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string nombre {
            get {
                return this._nombre;
            }
            set {
                this.ReportPropertyChanging("nombre");
                this._nombre = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("nombre");
            }
        }
        private string _nombre;
        
        /// <summary>
        /// No se ha documentado ningún mensaje del generador para esta propiedad.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public string contentType {
            get {
                return this._contentType;
            }
            set {
                this.ReportPropertyChanging("contentType");
                this._contentType = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("contentType");
            }
        }
        private string _contentType;
        /// <summary>
        /// No se ha documentado ningún mensaje del generador para esta propiedad.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("PGPWebmailDbModel", "FicheroAdjuntoEmail", "Email")]
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public Email email {
            get {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.GetRelatedReference<Email>("PGPWebmailDbModel.FicheroAdjuntoEmail", "Email").Value;
            }
            set {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.GetRelatedReference<Email>("PGPWebmailDbModel.FicheroAdjuntoEmail", "Email").Value = value;
            }
        }
        /// <summary>
        /// No se ha documentado ningún mensaje del generador para esta propiedad.
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityReference<Email> emailReference {
            get {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.GetRelatedReference<Email>("PGPWebmailDbModel.FicheroAdjuntoEmail", "Email");
            }
            set {
                if ((value != null)) {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.InitializeRelatedReference<Email>("PGPWebmailDbModel.FicheroAdjuntoEmail", "Email", value);
                }
            }
        }
    }
    
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="PGPWebmailDbModel", Name="POPServer")]
    [global::System.Serializable()]
    public class POPServer : global::System.Data.Objects.DataClasses.EntityObject {
        /// <summary>
        /// Crear un nuevo objeto POPServer.
        /// </summary>
        /// <param name="pOPId">Valor inicial de la propiedad POPId.</param>
        /// <param name="host">Valor inicial de la propiedad host.</param>
        public static POPServer CreatePOPServer(int pOPId, string host) {
            POPServer pOPServer = new POPServer();
            pOPServer.POPId = pOPId;
            pOPServer.host = host;
            return pOPServer;
        }
        /// <summary>
        /// No se ha documentado ningún mensaje del generador para esta propiedad.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int POPId {
            get {
                return this._POPId;
            }
            set {
                if ((this._POPId != value)) {
                    this.ReportPropertyChanging("POPId");
                    this._POPId = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                    this.ReportPropertyChanged("POPId");
                }
            }
        }
        private int _POPId;
        
        /// <summary>
        /// No se ha documentado ningún mensaje del generador para esta propiedad.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string host {
            get {
                return this._host;
            }
            set {
                this.ReportPropertyChanging("host");
                this._host = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                this.ReportPropertyChanged("host");
            }
        }
        private string _host;
        
        /// <summary>
        /// No se ha documentado ningún mensaje del generador para esta propiedad.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int puerto {
            get {
                return this._puerto;
            }
            set {
                this.ReportPropertyChanging("puerto");
                this._puerto = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("puerto");
            }
        }
        private int _puerto = 110;
        
        /// <summary>
        /// No se ha documentado ningún mensaje del generador para esta propiedad.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool requiereAutSegPasswd {
            get {
                return this._requiereAutSegPasswd;
            }
            set {
                this.ReportPropertyChanging("requiereAutSegPasswd");
                this._requiereAutSegPasswd = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("requiereAutSegPasswd");
            }
        }
        private bool _requiereAutSegPasswd = false;
        /// <summary>
        /// No se ha documentado ningún mensaje del generador para esta propiedad.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("PGPWebmailDbModel", "POPServerCuentaCorreo", "CuentaCorreo")]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public CuentaCorreo cuenta {
            get {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.GetRelatedReference<CuentaCorreo>("PGPWebmailDbModel.POPServerCuentaCorreo", "CuentaCorreo").Value;
            }
            set {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.GetRelatedReference<CuentaCorreo>("PGPWebmailDbModel.POPServerCuentaCorreo", "CuentaCorreo").Value = value;
            }
        }
        /// <summary>
        /// No se ha documentado ningún mensaje del generador para esta propiedad.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        public global::System.Data.Objects.DataClasses.EntityReference<CuentaCorreo> cuentaReference {
            get {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.GetRelatedReference<CuentaCorreo>("PGPWebmailDbModel.POPServerCuentaCorreo", "CuentaCorreo");
            }
            set {
                if ((value != null)) {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.InitializeRelatedReference<CuentaCorreo>("PGPWebmailDbModel.POPServerCuentaCorreo", "CuentaCorreo", value);
                }
            }
        }
    }
    
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="PGPWebmailDbModel", Name="SMTPServer")]
    [global::System.Serializable()]
    public class SMTPServer : global::System.Data.Objects.DataClasses.EntityObject {
        /// <summary>
        /// Crear un nuevo objeto SMTPServer.
        /// </summary>
        /// <param name="sMTPId">Valor inicial de la propiedad SMTPId.</param>
        /// <param name="host">Valor inicial de la propiedad host.</param>
        public static SMTPServer CreateSMTPServer(int sMTPId, string host) {
            SMTPServer sMTPServer = new SMTPServer();
            sMTPServer.SMTPId = sMTPId;
            sMTPServer.host = host;
            return sMTPServer;
        }
        /// <summary>
        /// No se ha documentado ningún mensaje del generador para esta propiedad.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int SMTPId {
            get {
                return this._SMTPId;
            }
            set {
                if ((this._SMTPId != value)) {
                    this.ReportPropertyChanging("SMTPId");
                    this._SMTPId = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                    this.ReportPropertyChanged("SMTPId");
                }
            }
        }
        private int _SMTPId;
        
        /// <summary>
        /// No se ha documentado ningún mensaje del generador para esta propiedad.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        public string host {
            get {
                return this._host;
            }
            set {
                this.ReportPropertyChanging("host");
                this._host = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                this.ReportPropertyChanged("host");
            }
        }
        private string _host;
        
        /// <summary>
        /// No se ha documentado ningún mensaje del generador para esta propiedad.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int puerto {
            get {
                return this._puerto;
            }
            set {
                this.ReportPropertyChanging("puerto");
                this._puerto = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("puerto");
            }
        }
        private int _puerto = 25;
        
        /// <summary>
        /// No se ha documentado ningún mensaje del generador para esta propiedad.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        public bool requiereAutenticacion {
            get {
                return this._requiereAutenticacion;
            }
            set {
                this.ReportPropertyChanging("requiereAutenticacion");
                this._requiereAutenticacion = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("requiereAutenticacion");
            }
        }
        private bool _requiereAutenticacion = false;
        
        /// <summary>
        /// No se ha documentado ningún mensaje del generador para esta propiedad.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool requiereSSL {
            get {
                return this._requiereSSL;
            }
            set {
                this.ReportPropertyChanging("requiereSSL");
                this._requiereSSL = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("requiereSSL");
            }
        }
        private bool _requiereSSL = false;
        /// <summary>
        /// No se ha documentado ningún mensaje del generador para esta propiedad.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("PGPWebmailDbModel", "SMTPServerCuentaCorreo", "CuentaCorreo")]
        public CuentaCorreo cuenta {
            get {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.GetRelatedReference<CuentaCorreo>("PGPWebmailDbModel.SMTPServerCuentaCorreo", "CuentaCorreo").Value;
            }
            set {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.GetRelatedReference<CuentaCorreo>("PGPWebmailDbModel.SMTPServerCuentaCorreo", "CuentaCorreo").Value = value;
            }
        }
        /// <summary>
        /// No se ha documentado ningún mensaje del generador para esta propiedad.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        public global::System.Data.Objects.DataClasses.EntityReference<CuentaCorreo> cuentaReference {
            get {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.GetRelatedReference<CuentaCorreo>("PGPWebmailDbModel.SMTPServerCuentaCorreo", "CuentaCorreo");
            }
            set {
                if ((value != null)) {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.InitializeRelatedReference<CuentaCorreo>("PGPWebmailDbModel.SMTPServerCuentaCorreo", "CuentaCorreo", value);
                }
            }
        }
    }
}
