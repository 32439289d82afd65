namespace PGPWebmail.Models {
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Data.Entity.Core.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="PGPWebmailDbModel", Name="POPServer")]
    [global::System.Serializable()]
    public class POPServer : global::System.Data.Entity.Core.Objects.DataClasses.EntityObject {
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
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int POPId {
            get {
                return this._POPId;
            }
            set {
                if ((this._POPId != value)) {
                    this.ReportPropertyChanging("POPId");
                    this._POPId = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value);
                    this.ReportPropertyChanged("POPId");
                }
            }
        }
        private int _POPId;
        
        /// <summary>
        /// No se ha documentado ningún mensaje del generador para esta propiedad.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string host {
            get {
                return this._host;
            }
            set {
                this.ReportPropertyChanging("host");
                this._host = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                this.ReportPropertyChanged("host");
            }
        }
        private string _host;
        
        /// <summary>
        /// No se ha documentado ningún mensaje del generador para esta propiedad.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int puerto {
            get {
                return this._puerto;
            }
            set {
                this.ReportPropertyChanging("puerto");
                this._puerto = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("puerto");
            }
        }
        private int _puerto = 110;
        
        /// <summary>
        /// No se ha documentado ningún mensaje del generador para esta propiedad.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool requiereAutSegPasswd {
            get {
                return this._requiereAutSegPasswd;
            }
            set {
                this.ReportPropertyChanging("requiereAutSegPasswd");
                this._requiereAutSegPasswd = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("requiereAutSegPasswd");
            }
        }
        private bool _requiereAutSegPasswd = false;
        /// <summary>
        /// No se ha documentado ningún mensaje del generador para esta propiedad.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("PGPWebmailDbModel", "POPServerCuentaCorreo", "CuentaCorreo")]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public CuentaCorreo cuenta {
            get {
                return ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.GetRelatedReference<CuentaCorreo>("PGPWebmailDbModel.POPServerCuentaCorreo", "CuentaCorreo").Value;
            }
            set {
                ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.GetRelatedReference<CuentaCorreo>("PGPWebmailDbModel.POPServerCuentaCorreo", "CuentaCorreo").Value = value;
            }
        }
        /// <summary>
        /// No se ha documentado ningún mensaje del generador para esta propiedad.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        public global::System.Data.Entity.Core.Objects.DataClasses.EntityReference<CuentaCorreo> cuentaReference {
            get {
                return ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.GetRelatedReference<CuentaCorreo>("PGPWebmailDbModel.POPServerCuentaCorreo", "CuentaCorreo");
            }
            set {
                if ((value != null)) {
                    ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.InitializeRelatedReference<CuentaCorreo>("PGPWebmailDbModel.POPServerCuentaCorreo", "CuentaCorreo", value);
                }
            }
        }
    }
    
}
