using System;
using System.ComponentModel;
using System.Data.EntityClient;
using System.Data.Objects;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;
using System.Xml.Serialization;
namespace PGPWebmail.Models
{
    #region Contexts
    
    /// <summary>
    /// No Metadoc Comments available for PGPWebmailDbEntities.
    /// </summary>
    public class PGPWebmailDbEntities : ObjectContext
    {
        #region Constructors
    
        /// <summary>
        /// Initializes a new PGPWebmailDbEntities object using the connection string found in the 'PGPWebmailDbEntities' section of the application configuration file.
        /// </summary>
        public PGPWebmailDbEntities()
            : base("name=PGPWebmailDbEntities", "PGPWebmailDbEntities")
        {
            this.ContextOptions.LazyLoadingEnabled = true;
        }
    
        /// <summary>
        /// Initialize a new PGPWebmailDbEntities object.
        /// </summary>
        public PGPWebmailDbEntities(string connectionString)
            : base(connectionString, "PGPWebmailDbEntities")
        {
            this.ContextOptions.LazyLoadingEnabled = true;
        }
    
        /// <summary>
        /// Initialize a new PGPWebmailDbEntities object.
        /// </summary>
        public PGPWebmailDbEntities(EntityConnection connection)
            : base(connection, "PGPWebmailDbEntities")
        {
            this.ContextOptions.LazyLoadingEnabled = true;
        }
        #endregion
    
        #region ObjectSet Properties
        
        /// <summary>
        /// No Metadoc Comments available for UsuarioSet.
        /// </summary>
        public ObjectSet<Usuario> UsuarioSet
        {
            get
            {
                if ((_UsuarioSet == null))
                {
                    _UsuarioSet = base.CreateObjectSet<Usuario>("UsuarioSet");
                }
                return _UsuarioSet;
            }
        }
        private ObjectSet<Usuario> _UsuarioSet;
    
        /// <summary>
        /// No Metadoc Comments available for EmailSet.
        /// </summary>
        public ObjectSet<Email> EmailSet
        {
            get
            {
                if ((_EmailSet == null))
                {
                    _EmailSet = base.CreateObjectSet<Email>("EmailSet");
                }
                return _EmailSet;
            }
        }
        private ObjectSet<Email> _EmailSet;
    
        /// <summary>
        /// No Metadoc Comments available for FicheroAdjuntoSet.
        /// </summary>
        public ObjectSet<FicheroAdjunto> FicheroAdjuntoSet
        {
            get
            {
                if ((_FicheroAdjuntoSet == null))
                {
                    _FicheroAdjuntoSet = base.CreateObjectSet<FicheroAdjunto>("FicheroAdjuntoSet");
                }
                return _FicheroAdjuntoSet;
            }
        }
        private ObjectSet<FicheroAdjunto> _FicheroAdjuntoSet;
    
        /// <summary>
        /// No Metadoc Comments available for EmailAddrSet.
        /// </summary>
        public ObjectSet<EmailAddr> EmailAddrSet
        {
            get
            {
                if ((_EmailAddrSet == null))
                {
                    _EmailAddrSet = base.CreateObjectSet<EmailAddr>("EmailAddrSet");
                }
                return _EmailAddrSet;
            }
        }
        private ObjectSet<EmailAddr> _EmailAddrSet;
    
        /// <summary>
        /// No Metadoc Comments available for CuentaCorreoSet.
        /// </summary>
        public ObjectSet<CuentaCorreo> CuentaCorreoSet
        {
            get
            {
                if ((_CuentaCorreoSet == null))
                {
                    _CuentaCorreoSet = base.CreateObjectSet<CuentaCorreo>("CuentaCorreoSet");
                }
                return _CuentaCorreoSet;
            }
        }
        private ObjectSet<CuentaCorreo> _CuentaCorreoSet;
    
        /// <summary>
        /// No Metadoc Comments available for POPServerSet.
        /// </summary>
        public ObjectSet<POPServer> POPServerSet
        {
            get
            {
                if ((_POPServerSet == null))
                {
                    _POPServerSet = base.CreateObjectSet<POPServer>("POPServerSet");
                }
                return _POPServerSet;
            }
        }
        private ObjectSet<POPServer> _POPServerSet;
    
        /// <summary>
        /// No Metadoc Comments available for SMTPServerSet.
        /// </summary>
        public ObjectSet<SMTPServer> SMTPServerSet
        {
            get
            {
                if ((_SMTPServerSet == null))
                {
                    _SMTPServerSet = base.CreateObjectSet<SMTPServer>("SMTPServerSet");
                }
                return _SMTPServerSet;
            }
        }
        private ObjectSet<SMTPServer> _SMTPServerSet;
    
        /// <summary>
        /// No Metadoc Comments available for ClavePGPSet.
        /// </summary>
        public ObjectSet<ClavePGP> ClavePGPSet
        {
            get
            {
                if ((_ClavePGPSet == null))
                {
                    _ClavePGPSet = base.CreateObjectSet<ClavePGP>("ClavePGPSet");
                }
                return _ClavePGPSet;
            }
        }
        private ObjectSet<ClavePGP> _ClavePGPSet;
    
        /// <summary>
        /// No Metadoc Comments available for BandejaSet.
        /// </summary>
        public ObjectSet<Bandeja> BandejaSet
        {
            get
            {
                if ((_BandejaSet == null))
                {
                    _BandejaSet = base.CreateObjectSet<Bandeja>("BandejaSet");
                }
                return _BandejaSet;
            }
        }
        private ObjectSet<Bandeja> _BandejaSet;
        #endregion
        #region AddTo Methods
    
        /// <summary>
        /// Deprecated Method for adding a new object to the UsuarioSet EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToUsuarioSet(Usuario usuario)
        {
            base.AddObject("UsuarioSet", usuario);
        }
    
        /// <summary>
        /// Deprecated Method for adding a new object to the EmailSet EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToEmailSet(Email email)
        {
            base.AddObject("EmailSet", email);
        }
    
        /// <summary>
        /// Deprecated Method for adding a new object to the FicheroAdjuntoSet EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToFicheroAdjuntoSet(FicheroAdjunto ficheroAdjunto)
        {
            base.AddObject("FicheroAdjuntoSet", ficheroAdjunto);
        }
    
        /// <summary>
        /// Deprecated Method for adding a new object to the EmailAddrSet EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToEmailAddrSet(EmailAddr emailAddr)
        {
            base.AddObject("EmailAddrSet", emailAddr);
        }
    
        /// <summary>
        /// Deprecated Method for adding a new object to the CuentaCorreoSet EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToCuentaCorreoSet(CuentaCorreo cuentaCorreo)
        {
            base.AddObject("CuentaCorreoSet", cuentaCorreo);
        }
    
        /// <summary>
        /// Deprecated Method for adding a new object to the POPServerSet EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToPOPServerSet(POPServer pOPServer)
        {
            base.AddObject("POPServerSet", pOPServer);
        }
    
        /// <summary>
        /// Deprecated Method for adding a new object to the SMTPServerSet EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToSMTPServerSet(SMTPServer sMTPServer)
        {
            base.AddObject("SMTPServerSet", sMTPServer);
        }
    
        /// <summary>
        /// Deprecated Method for adding a new object to the ClavePGPSet EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToClavePGPSet(ClavePGP clavePGP)
        {
            base.AddObject("ClavePGPSet", clavePGP);
        }
    
        /// <summary>
        /// Deprecated Method for adding a new object to the BandejaSet EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToBandejaSet(Bandeja bandeja)
        {
            base.AddObject("BandejaSet", bandeja);
        }
        #endregion
    }
    

    #endregion
    
    #region Entities
    
    /// <summary>
    /// No Metadoc Comments available for Bandeja.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="PGPWebmailDbModel", Name="Bandeja")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class Bandeja : EntityObject
    {
        #region Factory Method
        
        /// <summary>
        /// Create a new Bandeja object.
        /// </summary>
        /// <param name="bandejaId">Initial value of the BandejaId property.</param>
        /// <param name="usuarioUsuarioId">Initial value of the UsuarioUsuarioId property.</param>
        public static Bandeja CreateBandeja(global::System.Int32 bandejaId, global::System.Int32 usuarioUsuarioId)
        {
            Bandeja bandeja = new Bandeja();
            bandeja.BandejaId = bandejaId;
            bandeja.UsuarioUsuarioId = usuarioUsuarioId;
            return bandeja;
        }
        #endregion
        #region Primitive Properties
        
        /// <summary>
        /// No Metadoc Comments available for BandejaId.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 BandejaId
        {
            get
            {
                return _BandejaId;
            }
            set
            {
                if (_BandejaId != value)
                {
                    ReportPropertyChanging("BandejaId");
                    _BandejaId = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("BandejaId");
                }
            }
        }
        private global::System.Int32 _BandejaId;
        
        /// <summary>
        /// No Metadoc Comments available for tipoBandeja.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String tipoBandeja
        {
            get
            {
                return _tipoBandeja;
            }
            set
            {
                ReportPropertyChanging("tipoBandeja");
                _tipoBandeja = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("tipoBandeja");
            }
        }
        private global::System.String _tipoBandeja = "Borradores";
        
        /// <summary>
        /// No Metadoc Comments available for UsuarioUsuarioId.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 UsuarioUsuarioId
        {
            get
            {
                return _UsuarioUsuarioId;
            }
            set
            {
                ReportPropertyChanging("UsuarioUsuarioId");
                _UsuarioUsuarioId = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("UsuarioUsuarioId");
            }
        }
        private global::System.Int32 _UsuarioUsuarioId;
        #endregion
        #region Navigation Properties
        
        /// <summary>
        /// No Metadoc Comments available for usu.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("PGPWebmailDbModel", "UsuarioBandeja", "Usuario")]
        public Usuario usu
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Usuario>("PGPWebmailDbModel.UsuarioBandeja", "Usuario").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Usuario>("PGPWebmailDbModel.UsuarioBandeja", "Usuario").Value = value;
            }
        }
        /// <summary>
        /// No Metadoc Comments available for usuReference.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<Usuario> usuReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Usuario>("PGPWebmailDbModel.UsuarioBandeja", "Usuario");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Usuario>("PGPWebmailDbModel.UsuarioBandeja", "Usuario", value);
                }
            }
        }
        
        /// <summary>
        /// No Metadoc Comments available for emails.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("PGPWebmailDbModel", "BandejaEmail", "Email")]
        public EntityCollection<Email> emails
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<Email>("PGPWebmailDbModel.BandejaEmail", "Email");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<Email>("PGPWebmailDbModel.BandejaEmail", "Email", value);
                }
            }
        }
        #endregion
    
    }
    
    /// <summary>
    /// No Metadoc Comments available for ClavePGP.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="PGPWebmailDbModel", Name="ClavePGP")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class ClavePGP : EntityObject
    {
        #region Factory Method
        
        /// <summary>
        /// Create a new ClavePGP object.
        /// </summary>
        /// <param name="direccion">Initial value of the direccion property.</param>
        public static ClavePGP CreateClavePGP(global::System.String direccion)
        {
            ClavePGP clavePGP = new ClavePGP();
            clavePGP.direccion = direccion;
            return clavePGP;
        }
        #endregion
        #region Primitive Properties
        
        /// <summary>
        /// No Metadoc Comments available for direccion.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String direccion
        {
            get
            {
                return _direccion;
            }
            set
            {
                if (_direccion != value)
                {
                    ReportPropertyChanging("direccion");
                    _direccion = StructuralObject.SetValidValue(value, false);
                    ReportPropertyChanged("direccion");
                }
            }
        }
        private global::System.String _direccion;
        
        /// <summary>
        /// No Metadoc Comments available for passphrase.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String passphrase
        {
            get
            {
                return _passphrase;
            }
            set
            {
                ReportPropertyChanging("passphrase");
                _passphrase = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("passphrase");
            }
        }
        private global::System.String _passphrase;
        #endregion
        #region Navigation Properties
        
        /// <summary>
        /// No Metadoc Comments available for emailAddr.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("PGPWebmailDbModel", "EmailAddrClavePGP", "EmailAddr")]
        public EmailAddr emailAddr
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<EmailAddr>("PGPWebmailDbModel.EmailAddrClavePGP", "EmailAddr").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<EmailAddr>("PGPWebmailDbModel.EmailAddrClavePGP", "EmailAddr").Value = value;
            }
        }
        /// <summary>
        /// No Metadoc Comments available for emailAddrReference.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<EmailAddr> emailAddrReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<EmailAddr>("PGPWebmailDbModel.EmailAddrClavePGP", "EmailAddr");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<EmailAddr>("PGPWebmailDbModel.EmailAddrClavePGP", "EmailAddr", value);
                }
            }
        }
        #endregion
    
    }
    
    /// <summary>
    /// No Metadoc Comments available for CuentaCorreo.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="PGPWebmailDbModel", Name="CuentaCorreo")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class CuentaCorreo : EntityObject
    {
        #region Factory Method
        
        /// <summary>
        /// Create a new CuentaCorreo object.
        /// </summary>
        /// <param name="cuentaId">Initial value of the CuentaId property.</param>
        /// <param name="usuario">Initial value of the usuario property.</param>
        public static CuentaCorreo CreateCuentaCorreo(global::System.Int32 cuentaId, global::System.String usuario)
        {
            CuentaCorreo cuentaCorreo = new CuentaCorreo();
            cuentaCorreo.CuentaId = cuentaId;
            cuentaCorreo.usuario = usuario;
            return cuentaCorreo;
        }
        #endregion
        #region Primitive Properties
        
        /// <summary>
        /// No Metadoc Comments available for CuentaId.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 CuentaId
        {
            get
            {
                return _CuentaId;
            }
            set
            {
                if (_CuentaId != value)
                {
                    ReportPropertyChanging("CuentaId");
                    _CuentaId = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("CuentaId");
                }
            }
        }
        private global::System.Int32 _CuentaId;
        
        /// <summary>
        /// No Metadoc Comments available for usuario.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String usuario
        {
            get
            {
                return _usuario;
            }
            set
            {
                ReportPropertyChanging("usuario");
                _usuario = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("usuario");
            }
        }
        private global::System.String _usuario;
        
        /// <summary>
        /// No Metadoc Comments available for contrasena.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String contrasena
        {
            get
            {
                return _contrasena;
            }
            set
            {
                ReportPropertyChanging("contrasena");
                _contrasena = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("contrasena");
            }
        }
        private global::System.String _contrasena;
        
        /// <summary>
        /// No Metadoc Comments available for nombre.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String nombre
        {
            get
            {
                return _nombre;
            }
            set
            {
                ReportPropertyChanging("nombre");
                _nombre = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("nombre");
            }
        }
        private global::System.String _nombre;
        
        /// <summary>
        /// No Metadoc Comments available for recordarContrasena.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Boolean recordarContrasena
        {
            get
            {
                return _recordarContrasena;
            }
            set
            {
                ReportPropertyChanging("recordarContrasena");
                _recordarContrasena = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("recordarContrasena");
            }
        }
        private global::System.Boolean _recordarContrasena = true;
        #endregion
        #region Navigation Properties
        
        /// <summary>
        /// No Metadoc Comments available for objUsu.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("PGPWebmailDbModel", "CuentaCorreoUsuario", "Usuario")]
        public Usuario objUsu
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Usuario>("PGPWebmailDbModel.CuentaCorreoUsuario", "Usuario").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Usuario>("PGPWebmailDbModel.CuentaCorreoUsuario", "Usuario").Value = value;
            }
        }
        /// <summary>
        /// No Metadoc Comments available for objUsuReference.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<Usuario> objUsuReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Usuario>("PGPWebmailDbModel.CuentaCorreoUsuario", "Usuario");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Usuario>("PGPWebmailDbModel.CuentaCorreoUsuario", "Usuario", value);
                }
            }
        }
        
        /// <summary>
        /// No Metadoc Comments available for EmailAddr.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("PGPWebmailDbModel", "EmailAddrCuentaCorreo", "EmailAddr")]
        public EmailAddr EmailAddr
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<EmailAddr>("PGPWebmailDbModel.EmailAddrCuentaCorreo", "EmailAddr").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<EmailAddr>("PGPWebmailDbModel.EmailAddrCuentaCorreo", "EmailAddr").Value = value;
            }
        }
        /// <summary>
        /// No Metadoc Comments available for EmailAddrReference.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<EmailAddr> EmailAddrReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<EmailAddr>("PGPWebmailDbModel.EmailAddrCuentaCorreo", "EmailAddr");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<EmailAddr>("PGPWebmailDbModel.EmailAddrCuentaCorreo", "EmailAddr", value);
                }
            }
        }
        
        /// <summary>
        /// No Metadoc Comments available for SMTPServer.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("PGPWebmailDbModel", "SMTPServerCuentaCorreo", "SMTPServer")]
        public SMTPServer SMTPServer
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<SMTPServer>("PGPWebmailDbModel.SMTPServerCuentaCorreo", "SMTPServer").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<SMTPServer>("PGPWebmailDbModel.SMTPServerCuentaCorreo", "SMTPServer").Value = value;
            }
        }
        /// <summary>
        /// No Metadoc Comments available for SMTPServerReference.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<SMTPServer> SMTPServerReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<SMTPServer>("PGPWebmailDbModel.SMTPServerCuentaCorreo", "SMTPServer");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<SMTPServer>("PGPWebmailDbModel.SMTPServerCuentaCorreo", "SMTPServer", value);
                }
            }
        }
        
        /// <summary>
        /// No Metadoc Comments available for POPServer.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("PGPWebmailDbModel", "POPServerCuentaCorreo", "POPServer")]
        public POPServer POPServer
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<POPServer>("PGPWebmailDbModel.POPServerCuentaCorreo", "POPServer").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<POPServer>("PGPWebmailDbModel.POPServerCuentaCorreo", "POPServer").Value = value;
            }
        }
        /// <summary>
        /// No Metadoc Comments available for POPServerReference.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<POPServer> POPServerReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<POPServer>("PGPWebmailDbModel.POPServerCuentaCorreo", "POPServer");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<POPServer>("PGPWebmailDbModel.POPServerCuentaCorreo", "POPServer", value);
                }
            }
        }
        #endregion
    
    }
    #endregion

}
