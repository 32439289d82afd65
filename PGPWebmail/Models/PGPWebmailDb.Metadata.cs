using System.Data.Entity.Core.Metadata.Edm;
using System.Data.Entity.Core.Objects.DataClasses;
using PGPWebmail.Models;

// Object-space metadata of PGPWebmailDbModel: the entity classes carry EdmEntityType attributes, and the
// associations their navigation properties name are declared here (CSDL/SSDL/MSL are embedded resources).
[assembly: EdmSchema()]
[assembly: EdmRelationship("PGPWebmailDbModel", "CuentaCorreoUsuario", "CuentaCorreo", RelationshipMultiplicity.Many, typeof(CuentaCorreo), "Usuario", RelationshipMultiplicity.One, typeof(Usuario))]
[assembly: EdmRelationship("PGPWebmailDbModel", "UsuarioBandeja", "Usuario", RelationshipMultiplicity.One, typeof(Usuario), "Bandeja", RelationshipMultiplicity.Many, typeof(Bandeja), true)]
[assembly: EdmRelationship("PGPWebmailDbModel", "BandejaEmail", "Bandeja", RelationshipMultiplicity.One, typeof(Bandeja), "Email", RelationshipMultiplicity.Many, typeof(Email), true)]
[assembly: EdmRelationship("PGPWebmailDbModel", "FicheroAdjuntoEmail", "FicheroAdjunto", RelationshipMultiplicity.Many, typeof(FicheroAdjunto), "Email", RelationshipMultiplicity.ZeroOrOne, typeof(Email))]
[assembly: EdmRelationship("PGPWebmailDbModel", "Para", "Email", RelationshipMultiplicity.Many, typeof(Email), "EmailAddr", RelationshipMultiplicity.Many, typeof(EmailAddr))]
[assembly: EdmRelationship("PGPWebmailDbModel", "Copia", "Email", RelationshipMultiplicity.Many, typeof(Email), "EmailAddr", RelationshipMultiplicity.Many, typeof(EmailAddr))]
[assembly: EdmRelationship("PGPWebmailDbModel", "CopiaOculta", "Email", RelationshipMultiplicity.Many, typeof(Email), "EmailAddr", RelationshipMultiplicity.Many, typeof(EmailAddr))]
[assembly: EdmRelationship("PGPWebmailDbModel", "EmailEmailAddr", "Email", RelationshipMultiplicity.Many, typeof(Email), "EmailAddr", RelationshipMultiplicity.ZeroOrOne, typeof(EmailAddr), true)]
[assembly: EdmRelationship("PGPWebmailDbModel", "EmailAddrCuentaCorreo", "EmailAddr", RelationshipMultiplicity.ZeroOrOne, typeof(EmailAddr), "CuentaCorreo", RelationshipMultiplicity.ZeroOrOne, typeof(CuentaCorreo))]
[assembly: EdmRelationship("PGPWebmailDbModel", "SMTPServerCuentaCorreo", "SMTPServer", RelationshipMultiplicity.ZeroOrOne, typeof(SMTPServer), "CuentaCorreo", RelationshipMultiplicity.ZeroOrOne, typeof(CuentaCorreo))]
[assembly: EdmRelationship("PGPWebmailDbModel", "POPServerCuentaCorreo", "POPServer", RelationshipMultiplicity.ZeroOrOne, typeof(POPServer), "CuentaCorreo", RelationshipMultiplicity.ZeroOrOne, typeof(CuentaCorreo))]
[assembly: EdmRelationship("PGPWebmailDbModel", "EmailAddrClavePGP", "EmailAddr", RelationshipMultiplicity.ZeroOrOne, typeof(EmailAddr), "ClavePGP", RelationshipMultiplicity.ZeroOrOne, typeof(ClavePGP))]
