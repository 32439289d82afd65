namespace PGPWebmail.Models
{
    #region Entidades

    /// <summary>
    /// No Metadoc
    /// </summary>
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    [global::System.Data.Entity.Core.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="PGPWebmailDbModel", Name="Usuario")]
    public class Usuario : global::System.Data.Entity.Core.Objects.DataClasses.EntityObject
    {
        #region Metodos de generador de fábricas
        /// <summary>
        /// Crear un nuevo objeto Usuario.
        /// </summary>
        /// <param name="usuarioId">Propiedad de escalar inicial de UsuarioId.</param>
        /// <param name="password">Propiedad de escalar inicial de password.</param>
        /// <param name="userName">Propiedad de escalar inicial de userName.</param>
        /// <param name="isLoggedIn">Propiedad de escalar inicial de isLoggedIn.</param>
        public static Usuario CreateUsuario(global::System.Int32 usuarioId, global::System.String password, global::System.String userName, global::System.Boolean isLoggedIn)
        {
            Usuario usuario = new Usuario();
            usuario.UsuarioId = usuarioId;
            usuario.password = password;
            usuario.userName = userName;
            usuario.isLoggedIn = isLoggedIn;
            return usuario;
        }
        #endregion
        #region Propiedades de primitivas
        /// <summary>
        /// No Metadoc
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int32 UsuarioId
        {
            get
            {
                return _UsuarioId;
            }
            set
            {
                if (_UsuarioId != value)
                {
                    this.ReportPropertyChanging("UsuarioId");
                    _UsuarioId = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value);
                    this.ReportPropertyChanged("UsuarioId");
                }
            }
        }
        private global::System.Int32 _UsuarioId;
    
        /// <summary>
        /// No Metadoc
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String password
        {
            get
            {
                return _password;
            }
            set
            {
                this.ReportPropertyChanging("password");
                _password = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                this.ReportPropertyChanged("password");
            }
        }
        private global::System.String _password;
    
        /// <summary>
        /// No Metadoc
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Boolean esAdministrador
        {
            get
            {
                return _esAdministrador;
            }
            set
            {
                this.ReportPropertyChanging("esAdministrador");
                _esAdministrador = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("esAdministrador");
            }
        }
        private global::System.Boolean _esAdministrador = false;
    
        /// <summary>
        /// No Metadoc
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String nombre
        {
            get
            {
                return _nombre;
            }
            set
            {
                this.ReportPropertyChanging("nombre");
                _nombre = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("nombre");
            }
        }
        private global::System.String _nombre;
    
        /// <summary>
        /// No Metadoc
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String apellidos
        {
            get
            {
                return _apellidos;
            }
            set
            {
                this.ReportPropertyChanging("apellidos");
                _apellidos = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("apellidos");
            }
        }
        private global::System.String _apellidos;
    
        /// <summary>
        /// No Metadoc
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String correoConfirmacion
        {
            get
            {
                return _correoConfirmacion;
            }
            set
            {
                this.ReportPropertyChanging("correoConfirmacion");
                _correoConfirmacion = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("correoConfirmacion");
            }
        }
        private global::System.String _correoConfirmacion;
    
        /// <summary>
        /// No Metadoc
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String userName
        {
            get
            {
                return _userName;
            }
            set
            {
                this.ReportPropertyChanging("userName");
                _userName = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                this.ReportPropertyChanged("userName");
            }
        }
        private global::System.String _userName;
    
        /// <summary>
        /// No Metadoc
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Boolean isLoggedIn
        {
            get
            {
                return _isLoggedIn;
            }
            set
            {
                this.ReportPropertyChanging("isLoggedIn");
                _isLoggedIn = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("isLoggedIn");
            }
        }
        private global::System.Boolean _isLoggedIn;
    
        #endregion
        #region Propiedades de Navegación
        /// <summary>
        /// No Metadoc
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("PGPWebmailDbModel", "CuentaCorreoUsuario", "CuentaCorreo")]
        public global::System.Data.Entity.Core.Objects.DataClasses.EntityCollection<CuentaCorreo> cuentas
        {
            get
            {
                return ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<CuentaCorreo>("PGPWebmailDbModel.CuentaCorreoUsuario", "CuentaCorreo");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<CuentaCorreo>("PGPWebmailDbModel.CuentaCorreoUsuario", "CuentaCorreo", value);
                }
            }
        }

        /// <summary>
        /// No Metadoc
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("PGPWebmailDbModel", "UsuarioBandeja", "Bandeja")]
        public global::System.Data.Entity.Core.Objects.DataClasses.EntityCollection<Bandeja> bandejas
        {
            get
            {
                return ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<Bandeja>("PGPWebmailDbModel.UsuarioBandeja", "Bandeja");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<Bandeja>("PGPWebmailDbModel.UsuarioBandeja", "Bandeja", value);
                }
            }
        }
        #endregion
    }

    #endregion

    
}
