/*
 * Stores and looks up the webmail's data through one Entity Framework ObjectContext: users, mail
 * accounts, emails sorted into three trays (drafts, sent, received), addresses, PGP keys and
 * attachments. Nearly every method locks on that context, so calls from different threads on one
 * instance run one at a time. Add methods only stage objects in the context; they reach the
 * database when UpdateDataToDB runs or when Dispose saves pending changes, while the delete
 * methods save at once. AddUsuario builds the trays whose tipoBandeja strings the tray, count and
 * page queries later filter on. Most lookups report failure as null, false or -1 instead of
 * throwing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.Entity.Core.Objects;
using System.Linq.Expressions;
using System.Web;
using System.Web.Security;

namespace PGPWebmail.Models
{
    /// <summary>
    /// Meant to be used in a using block: Dispose is what commits staged changes that nobody saved
    /// explicitly.
    /// </summary>
    public class Repositorio : IDisposable
    {
        /// <summary>
        /// The one context for this instance, and also the lock object. Monitor locks are
        /// reentrant, so methods that lock it can call GetUsuarioByName, which locks it again,
        /// without deadlocking.
        /// </summary>
        private PGPWebmailDbEntities context;
        /// <summary>
        /// Logger used for lookup warnings and for the results of saves.
        /// </summary>
        private LogSystem log = LogSystem.GetInstancia();

        /// <summary>
        /// Each repository owns its own context for its whole life, until Dispose releases it.
        /// </summary>
        public Repositorio()
        {
            context = new PGPWebmailDbEntities();
        }

        public void AddUsuario(Usuario usuario)
        {
            // check for duplicated userName
            lock (context)
            {
                // A taken userName goes to the else branch and throws, so usernames stay unique
                // among saved users. Users staged in this context but not yet saved are not seen
                // by this database query.
                if (!context.UsuarioSet.Any(u => u.userName == usuario.userName))
                {
                    // The three trays are not added to the context on their own here. Each is tied
                    // to the new user only through its usu property. Their tipoBandeja values are
                    // the ones that GetTotal*, Get50* and GetBandeja* filter on.
                    Bandeja borradores = new Bandeja()
                    {
                        tipoBandeja = "borradores",
                        usu = usuario,
                    };

                    Bandeja enviados = new Bandeja()
                    {
                        tipoBandeja = "enviados",
                        usu = usuario,
                    };

                    Bandeja recibidos = new Bandeja()
                    {
                        tipoBandeja = "recibidos",
                        usu = usuario,
                    };

                    // This only stages the user; nothing is written until UpdateDataToDB or
                    // Dispose saves.
                    context.AddToUsuarioSet(usuario);
                }
                else
                {
                    throw (new ExcepcionPGPWebmail(ExcepcionPGPWebmail.ErrorCodes.UsuarioDuplicado));
                }
            }
        }

        public bool AddCuentaCorreo(string userName, CuentaCorreo cuenta)
        {
            lock (context)
            {
                try
                {
                    // GetUsuarioByName locks the same context again, which is allowed because the
                    // lock is reentrant.
                    Usuario u = this.GetUsuarioByName(userName);
                    if (u == null) return false;

                    // The link is set from both ends, objUsu here and u.cuentas below, and the
                    // account is staged for insert. Nothing is saved in this method.
                    cuenta.objUsu = u;

                    context.AddToCuentaCorreoSet(cuenta);

                    u.cuentas.Add(cuenta);

                    return true;
                }
                catch
                {
                    // Any exception while linking or staging is reported only as false.
                    return false;
                }
            }
        }

        public void AddEmail(Email email)
        {
            Email toSave;
            lock (context)
            {
                // avoid duplicating emails in database!!!
                toSave = null;
                try
                {
                    // SingleOrDefault throws when more than one row has this id. The catch treats
                    // that, like any other lookup failure, as no match, so the email is then
                    // staged as new.
                    toSave = context.EmailSet.Where(e => e.EmailId == email.EmailId).SingleOrDefault();
                }
                catch
                {
                    toSave = null;
                }
                if (toSave != null)
                {
                    // When the id already exists, the passed object is not added. Instead all
                    // pending changes in the context are saved.
                    UpdateDataToDB();
                }
                else
                {
                    context.AddToEmailSet(email);
                }
            }
        }
        public CuentaCorreo GetCuentaCorreoById(int cuentaId)
        {
            lock (context)
            {
                try
                {
                    // SingleOrDefault throws InvalidOperationException when more than one account
                    // has this id. The catch then runs the same filter and returns the first row,
                    // or null when there is none.
                    return context.CuentaCorreoSet.SingleOrDefault(c => c.CuentaId == cuentaId);
                }
                catch (InvalidOperationException)
                {
                    IQueryable<CuentaCorreo> query = context.CuentaCorreoSet.Where(c => c.CuentaId == cuentaId);
                    foreach (CuentaCorreo result in query)
                    {
                        return result;
                    }
                    return null;
                }
            }
        }

        internal CuentaCorreo GetCuentaCorreoByDireccion(string sDir)
        {
            lock (context)
            {
                try
                {
                    // Same duplicate fallback as GetCuentaCorreoById, but the match is on the
                    // direccion of the account's linked EmailAddr.
                    return context.CuentaCorreoSet.SingleOrDefault(c => c.EmailAddr.direccion == sDir);
                }
                catch (InvalidOperationException)
                {
                    IQueryable<CuentaCorreo> query = context.CuentaCorreoSet.Where(c => c.EmailAddr.direccion == sDir);
                    foreach (CuentaCorreo result in query)
                    {
                        return result;
                    }
                    return null;
                }
            }
        }

        public Email GetEmailById(Int64 emailId)
        {
            lock (context)
            {
                // The loop returns the first row of a deferred query, or falls through to null
                // when there is none.
                IQueryable<Email> query = context.EmailSet.Where(e => e.EmailId == emailId);
                try
                {
                    foreach (Email email in query)
                    {
                        return email;
                    }
                }
                catch (InvalidOperationException)
                {
                    // On InvalidOperationException the context's connection is opened and the
                    // query is built and run once more. A second failure propagates to the caller.
                    context.Connection.Open();
                    query = context.EmailSet.Where(e => e.EmailId == emailId);
                    foreach (Email email in query)
                    {
                        return email;
                    }
                }
                // no results found
                return null;
            }
        }

        internal EmailAddr getEmailAddrByDireccion(string dir)
        {
            lock (context)
            {
                // Blank, malformed or too long input returns null before any query runs.
                if (string.IsNullOrWhiteSpace(dir)) return null;
                if (!dir.IsValidEmailAddress()) return null;
                if (dir.Length > 127) return null; // respect database direccion varchar128

                try
                {
                    IQueryable<EmailAddr> emailaddrFound = context.EmailAddrSet.Where(a => a.direccion == dir);
                    // Returns the first stored address that matches exactly. Query errors become
                    // null as well.
                    foreach (EmailAddr ema in emailaddrFound) return ema;
                }
                catch
                {
                    return null;
                }
                return null;
            }
        }
        public Int64 GetTotalBorradores(string sUserName)
        {
            lock (context)
            {
                // If the user is not found, usu is null and the query below relies on the catch,
                // which returns -1.
                Usuario usu = this.GetUsuarioByName(sUserName);
                try
                {
                    // The ordering has no effect on Count(). Callers must tell the -1 failure
                    // value apart from a real count of 0.
                    var mails = context.EmailSet
                        .Where(e => e.bandeja.usu.UsuarioId == usu.UsuarioId && e.bandeja.tipoBandeja == "borradores")
                        .OrderByDescending(e => e.asunto);
                    return mails.Count();
                }
                catch
                {
                    return -1;
                }
            }
        }

        public IEnumerable<Email> Get50Borradores(int page, string sUserName)
        {
            lock (context)
            {
                IQueryable<Email> mails;
                // A null name returns null at once, the same as an empty page.
                if (sUserName == null)
                {
                    return null;
                }
                mails = null;
                Usuario usu = this.GetUsuarioByName(sUserName);
                try
                {
                    // Pages are zero-based with 50 emails each, newest fecha first. For example,
                    // page 2 skips 100 and takes rows 101 to 150. The query is deferred: Count()
                    // below runs it once here, and the caller runs it again when enumerating,
                    // outside this lock.
                    mails =
                        context.EmailSet.Where(e => e.bandeja.usu.UsuarioId == usu.UsuarioId && e.bandeja.tipoBandeja == "borradores").OrderByDescending(e => e.fecha).Skip(page * 50).Take(50);
                }
                catch
                {
                    mails = null;
                }
                if (mails != null)
                {
                    // An empty page is returned as null, not as an empty sequence.
                    if (mails.Count() == 0)
                        mails = null;
                }
                return mails;
            }
        }

        public Int64 GetTotalEnviados(string sUserName)
        {
            lock (context)
            {
                Usuario usu = this.GetUsuarioByName(sUserName);
                try
                {
                    // Same count as GetTotalBorradores, on the tray AddUsuario names "enviados".
                    // Failure gives -1.
                    var mails = context.EmailSet
                        .Where(e => e.bandeja.usu.UsuarioId == usu.UsuarioId && e.bandeja.tipoBandeja == "enviados")
                        .OrderByDescending(e => e.asunto);
                    return mails.Count();
                }
                catch
                {
                    return -1;
                }
            }
        }
        public IEnumerable<Email> Get50Enviados(int page, string sUserName)
        {
            lock (context)
            {
                IQueryable<Email> mails;
                if (sUserName == null)
                {
                    return null;
                }
                mails = null;
                Usuario usu = this.GetUsuarioByName(sUserName);
                try
                {
                    // Same zero-based, 50-per-page, newest-first paging as Get50Borradores, on the
                    // sent tray. The returned query is deferred.
                    mails =
                        context.EmailSet.Where(e => e.bandeja.usu.UsuarioId == usu.UsuarioId && e.bandeja.tipoBandeja == "enviados").OrderByDescending(e => e.fecha).Skip(page * 50).Take(50);
                }
                catch
                {
                    mails = null;
                }
                if (mails != null)
                {
                    // An empty page, or a page past the end, becomes null.
                    if (mails.Count() == 0)
                        mails = null;
                }
                return mails;
            }
        }
        public Int64 GetTotalRecibidos(string sUserName)
        {
            lock (context)
            {
                Usuario usu = this.GetUsuarioByName(sUserName);
                try
                {
                    // Same count as GetTotalBorradores, on the "recibidos" tray. Failure gives -1.
                    var mails = context.EmailSet
                        .Where(e => e.bandeja.usu.UsuarioId == usu.UsuarioId && e.bandeja.tipoBandeja == "recibidos")
                        .OrderByDescending(e => e.asunto);
                    return mails.Count();
                }
                catch
                {
                    return -1;
                }
            }
        }
        public IEnumerable<Email> Get50Recibidos(int page, string sUserName)
        {
            lock (context)
            {
                IQueryable<Email> mails;
                if (sUserName == null)
                {
                    return null;
                }
                mails = null;
                Usuario usu = this.GetUsuarioByName(sUserName);
                try
                {
                    // Same paging as Get50Borradores, on the received tray. For example, page 0
                    // holds the 50 newest emails by fecha.
                    mails =
                        context.EmailSet.Where(e => e.bandeja.usu.UsuarioId == usu.UsuarioId && e.bandeja.tipoBandeja == "recibidos").OrderByDescending(e => e.fecha).Skip(page * 50).Take(50);
                }
                catch
                {
                    mails = null;
                }
                if (mails != null)
                {
                    // As in the other page methods, no rows means null.
                    if (mails.Count() == 0)
                        mails = null;
                }
                return mails;
            }
        }
        internal Usuario GetUsuarioByName(string userName)
        {
            IQueryable<Usuario> results;
            int results_found;
            lock (context)
            {
                // Returns the first user with an exact userName match. Duplicates are not reported
                // here.
                results =
                    from u in context.UsuarioSet
                    where u.userName == userName
                    select u;
                if (results != null)
                {
                    foreach (Usuario res in results)
                    {
                        return res;
                    }
                }
                // Only reached when there is no match. All users are loaded and counted just to
                // choose how serious the log entry is.
                results =
                    from u in context.UsuarioSet
                    select u;
                results_found = 0;
                foreach (Usuario res in results)
                {
                    ++results_found;
                }
                // An empty user table is logged as a serious error, while a missing single user is
                // only a warning. Either way the result is null.
                if (results_found == 0)
                    log.logSeriousError(0, "[repo] context.UsuarioSet is empty. We expected to find '" + userName + "'");
                else
                {
                    log.logWarning(1, "[repo] user '" + userName + "' was not found on context");
                }

                return null;
            }
        }

        internal Usuario GetUsuarioByUserPasswd(string user, string passwd)
        {
            Usuario results;
            lock (context)
            {
                results = null;
                try
                {
                    // The password is matched against the stored column value as given. When more
                    // than one row matches, SingleOrDefault throws and the catch returns the first
                    // one.
                    results = context.UsuarioSet.SingleOrDefault(u => u.userName == user && u.password == passwd);
                }
                catch (InvalidOperationException)
                {
                    var getuser =
                            from u in context.UsuarioSet
                            where u.userName == user && u.password == passwd
                            select u;
                    foreach (Usuario usu in getuser)
                    {
                        return usu;
                    }
                }
                catch (System.Data.Entity.Core.EntityException)
                {
                    // A provider-level EntityException becomes the application's BDTiempoExcedido
                    // exception. Other exceptions propagate unchanged.
                    throw (new ExcepcionPGPWebmail(ExcepcionPGPWebmail.ErrorCodes.BDTiempoExcedido));
                }
                return results;
            }
        }

        internal IEnumerable<CuentaCorreo> GetCuentasCorreo(string sUserName)
        {
            lock (context)
            {
                IQueryable<CuentaCorreo> cuentas;
                // A blank name gives null. A user that is not found makes the query fail inside
                // the try, which also returns null.
                if (string.IsNullOrWhiteSpace(sUserName)) return null;
                cuentas = null;
                Usuario usu;
                try
                {
                    usu = GetUsuarioByName(sUserName);
                    // Only accounts that have an EmailAddr are included. The query is deferred, so
                    // Count() runs it here and the caller runs it again when enumerating.
                    IQueryable<CuentaCorreo> res =
                        context.CuentaCorreoSet.Where(c => c.objUsu.UsuarioId == usu.UsuarioId && c.EmailAddr != null);
                    if (res != null && res.Count() > 0) cuentas = res; else cuentas = null;
                }
                catch
                {
                    return null;
                }
                return cuentas;
            }
        }

        public Bandeja GetBandejaBorradores(String Name)
        {
            lock (context)
            {
                try
                {
                    // Single throws when the user has no tray whose lowercased tipoBandeja
                    // contains "borrador", or more than one. Both cases return null. AddUsuario's
                    // "borradores" matches this.
                    return
                        context.BandejaSet.Where(b => b.usu.userName == Name
                            && b.tipoBandeja.ToLower().Contains("borrador")).Single();
                }
                catch
                {
                    return null;
                }
            }
        }
        internal Bandeja GetBandejaEnviados(String Name)
        {
            lock (context)
            {
                try
                {
                    // Same rule as GetBandejaBorradores. The substring "enviado" matches the
                    // "enviados" tray that AddUsuario creates.
                    return
                        context.BandejaSet.Where(b => b.usu.userName == Name
                            && b.tipoBandeja.ToLower().Contains("enviado")).Single();
                }
                catch
                {
                    return null;
                }
            }
        }
        internal Bandeja GetBandejaRecibidos(String Name)
        {
            lock (context)
            {
                try
                {
                    // Same rule, with "recibido" matching the "recibidos" tray.
                    return
                        context.BandejaSet.Where(b => b.usu.userName == Name
                            && b.tipoBandeja.ToLower().Contains("recibido")).Single();
                }
                catch
                {
                    return null;
                }
            }
        }

        internal List<EmailAddr> ParseEmailAddresses(string sDirecciones)
        {
            lock (context)
            {
                string[] addrs;
                EmailAddr curentry;
                List<EmailAddr> parsedemails = new List<EmailAddr>();

                if (!string.IsNullOrWhiteSpace(sDirecciones))
                {
                    // Commas and semicolons both separate addresses, so a mixed list such as "a,
                    // b; c" yields three candidates.
                    addrs = sDirecciones.Split(new[] { ',', ';' });

                    for (int k = 0; k < addrs.Count(); ++k)
                    {
                        addrs[k] = addrs[k].Trim();

                        if (string.IsNullOrWhiteSpace(addrs[k])) continue;

                        // maybe name <address> format
                        int first = addrs[k].IndexOf('<');
                        int second = addrs[k].IndexOf('>');
                        // When a '<' comes before a '>', only the text between them is kept, so
                        // text of the form Name <addr> becomes addr. Without brackets the trimmed
                        // text is used as it is.
                        if (first != -1 && second != -1 && first < second)
                        {
                            addrs[k] = addrs[k].Substring(first + 1, second - first - 1);
                        }

                        // Entries that fail IsValidEmailAddress are skipped without any error, so
                        // the result can be shorter than the input list.
                        if (addrs[k].IsValidEmailAddress())
                        {
                            curentry = null;
                            try
                            {
                                string sDir = addrs[k];
                                // Single throws when the address is not stored, or is stored more
                                // than once. The empty catch leaves curentry null in both cases.
                                curentry =
                                   context.EmailAddrSet.Where(a => a.direccion == sDir).Single();
                            }
                            catch
                            {
                            }
                            // A new address already added and not yet saved is taken again, not added twice.
                            if (curentry == null)
                                curentry = context.ObjectStateManager.GetObjectStateEntries(System.Data.Entity.EntityState.Added).Select(e => e.Entity).OfType<EmailAddr>().FirstOrDefault(a => a.direccion == addrs[k]);
                            // Existing addresses, whether saved or only staged, are reused as the
                            // same object. So a list naming one new address twice gets one
                            // EmailAddr, added to the context once.
                            if (curentry != null)
                            {
                                parsedemails.Add(curentry);
                                // no need to update context because we have taken the obj from context
                            }
                            else
                            {
                                // A new address is staged in the context and returned, but not
                                // saved here.
                                curentry = new EmailAddr() { direccion = addrs[k] };
                                parsedemails.Add(curentry);
                                context.AddToEmailAddrSet(curentry);
                            }
                        }
                    }
                }
                return parsedemails;
            }
        }

        internal ClavePGP getClavePgpByDireccion(string dir)
        {
            lock (context)
            {
                // Same guards as getEmailAddrByDireccion. Blank, malformed or too long input
                // returns null.
                if (string.IsNullOrWhiteSpace(dir)) return null;
                if (!dir.IsValidEmailAddress()) return null;
                if (dir.Length > 127) return null; // respect database direccion varchar128
                try
                {
                    // Returns the first key stored for this exact address, or null when there is
                    // none or the query fails.
                    IQueryable<ClavePGP> found = context.ClavePGPSet.Where(a => a.direccion == dir);
                    foreach (ClavePGP clave in found) return clave;
                }
                catch
                {
                    return null;
                }
                return null;
            }
        }

        internal IEnumerable<Usuario> GetUsuariosAutenticados()
        {
            try
            {
                lock (context)
                {
                    IQueryable<Usuario> usuarios;
                    usuarios = null;
                    try
                    {
                        // Selects users whose isLoggedIn flag is set. The query is deferred, and
                        // the caller enumerates it after the lock is released.
                        usuarios = context.UsuarioSet.Where(u => u.isLoggedIn == true);
                    }
                    catch
                    {
                        usuarios = null;
                    }
                    if (usuarios != null)
                    {
                        // No logged-in users gives null rather than an empty sequence.
                        if (usuarios.Count() == 0)
                        {
                            usuarios = null;
                        }

                    }
                    return usuarios;
                }
            }
            catch
            {
                return null;
            }
        }

        internal FicheroAdjunto GetAdjuntoByGuid(string AdjId)
        {
            lock (context)
            {
                Guid id;

                try
                {
                    // A string that is not a valid Guid throws here, and the catch turns that into
                    // null.
                    id = new Guid(AdjId);

                    IQueryable<FicheroAdjunto> query =
                        context.FicheroAdjuntoSet.Where(a => a.guid == id);

                    // Returns the first attachment with this guid, or null when there is none.
                    foreach (FicheroAdjunto res in query)
                    {
                        return res;
                    }
                }
                catch
                {
                    return null;
                }
                return null;
            }
        }

        public bool DeleteCuentaCorreo(CuentaCorreo cuenta)
        {
            int cuentaId;
            lock (context)
            {
                // A null account throws here, before the try. Only what follows is guarded.
                cuentaId = cuenta.CuentaId;
                try
                {
                    // Maybe not cascade delete attached objects
                    context.DeleteObject(cuenta.POPServer);
                    context.DeleteObject(cuenta.SMTPServer);
                    context.DeleteObject(cuenta);
                    context.SaveChanges();
                }
                catch
                {
                }
                // Exceptions from the deletes or the save are swallowed. Success is judged by
                // whether the id can still be found afterwards.
                return GetCuentaCorreoById(cuentaId) == null;
            }
        }
        public bool DeleteEmail(Email mail)
        {
            long myid;
            lock (context)
            {
                // A null email returns false without touching the context.
                if (mail == null) return false;
                myid = mail.EmailId;
                try
                {
                    // Attachments are marked for deletion before the email itself, and then
                    // everything is saved in one SaveChanges call.
                    if (mail.adjuntos != null && mail.adjuntos.Count > 0)
                    {
                        foreach (FicheroAdjunto adj in mail.adjuntos)
                        {
                            context.DeleteObject(adj);
                        }
                    }
                    context.DeleteObject(mail);
                    context.SaveChanges();
                }
                catch
                {
                }
                // As in DeleteCuentaCorreo, the result comes from looking the id up again after
                // the save, not from the save call.
                return GetEmailById(myid) == null;
            }
        }
        internal bool DeleteAdjunto(FicheroAdjunto adj)
        {
            string adjGuid;
            lock (context)
            {
                // The guid is kept as a string so that GetAdjuntoByGuid can look it up again after
                // the save.
                adjGuid = adj.guid.ToString();
                try
                {
                    context.DeleteObject(adj);
                    context.SaveChanges();
                }
                catch
                {
                }
                // True only when the attachment can no longer be found. Failures in the delete or
                // the save are swallowed.
                return GetAdjuntoByGuid(adjGuid) == null;
            }
        }
        public bool UpdateDataToDB()
        {
            try
            {
                // Saves every pending change in the shared context, not only the caller's. This
                // method does not lock the context, unlike the lookups. AddEmail also calls it for
                // an email that already exists.
                context.SaveChanges(SaveOptions.AcceptAllChangesAfterSave);
                log.logNormal(3, "[repo] context changes updated OK");
                return true;
            }
            catch (Exception e)
            {
                log.logSeriousError(0, "[repo] updatechanges: exception:\r\n" + e.ToString());
                // Failures are logged and reported as false, never rethrown.
                return false;
            }
        }

        public void Dispose()
        {
            try
            {
                // Pending changes are written one last time before the context is released.
                // Because of this, staged adds are committed when a using block ends.
                context.SaveChanges(SaveOptions.DetectChangesBeforeSave);
                log.logNormal(3, "[repo] context changes saved OK");
            }
            catch (Exception e)
            {
                // A failed save is logged but not rethrown, so the context below is still
                // disposed.
                log.logSeriousError(0, "[repo] savechanges: exception:\r\n" + e.ToString());
            }
            context.Dispose();
        }
    }
}
