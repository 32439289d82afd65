using System.Web;
using System.Data.Entity.Core.Objects;
using System.Data.Entity.Core.EntityClient;


namespace PGPWebmail.Models
{
    /// <summary>
    /// Object context for the mail database. Every navigation property on the entities below relies
    /// on this context to fetch related rows.
    /// </summary>
    public class PGPWebmailDbEntities : ObjectContext
    {
        #region Constructores
        /// <summary>
        /// Reads the connection string named PGPWebmailDbEntities from configuration. The second
        /// argument is the entity container name that the set names below are resolved against.
        /// </summary>
        public PGPWebmailDbEntities()
            : base("name=PGPWebmailDbEntities", "PGPWebmailDbEntities")
        {
            // All three constructors turn lazy loading on. Code such as CuentaCorreo.ToString and
            // verificarEmail reads EmailAddr, SMTPServer and POPServer without loading them first.
            // With lazy loading off, those properties stay null on entities that were just
            // queried.
            this.ContextOptions.LazyLoadingEnabled = true;
           
        }

        public PGPWebmailDbEntities(string connectionString)
            : base(connectionString, "PGPWebmailDbEntities")
        {
            this.ContextOptions.LazyLoadingEnabled = true;
            
        }

        public PGPWebmailDbEntities(EntityConnection connection)
            : base(connection, "PGPWebmailDbEntities")
        {
            this.ContextOptions.LazyLoadingEnabled = true;
            
        }

        #endregion

        #region ObjectSet Properties

        /// <summary>
        /// Each set is created on its first read and then reused for the lifetime of this context.
        /// Entities from one context are not shared with another context.
        /// </summary>
        public ObjectSet<Usuario> UsuarioSet
        {
            get
            {
                if ((_UsuarioSet == null))
                {
                    // The string must match the entity set name in the container, or
                    // CreateObjectSet throws when this property is first read.
                    _UsuarioSet = base.CreateObjectSet<Usuario>("UsuarioSet");
                }
                return _UsuarioSet;
            }
        }
        private ObjectSet<Usuario> _UsuarioSet;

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
        /// Add a new Usuario object to the UsuarioSet EntitySet.
        /// </summary>
        /// <param name="usuario">New Usuario object to add to the UsuarioSet EntitySet.</param>
        public void AddToUsuarioSet(Usuario usuario)
        {
            // Only marks the object as Added. Nothing reaches the database until SaveChanges is
            // called on this context.
            base.AddObject("UsuarioSet", usuario);
        }
    
        /// <summary>
        /// Add a new Email object to the EmailSet EntitySet.
        /// </summary>
        /// <param name="email">New Email object to add to the EmailSet EntitySet.</param>
        public void AddToEmailSet(Email email)
        {
            base.AddObject("EmailSet", email);
        }
    
        /// <summary>
        /// Add a new FicheroAdjunto object to the FicheroAdjuntoSet EntitySet.
        /// </summary>
        /// <param name="ficheroAdjunto">New FicheroAdjunto object to add to the FicheroAdjuntoSet EntitySet.</param>
        public void AddToFicheroAdjuntoSet(FicheroAdjunto ficheroAdjunto)
        {
            base.AddObject("FicheroAdjuntoSet", ficheroAdjunto);
        }
    
        /// <summary>
        /// Add a new EmailAddr object to the EmailAddrSet EntitySet.
        /// </summary>
        /// <param name="emailAddr">New EmailAddr object to add to the EmailAddrSet EntitySet.</param>
        public void AddToEmailAddrSet(EmailAddr emailAddr)
        {
            base.AddObject("EmailAddrSet", emailAddr);
        }
    
        /// <summary>
        /// Add a new CuentaCorreo object to the CuentaCorreoSet EntitySet.
        /// </summary>
        /// <param name="cuentaCorreo">New CuentaCorreo object to add to the CuentaCorreoSet EntitySet.</param>
        public void AddToCuentaCorreoSet(CuentaCorreo cuentaCorreo)
        {
            base.AddObject("CuentaCorreoSet", cuentaCorreo);
        }
    
        /// <summary>
        /// Add a new POPServer object to the POPServerSet EntitySet.
        /// </summary>
        /// <param name="pOPServer">New POPServer object to add to the POPServerSet EntitySet.</param>
        public void AddToPOPServerSet(POPServer pOPServer)
        {
            base.AddObject("POPServerSet", pOPServer);
        }
    
        /// <summary>
        /// Add a new SMTPServer object to the SMTPServerSet EntitySet.
        /// </summary>
        /// <param name="sMTPServer">New SMTPServer object to add to the SMTPServerSet EntitySet.</param>
        public void AddToSMTPServerSet(SMTPServer sMTPServer)
        {
            base.AddObject("SMTPServerSet", sMTPServer);
        }
    
        /// <summary>
        /// Add a new ClavePGP object to the ClavePGPSet EntitySet.
        /// </summary>
        /// <param name="clavePGP">New ClavePGP object to add to the ClavePGPSet EntitySet.</param>
        public void AddToClavePGPSet(ClavePGP clavePGP)
        {
            base.AddObject("ClavePGPSet", clavePGP);
        }
    
        /// <summary>
        /// Add a new Bandeja object to the BandejaSet EntitySet.
        /// </summary>
        /// <param name="bandeja">New Bandeja object to add to the BandejaSet EntitySet.</param>
        public void AddToBandejaSet(Bandeja bandeja)
        {
            base.AddObject("BandejaSet", bandeja);
        }

        #endregion
    }
}
