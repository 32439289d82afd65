using System;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace PGPWebmail.Models {
    #region Entities
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="PGPWebmailDbModel", Name="Usuario")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class Usuario : EntityObject {
        /// <summary>
        /// Create a new Usuario object.
        /// </summary>
        /// <param name="usuarioId">Initial value of the UsuarioId property.</param>
        /// <param name="password">Initial value of the password property.</param>
        /// <param name="userName">Initial value of the userName property.</param>
        /// <param name="isLoggedIn">Initial value of the isLoggedIn property.</param>
        public static Usuario CreateUsuario(int usuarioId, string password, string userName, bool isLoggedIn) {
            Usuario usuario = new Usuario();
            usuario.UsuarioId = usuarioId;
            usuario.password = password;
            usuario.userName = userName;
            usuario.isLoggedIn = isLoggedIn;
            return usuario;
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public int UsuarioId {
            get {
                return _UsuarioId;
            }
            set {
                if (_UsuarioId != value) {
                    this.ReportPropertyChanging("UsuarioId");
                    _UsuarioId = StructuralObject.SetValidValue(value);
                    this.ReportPropertyChanged("UsuarioId");
                }
            }
        }
        private int _UsuarioId;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public string password {
            get {
                return _password;
            }
            set {
                this.ReportPropertyChanging("password");
                _password = StructuralObject.SetValidValue(value, false);
                this.ReportPropertyChanged("password");
            }
        }
        private string _password;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public bool esAdministrador {
            get {
                return _esAdministrador;
            }
            set {
                this.ReportPropertyChanging("esAdministrador");
                _esAdministrador = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("esAdministrador");
            }
        }
        private bool _esAdministrador = false;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string nombre {
            get {
                return _nombre;
            }
            set {
                this.ReportPropertyChanging("nombre");
                _nombre = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("nombre");
            }
        }
        private string _nombre;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string apellidos {
            get {
                return _apellidos;
            }
            set {
                this.ReportPropertyChanging("apellidos");
                _apellidos = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("apellidos");
            }
        }
        private string _apellidos;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string correoConfirmacion {
            get {
                return _correoConfirmacion;
            }
            set {
                this.ReportPropertyChanging("correoConfirmacion");
                _correoConfirmacion = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("correoConfirmacion");
            }
        }
        private string _correoConfirmacion;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public string userName {
            get {
                return _userName;
            }
            set {
                this.ReportPropertyChanging("userName");
                _userName = StructuralObject.SetValidValue(value, false);
                this.ReportPropertyChanged("userName");
            }
        }
        private string _userName;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public bool isLoggedIn {
            get {
                return _isLoggedIn;
            }
            set {
                this.ReportPropertyChanging("isLoggedIn");
                _isLoggedIn = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("isLoggedIn");
            }
        }
        private bool _isLoggedIn;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmRelationshipNavigationPropertyAttribute("PGPWebmailDbModel", "CuentaCorreoUsuario", "CuentaCorreo")]
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        public EntityCollection<CuentaCorreo> cuentas {
            get {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<CuentaCorreo>("PGPWebmailDbModel.CuentaCorreoUsuario", "CuentaCorreo");
            }
            set {
                if ((value != null)) {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<CuentaCorreo>("PGPWebmailDbModel.CuentaCorreoUsuario", "CuentaCorreo", value);
                }
            }
        }
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmRelationshipNavigationPropertyAttribute("PGPWebmailDbModel", "UsuarioBandeja", "Bandeja")]
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        public EntityCollection<Bandeja> bandejas {
            get {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<Bandeja>("PGPWebmailDbModel.UsuarioBandeja", "Bandeja");
            }
            set {
                if ((value != null)) {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<Bandeja>("PGPWebmailDbModel.UsuarioBandeja", "Bandeja", value);
                }
            }
        }
    }
    
    #endregion
    
}
