/*
 * Holds one mail account as an Entity Framework entity: the login name, an optional stored
 * password, a display name, a remember-password flag, and links to the owning Usuario, its
 * EmailAddr, its SMTPServer and its POPServer. Each scalar setter follows the same sequence: a
 * changing hook, ReportPropertyChanging, storing the value through SetValidValue,
 * ReportPropertyChanged, and then a changed hook, so the ObjectContext records every edit. Each
 * relationship is exposed twice, as the related object and as its EntityReference, and both go
 * through the RelationshipManager with the same relationship and role names. The verificarEmail
 * method in the other part of this class reads the address, the servers and the credentials from
 * here.
 */
namespace PGPWebmail.Models
{
    using System.Data.Entity.Core.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;
    
    [EdmEntityTypeAttribute(NamespaceName="PGPWebmailDbModel", Name="CuentaCorreo")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class CuentaCorreo : EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new CuentaCorreo object.
        /// </summary>
        /// <param name="cuentaId">Initial value of the CuentaId property.</param>
        /// <param name="usuario">Initial value of the usuario property.</param>
        public static CuentaCorreo CreateCuentaCorreo(global::System.Int32 cuentaId, global::System.String usuario)
        {
            // The factory sets only the key and the login name. Every other property keeps its
            // default, including recordarContrasena, which stays true.
            CuentaCorreo cuentaCorreo = new CuentaCorreo();
            // Passing null for usuario throws inside the usuario setter, so this factory cannot
            // produce an account without a login name.
            cuentaCorreo.CuentaId = cuentaId;
            cuentaCorreo.usuario = usuario;
            return cuentaCorreo;
        }

        #endregion

        #region Primitive Properties
    
        /// <summary>
        /// EntityKeyProperty=true makes this the key that the context uses to identify the row, so
        /// each account in CuentaCorreoSet needs a distinct value.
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
                // The key setter reports changes only when the value actually differs, because
                // changing the key of a tracked entity throws.
                if (_CuentaId != value)
                {
                    // The changing hook runs while _CuentaId still holds the old value. A partial
                    // implementation can compare the old and new values, or throw to stop the
                    // change before anything is stored.
                    OnCuentaIdChanging(value);
                    // This call has to come before the assignment so the state manager can capture
                    // the original value before it is overwritten.
                    ReportPropertyChanging("CuentaId");
                    _CuentaId = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("CuentaId");
                    OnCuentaIdChanged();
                }
            }
        }
        private global::System.Int32 _CuentaId;
        partial void OnCuentaIdChanging(global::System.Int32 value);
        partial void OnCuentaIdChanged();
    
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
                // Unlike CuentaId, this setter has no equality check. Assigning the same login
                // name again still raises both change notifications.
                OnusuarioChanging(value);
                ReportPropertyChanging("usuario");
                // The login name is non-nullable here, so assigning null throws. The same value is
                // later used as the SMTP user name.
                _usuario = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("usuario");
                OnusuarioChanged();
            }
        }
        private global::System.String _usuario;
        partial void OnusuarioChanging(global::System.String value);
        partial void OnusuarioChanged();
    
        /// <summary>
        /// verificarEmail passes this value, with usuario as the second argument, to Desofuscar and
        /// uses the result as the SMTP password. The stored text is therefore not the password as
        /// sent.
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
                OncontrasenaChanging(value);
                ReportPropertyChanging("contrasena");
                // The password may be null. When it is null, an account that requires SMTP
                // authentication passes null to Desofuscar.
                _contrasena = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("contrasena");
                OncontrasenaChanged();
            }
        }
        private global::System.String _contrasena;
        partial void OncontrasenaChanging(global::System.String value);
        partial void OncontrasenaChanged();
    
        /// <summary>
        /// Nullable display name. ToString prints the address from EmailAddr, not this value.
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
                OnnombreChanging(value);
                ReportPropertyChanging("nombre");
                _nombre = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("nombre");
                OnnombreChanged();
            }
        }
        private global::System.String _nombre;
        partial void OnnombreChanging(global::System.String value);
        partial void OnnombreChanged();
    
        /// <summary>
        /// A Boolean cannot be null, so SetValidValue in this setter only passes the value through.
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
                OnrecordarContrasenaChanging(value);
                ReportPropertyChanging("recordarContrasena");
                _recordarContrasena = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("recordarContrasena");
                OnrecordarContrasenaChanged();
            }
        }
        /// <summary>
        /// New accounts remember their password unless this is cleared explicitly.
        /// </summary>
        private global::System.Boolean _recordarContrasena = true;
        partial void OnrecordarContrasenaChanging(global::System.Boolean value);
        partial void OnrecordarContrasenaChanged();

        #endregion

        #region Navigation Properties
    
        /// <summary>
        /// XmlIgnore and SoapIgnore keep the related Usuario out of XML and SOAP serialization.
        /// DataMember still includes it in data-contract serialization, where IsReference=true on
        /// the class lets an object that is shared in the graph appear only once.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("PGPWebmailDbModel", "CuentaCorreoUsuario", "Usuario")]
        public Usuario objUsu
        {
            get
            {
                // Reads the owning Usuario through the relationship. This may run a query under
                // lazy loading.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Usuario>("PGPWebmailDbModel.CuentaCorreoUsuario", "Usuario").Value;
            }
            // Assigning a Usuario links the account to that owner, and assigning null removes the
            // link. This goes through the same EntityReference that objUsuReference returns.
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Usuario>("PGPWebmailDbModel.CuentaCorreoUsuario", "Usuario").Value = value;
            }
        }
        /// <summary>
        /// BrowsableAttribute(false) hides this from property grids. The EntityReference offers
        /// Load and IsLoaded, so a caller can fetch the owner explicitly when lazy loading is off.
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
                // InitializeRelatedReference is meant for wiring up an EntityReference object, as
                // happens during deserialization. To change the owner of an account, assign objUsu
                // instead.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Usuario>("PGPWebmailDbModel.CuentaCorreoUsuario", "Usuario", value);
                }
            }
        }
    
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("PGPWebmailDbModel", "EmailAddrCuentaCorreo", "EmailAddr")]
        public EmailAddr EmailAddr
        {
            get
            {
                // ToString and verificarEmail both dereference this value. An account whose
                // EmailAddr is not loaded and cannot be lazily loaded throws
                // NullReferenceException there.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<EmailAddr>("PGPWebmailDbModel.EmailAddrCuentaCorreo", "EmailAddr").Value;
            }
            // Assigning a different EmailAddr changes both what ToString prints and the address
            // that verificarEmail uses as sender and recipient.
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<EmailAddr>("PGPWebmailDbModel.EmailAddrCuentaCorreo", "EmailAddr").Value = value;
            }
        }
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
                // A null assignment is ignored. Setting EmailAddr to null is the only way to clear
                // the address link.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<EmailAddr>("PGPWebmailDbModel.EmailAddrCuentaCorreo", "EmailAddr", value);
                }
            }
        }
    
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("PGPWebmailDbModel", "SMTPServerCuentaCorreo", "SMTPServer")]
        public SMTPServer SMTPServer
        {
            get
            {
                // verificarEmail returns false when this is null. A null SMTPServer is treated as
                // a not-yet-configured account, not as an error.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<SMTPServer>("PGPWebmailDbModel.SMTPServerCuentaCorreo", "SMTPServer").Value;
            }
            // Replacing the server changes the host, port, SSL and authentication settings that
            // the next call to verificarEmail uses to build its SmtpClient.
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<SMTPServer>("PGPWebmailDbModel.SMTPServerCuentaCorreo", "SMTPServer").Value = value;
            }
        }
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<SMTPServer> SMTPServerReference
        {
            get
            {
                // Calling Load on this reference fetches the server explicitly, so verificarEmail
                // does not depend on lazy loading to see it.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<SMTPServer>("PGPWebmailDbModel.SMTPServerCuentaCorreo", "SMTPServer");
            }
            set
            {
                // As with the other Reference setters, a null value is ignored. Assigning
                // SMTPServer to null is the way to unlink the server.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<SMTPServer>("PGPWebmailDbModel.SMTPServerCuentaCorreo", "SMTPServer", value);
                }
            }
        }
    
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("PGPWebmailDbModel", "POPServerCuentaCorreo", "POPServer")]
        public POPServer POPServer
        {
            get
            {
                // verificarEmail requires this to be non-null even though it only sends mail over
                // SMTP and never contacts the POP server.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<POPServer>("PGPWebmailDbModel.POPServerCuentaCorreo", "POPServer").Value;
            }
            // Assigning null here makes verificarEmail return false even when SMTPServer and the
            // address are valid.
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<POPServer>("PGPWebmailDbModel.POPServerCuentaCorreo", "POPServer").Value = value;
            }
        }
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
                // The relationship name and the role name must match those used by POPServer and
                // the model. If they differ, this would initialize a different relationship end
                // from the one the getter reads.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<POPServer>("PGPWebmailDbModel.POPServerCuentaCorreo", "POPServer", value);
                }
            }
        }

        #endregion
    }
}
