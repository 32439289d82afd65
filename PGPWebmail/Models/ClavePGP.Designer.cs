using System;
using System.ComponentModel;
using System.Data.Entity.Core.EntityClient;
using System.Data.Entity.Core.Objects;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Runtime.Serialization;
using System.Xml.Serialization;
namespace PGPWebmail.Models
{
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
    

}
