/*
 * Defines an Entity Framework entity object for the Bandeja entity type of PGPWebmailDbModel. It
 * holds an integer key, a non-null string tipoBandeja that starts as "Borradores", and an integer
 * UsuarioUsuarioId. Each scalar setter calls a partial hook, reports the change to the change
 * tracker, stores the value, reports again and then calls a second hook. The navigation properties
 * keep no fields of their own. Every access goes through the RelationshipManager to reach the
 * single related Usuario (association UsuarioBandeja) or the Email collection (association
 * BandejaEmail).
 */
namespace PGPWebmail.Models
{
    using System.Data.Entity.Core.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;
    
    [EdmEntityTypeAttribute(NamespaceName="PGPWebmailDbModel", Name="Bandeja")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class Bandeja : EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new Bandeja object.
        /// </summary>
        /// <param name="bandejaId">Initial value of the BandejaId property.</param>
        /// <param name="usuarioUsuarioId">Initial value of the UsuarioUsuarioId property.</param>
        public static Bandeja CreateBandeja(global::System.Int32 bandejaId, global::System.Int32 usuarioUsuarioId)
        {
            // Only the two non-nullable integers are set here, so tipoBandeja keeps its
            // "Borradores" initializer until a caller assigns another value.
            Bandeja bandeja = new Bandeja();
            bandeja.BandejaId = bandejaId;
            bandeja.UsuarioUsuarioId = usuarioUsuarioId;
            return bandeja;
        }

        #endregion

        #region Primitive Properties
    
        /// <summary>
        /// This is the entity key. Assigning the value it already holds does nothing, so there is
        /// no hook call and no change report.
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
                // This equality guard exists only on the key; the other two setters report a
                // change on every assignment, even when the value is the same.
                if (_BandejaId != value)
                {
                    OnBandejaIdChanging(value);
                    ReportPropertyChanging("BandejaId");
                    _BandejaId = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("BandejaId");
                    OnBandejaIdChanged();
                }
            }
        }
        private global::System.Int32 _BandejaId;
        partial void OnBandejaIdChanging(global::System.Int32 value);
        partial void OnBandejaIdChanged();
    
        /// <summary>
        /// Unlike BandejaId, this setter has no equality check, so writing the same string again
        /// still marks the property as changed.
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
                OntipoBandejaChanging(value);
                ReportPropertyChanging("tipoBandeja");
                // With isNullable false, SetValidValue throws when value is null, so tipoBandeja
                // can never be stored as null.
                _tipoBandeja = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("tipoBandeja");
                OntipoBandejaChanged();
            }
        }
        /// <summary>
        /// This default applies to every new instance, including one built by CreateBandeja, before
        /// any setter runs.
        /// </summary>
        private global::System.String _tipoBandeja = "Borradores";
        partial void OntipoBandejaChanging(global::System.String value);
        partial void OntipoBandejaChanged();
    
        /// <summary>
        /// This setter always reports a change, like tipoBandeja, with no guard against writing the
        /// same number again.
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
                OnUsuarioUsuarioIdChanging(value);
                ReportPropertyChanging("UsuarioUsuarioId");
                _UsuarioUsuarioId = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("UsuarioUsuarioId");
                OnUsuarioUsuarioIdChanged();
            }
        }
        private global::System.Int32 _UsuarioUsuarioId;
        partial void OnUsuarioUsuarioIdChanging(global::System.Int32 value);
        partial void OnUsuarioUsuarioIdChanged();

        #endregion

        #region Navigation Properties
    
        /// <summary>
        /// It reads and writes the Value of the UsuarioBandeja reference on each call. XmlIgnore
        /// and SoapIgnore keep it out of XML and SOAP serialization, while DataMember keeps it in
        /// data contract serialization.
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
        /// It exposes the EntityReference itself, so callers can reach Load or the related key
        /// instead of only the Usuario object.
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
                // A null assignment is ignored, so the existing reference is never cleared through
                // this setter; non-null values go to InitializeRelatedReference.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Usuario>("PGPWebmailDbModel.UsuarioBandeja", "Usuario", value);
                }
            }
        }
    
        /// <summary>
        /// It returns the Email collection of the BandejaEmail association, fetched from the
        /// RelationshipManager on every get.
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
                // As with usuReference, a null assignment leaves the current collection untouched.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<Email>("PGPWebmailDbModel.BandejaEmail", "Email", value);
                }
            }
        }

        #endregion
    }
}
