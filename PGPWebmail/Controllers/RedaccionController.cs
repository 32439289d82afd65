/*
 * Handles composing mail: paging through sent mail and drafts, uploading attachments, and acting
 * on the compose form's buttons. The POST Redactar picks the pressed button from the form's "btn"
 * keys and hands off to one private handler. Each handler first calls
 * cargarRedaccionViewdataConFormulario, which copies the form onto the user's draft, rebuilds the
 * To, Cc and Bcc lists, reconciles attachments and saves the draft through the Repositorio it is
 * given. Signing and encryption go through a CriptografiaPGPClient from ProxyCifrado, and MIME
 * temporary files are used when the draft has attachments; the PGP output replaces the body and
 * the plain text is kept in pgptext. Sending goes through the sender account's SMTPServer and then
 * polls the sent list before redirecting.
 */
using System;
using System.Data.Entity.Core.Objects;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using PGPWebmail.Cifrado;
using PGPWebmail.Models;
using PGPWebmail.ViewData;
using System.Collections.Generic;
using System.IO;
using PGPWebmail.Controllers.Utilidades;
using System.Threading;

namespace PGPWebmail.Controllers
{
  /// <summary>
  /// Access checks compare an email's bandeja.usu.userName with User.Identity.Name; the Name route
  /// value is used only for AutomaticUserIsIn and for the upload subfolder in AjaxUpload.
  /// </summary>
  public class RedaccionController : ControladorBase
  {
    /// <summary>
    /// Shared logger that records the result text whenever a PGP call does not report success.
    /// </summary>
    private LogSystem log = LogSystem.GetInstancia();

    /// <summary>
    /// Vista Principal de Redacción con la lista paginada de enviados.
    /// </summary>
    [Authorize()]
    public ActionResult Index(string Name, int? page)
    {
        AutomaticUserIsIn(Name);
        using (Repositorio repo = new Repositorio())
        {
            // Passes only the page number (0 when none is given) and the total count to the view;
            // this action loads no mail rows itself.
            ViewData["PaginationPage"] = page ?? 0;
            // The count is looked up by the authenticated identity, not by the Name parameter.
            ViewData["TotalRecords"] = repo.GetTotalEnviados(User.Identity.Name);

            return View();
        }
    }

    /// <summary>
    /// Subir fichero adjunto para redacción back-end
    /// </summary>
    [Authorize()]
    [HttpPost()]
    public FileUploadJsonResult AjaxUpload(string Name, HttpPostedFileBase file)
    {
            // Every failure, including a rejected folder, becomes a JSON reply whose message
            // starts with "Fallo al subir" rather than an HTTP error status.
            try
            {
                // Both stay empty when the file has no content, so a zero-length upload still
                // reports success but returns an empty guid and writes nothing.
                string guidNombre = "";
                string nombreCompleto = "";

                if (file != null && file.ContentLength > 0)
                {
                    // The stored name is a new GUID plus the client's extension, e.g.
                    // "informe.pdf" becomes "<guid>.pdf"; cargarRedaccionViewdataConFormulario
                    // later parses that GUID back out of the file name.
                    guidNombre = Guid.NewGuid() + Path.GetExtension(file.FileName);

                    // MapPath resolves "../Attachments/Uploads/" against the current request path,
                    // and GetFullPath normalises it.
                    string carpetaUploads = Path.GetFullPath(this.HttpContext.Server.MapPath("../Attachments/Uploads/"));
                    // Forcing exactly one trailing separator makes the prefix test below match a
                    // whole folder: "...\Uploads\" does not prefix "...\UploadsX\file".
                    carpetaUploads = carpetaUploads.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
                    // Name becomes a subfolder; GetFullPath resolves any ".." in it, so a Name
                    // such as "../x" gives a path outside carpetaUploads.
                    nombreCompleto = Path.GetFullPath(Path.Combine(carpetaUploads, Name + "/" + guidNombre));
                    // Only paths that still lie under the uploads folder are accepted; the
                    // exception ends in the catch and its failure reply.
                    if (!nombreCompleto.StartsWith(carpetaUploads, StringComparison.OrdinalIgnoreCase))
                        throw new ArgumentException("Nombre de usuario no válido");
                    // make sure the directory exists
                    if (!Directory.Exists(Path.GetDirectoryName(nombreCompleto)))
                        Directory.CreateDirectory(Path.GetDirectoryName(nombreCompleto));

                    file.SaveAs(nombreCompleto);
                }

                // The guid field carries the full server path, the form that
                // cargarRedaccionViewdataConFormulario expects as the value of a chkAttach field.
                // A null file makes file.FileName throw here, so that case also ends in the catch.
                return new FileUploadJsonResult { Data = new { message = string.Format("{0} subido con éxito", Path.GetFileName(file.FileName)), nombre = Path.GetFileName(file.FileName), guid = nombreCompleto } };
            }
            catch (Exception e)
            {
                // Only the failure reply includes statusCode, and every other field in it is
                // empty.
                return new FileUploadJsonResult { Data = new { message = string.Format("Fallo al subir: {0}", e.Message), statusCode = string.Empty, nombre = string.Empty, guid = string.Empty } };
            }
      }

    [Authorize()]
    [CacheControl(HttpCacheability.NoCache)]
    [HttpGet()]
    public PartialViewResult ListaEnviados(string Name, int? page)
    {
        Repositorio repo = new Repositorio();
        ListaCorreosViewData viewData = new ListaCorreosViewData();

        // A missing page number is queried as page 0.
        viewData.Correos = repo.Get50Enviados(page ?? 0, User.Identity.Name);
        // The view data keeps the raw nullable value, so it is null when no page was given even
        // though page 0 was queried.
        viewData.PaginationPage = page;
        return PartialView("ListaEnviados", viewData);
    }

    /// <summary>
    /// Vista de Lista de Borradores
    /// </summary>
    [Authorize()]
    public ActionResult VerListaBorradores(string Name)
    {
        AutomaticUserIsIn(Name);
        using (Repositorio repo = new Repositorio())
        {
            // Only the draft count is set here; no rows are loaded by this action.
            ViewData["TotalRecords"] = repo.GetTotalBorradores(User.Identity.Name);

            return View();
        }
    }

    /// <summary>
    /// Vista PartialView de Lista de Borradores
    /// </summary>
    [Authorize()]
    [CacheControl(HttpCacheability.NoCache)]
    [HttpGet()]
    public PartialViewResult ListaBorradores(string Name, int? page)
    {
            Repositorio repo = new Repositorio();
            ListaCorreosViewData viewData = new ListaCorreosViewData();

            // Unlike ListaEnviados, no PaginationPage is set on the view data.
            viewData.Correos = repo.Get50Borradores(page ?? 0, User.Identity.Name);
            return PartialView("ListaBorradores", viewData);
    }

    /// <summary>
    /// Vista Principal de Redacción para crear un email o modificar un borrador
    /// </summary>
    [Authorize()]
    [HttpGet()]
    [ValidateInput(false)]
    public ActionResult Redactar(string Name, long? lMailId)
    {
        AutomaticUserIsIn(Name);
        Repositorio repo = new Repositorio();
        RedaccionViewData viewData = new RedaccionViewData();
        Email mail = null;
        // Without an id the compose form starts from a new Email.
        if (lMailId.HasValue)
            mail = repo.GetEmailById(lMailId.Value);
        // A missing mail, or one owned by another user, is swapped for an empty Email, so a
        // foreign id shows a blank form rather than an error.
        if (mail == null || mail.bandeja.usu.userName != User.Identity.Name)
            mail = new Email();
        viewData.email = mail;
        // The date is reset to now each time the form opens.
        viewData.email.fecha = DateTime.Now;

        IEnumerable<CuentaCorreo> cuentas = repo.GetCuentasCorreo(User.Identity.Name);
        // A null account list sends the user to set up a mail account first.
        if (cuentas == null)
            return RedirectToAction("Index", "CuentaCorreo");

        // Value and text of each option are both EmailAddr.direccion; a draft's existing sender is
        // preselected.
        if (mail.remite != null && !string.IsNullOrWhiteSpace(mail.remite.direccion))
            viewData.cuentas = new SelectList(cuentas.ToList(), "EmailAddr.direccion", "EmailAddr.direccion", mail.remite.direccion);
        else
            viewData.cuentas = new SelectList(cuentas.ToList(), "EmailAddr.direccion", "EmailAddr.direccion");

        List<EmailAddr> direcciones = null;

        // If the To text is blank but the list has entries, the text is built from the list;
        // otherwise the text is parsed and replaces the list. E.g. para [a@x, b@y] with empty
        // strPara gives "a@x, b@y"; strPara "a@x;b@y" becomes two EmailAddr entries and the text
        // "a@x, b@y" (assuming ParseEmailAddresses splits on ";").
        if (string.IsNullOrWhiteSpace(viewData.email.strPara) && viewData.email.para.Count > 0)
        {
            viewData.email.strPara = "";
            foreach (EmailAddr direccion in viewData.email.para)
                viewData.email.strPara = viewData.email.strPara + direccion.direccion + ", ";
        }
        else
        {
            // This branch also runs when both the text and the list are empty, so
            // ParseEmailAddresses receives a blank or null string.
            direcciones = repo.ParseEmailAddresses(viewData.email.strPara);
            viewData.email.para.Clear();
            viewData.email.strPara = "";
            foreach (EmailAddr direccion in direcciones)
            {
                viewData.email.para.Add(direccion);
                viewData.email.strPara = viewData.email.strPara + direccion.direccion + ", ";
            }
        }
        // Removes the trailing ", " left by the loop.
        viewData.email.strPara = viewData.email.strPara.TrimEnd(',', ' ');

        // Same reconciliation for Cc.
        if (string.IsNullOrWhiteSpace(viewData.email.strCopia) && viewData.email.copia.Count > 0)
        {
            viewData.email.strCopia = "";
            foreach (EmailAddr direccion in viewData.email.copia)
                viewData.email.strCopia = viewData.email.strCopia + direccion.direccion + ", ";
        }
        else
        {
            direcciones = repo.ParseEmailAddresses(viewData.email.strCopia);
            viewData.email.copia.Clear();
            viewData.email.strCopia = "";
            foreach (EmailAddr direccion in direcciones)
            {
                viewData.email.copia.Add(direccion);
                viewData.email.strCopia = viewData.email.strCopia + direccion.direccion + ", ";
            }
        }
        viewData.email.strCopia = viewData.email.strCopia.TrimEnd(',', ' ');

        // Same reconciliation for Bcc.
        if (string.IsNullOrWhiteSpace(viewData.email.strCopiaOculta) && viewData.email.copiaOculta.Count > 0)
        {
            viewData.email.strCopiaOculta = "";
            foreach (EmailAddr direccion in viewData.email.copiaOculta)
                viewData.email.strCopiaOculta = viewData.email.strCopiaOculta + direccion.direccion + ", ";
        }
        else
        {
            direcciones = repo.ParseEmailAddresses(viewData.email.strCopiaOculta);
            viewData.email.copiaOculta.Clear();
            viewData.email.strCopiaOculta = "";
            foreach (EmailAddr direccion in direcciones)
            {
                viewData.email.copiaOculta.Add(direccion);
                viewData.email.strCopiaOculta = viewData.email.strCopiaOculta + direccion.direccion + ", ";
            }
        }
        viewData.email.strCopiaOculta = viewData.email.strCopiaOculta.TrimEnd(',', ' ');

        // Marks the mail as belonging to the drafts folder for the view; nothing is saved in this
        // action.
        viewData.email.bandeja = repo.GetBandejaBorradores(User.Identity.Name);
        return View(viewData);
    }

    /// <summary>
    /// Procesa el botón pulsado en el formulario de redacción
    /// </summary>
    [Authorize()]
    [HttpPost()]
    [ValidateInput(false)]
    public ActionResult Redactar(FormCollection collection)
    {
       string boton = null;
       try
       {
           // Finds the one form key starting with "btn"; if two such keys are posted
           // SingleOrDefault throws and boton falls back to null.
           boton = collection.Cast<string>().Where(i => i.StartsWith("btn")).SingleOrDefault();
       }
       catch
       {
           boton = null;
       }

       string accion = "";
       // With a button key its caption decides the action; otherwise the value of the second form
       // field (index 1) is used.
       if (!string.IsNullOrWhiteSpace(boton))
           accion = collection[boton].ToLower();
       else
           accion = collection[1].ToLower();

       // The acting user always comes from the authenticated identity, never from the posted form.
       string Name = User.Identity.Name;

       ActionResult resultado;
       // Order matters: "cifrar y firmar" contains both "cifra" and "firma", so it must be tested
       // before them. E.g. "Firmar" matches "firma" and goes to Firmar, "Guardar" goes to Guardar,
       // and any caption matching none of the tests sends the mail.
       if (accion.Contains("descarta"))
           resultado = Descartar(Name, collection);
       else if (accion.Contains("cifrar y firmar"))
           resultado = FirmaYCifra(Name, collection);
       else if (accion.Contains("guarda"))
           resultado = Guardar(Name, collection);
       else if (accion.Contains("firma"))
           resultado = Firmar(Name, collection);
       else if (accion.Contains("cifra"))
           resultado = Cifrar(Name, collection);
       else
           resultado = Enviar(Name, collection);
       return resultado;
    }

    /// <summary>
    /// Descarta el borrador
    /// </summary>
    private ActionResult Descartar(string Name, FormCollection collection)
    {
       using (Repositorio repo = new Repositorio())
       {
           // long.Parse throws on a missing or non-numeric id, and nothing here catches it.
           Email borrador = repo.GetEmailById(long.Parse(collection["email.EmailId"]));
           // Only a draft owned by the user is deleted; otherwise nothing happens and the redirect
           // still takes place.
           if (borrador != null && borrador.bandeja.usu.userName == Name)
               repo.DeleteEmail(borrador);

           return RedirectToAction("Index","Lectura", new { Name = Name });
       }
    }

    /// <summary>
    /// Guarda el borrador con los datos del formulario
    /// </summary>
    private ActionResult Guardar(string Name, FormCollection collection)
    {
        Repositorio repo = new Repositorio();
        string sRemite;
        // Loading the form is also what saves the draft, so this handler only chooses between
        // showing the form again and redirecting.
        RedaccionViewData viewData = cargarRedaccionViewdataConFormulario(Name, collection, repo, out sRemite);
        // cuentas is null when the account list is null or when the form fields could not be read.
        if (viewData.cuentas == null)
            return RedirectToAction("Index", "CuentaCorreo");
        else
            return View("Redactar", viewData);
    }

    /// <summary>
    /// Envía el email y espera a que aparezca en la bandeja de enviados
    /// </summary>
    private ActionResult Enviar(string Name, FormCollection collection)
    {
        using (Repositorio repo = new Repositorio())
        {
            string sRemite;
            // The draft is saved before sending, so its content survives a failed send.
            RedaccionViewData viewData = cargarRedaccionViewdataConFormulario(Name, collection, repo, out sRemite);
            if (viewData.cuentas == null)
            {
                return RedirectToAction("Index", "CuentaCorreo");
            }

            IEnumerable<CuentaCorreo> cuentas;
            try
            {
                // A missing sender address or account throws here and ends in the catch with
                // "Error enviando el correo".
                CuentaCorreo cuenta = repo.GetCuentaCorreoByDireccion(viewData.email.remite.direccion);
                SMTPServer servidor = cuenta.SMTPServer;
                if (servidor.enviar(viewData.email))
                {
                    // After a successful send the mail is moved to the sent folder and saved.
                    viewData.email.bandeja = repo.GetBandejaEnviados(Name);
                    repo.UpdateDataToDB();

                    // Polls until the mail shows up in the first page of sent mail, up to 10
                    // rounds of about 2 seconds each (one sleep before the save, one after), so up
                    // to roughly 20 seconds. It redirects whether or not the mail was found.
                    int intentos = 0;
                    IEnumerable<Email> enviados = repo.Get50Enviados(0, Name);
                    IEnumerable<Email> encontrados = null;
                    if (enviados != null)
                        encontrados = enviados.Where(e => e.EmailId == viewData.email.EmailId && e.bandeja.tipoBandeja == "enviados");

                    while ((encontrados == null || encontrados.Count() == 0) && intentos < 10)
                    {
                        intentos++;
                        Thread.Sleep(1000);
                        // Puts the mail back in the sent folder if its folder changed between
                        // rounds.
                        if (viewData.email.bandeja.tipoBandeja != "enviados")
                            viewData.email.bandeja = repo.GetBandejaEnviados(Name);
                        repo.UpdateDataToDB();
                        Thread.Sleep(1000);
                        enviados = repo.Get50Enviados(0, Name);
                        if (enviados != null)
                            encontrados = enviados.Where(e => e.EmailId == viewData.email.EmailId && e.bandeja.tipoBandeja == "enviados");
                    }
                    return RedirectToAction("Index", new { Name = Name });
                }

                // enviar returned false: the form is shown again with an error and the sender
                // preselected.
                ModelState.AddModelError("", "Error en el envío");
                cuentas = repo.GetCuentasCorreo(Name);
                if (cuentas == null)
                    return RedirectToAction("Index", "CuentaCorreo");
                viewData.cuentas = new SelectList(cuentas.ToList(), "EmailAddr.direccion", "EmailAddr.direccion", sRemite);
                return View(viewData);
            }
            catch
            {
                ModelState.AddModelError("", "Error enviando el correo");
                cuentas = repo.GetCuentasCorreo(Name);
                if (cuentas == null)
                    return RedirectToAction("Index", "CuentaCorreo");
                viewData.cuentas = new SelectList(cuentas.ToList(), "EmailAddr.direccion", "EmailAddr.direccion", sRemite);
                return View(viewData);
            }
        }
    }

    /// <summary>
    /// Carga los datos del formulario en el borrador, actualiza sus adjuntos y lo guarda
    /// </summary>
    private RedaccionViewData cargarRedaccionViewdataConFormulario(string Name, FormCollection collection, Repositorio repositorio, out string sRemite)
    {
        // Decides between AddEmail for a new draft and a plain save of an existing one.
        bool esNuevo = false;
        RedaccionViewData viewData = new RedaccionViewData();
        sRemite = "";

        try
        {
            // A missing or non-numeric id throws to the catch, which returns with cuentas unset;
            // callers treat that as having no accounts and redirect.
            viewData.email = repositorio.GetEmailById(long.Parse(collection["email.EmailId"]));
            // As in the GET action, an id that is missing or belongs to another user starts a new
            // draft instead.
            if (viewData.email == null || viewData.email.bandeja.usu.userName != Name)
            {
                viewData.email = new Email();
                esNuevo = true;
            }
            viewData.email.asunto = collection["email.asunto"];
            viewData.email.cuerpo = collection["email.cuerpo"];
            viewData.email.strCopia = collection["email.strCopia"];
            viewData.email.strCopiaOculta = collection["email.strCopiaOculta"];
            viewData.email.strPara = collection["email.strPara"];
            // The sender is the selected value of the "cuentas" drop-down, an address; it is null
            // when the field is absent.
            sRemite = collection["cuentas"];
        }
        catch
        {
            ModelState.AddModelError("", "Error en los campos rellenados");
            return viewData;
        }

        try
        {
            viewData.email.fecha = DateTime.Now;
            viewData.email.bandeja = repositorio.GetBandejaBorradores(Name);
            // When no sender was posted, any existing remite is left unchanged.
            if (sRemite != null)
                viewData.email.remite = repositorio.getEmailAddrByDireccion(sRemite);

            try
            {
                List<EmailAddr> direcciones = null;

                // Here the posted text always wins: each list is cleared and rebuilt from its
                // parsed text, then the text is rewritten in "a, b" form.
                direcciones = repositorio.ParseEmailAddresses(viewData.email.strPara);
                viewData.email.para.Clear();
                viewData.email.strPara = "";
                foreach (EmailAddr direccion in direcciones)
                {
                    viewData.email.para.Add(direccion);
                    viewData.email.strPara = viewData.email.strPara + direccion.direccion + ", ";
                }
                viewData.email.strPara = viewData.email.strPara.TrimEnd(',', ' ');

                direcciones = repositorio.ParseEmailAddresses(viewData.email.strCopia);
                viewData.email.copia.Clear();
                viewData.email.strCopia = "";
                foreach (EmailAddr direccion in direcciones)
                {
                    viewData.email.copia.Add(direccion);
                    viewData.email.strCopia = viewData.email.strCopia + direccion.direccion + ", ";
                }
                viewData.email.strCopia = viewData.email.strCopia.TrimEnd(',', ' ');

                direcciones = repositorio.ParseEmailAddresses(viewData.email.strCopiaOculta);
                viewData.email.copiaOculta.Clear();
                viewData.email.strCopiaOculta = "";
                foreach (EmailAddr direccion in direcciones)
                {
                    viewData.email.copiaOculta.Add(direccion);
                    viewData.email.strCopiaOculta = viewData.email.strCopiaOculta + direccion.direccion + ", ";
                }
                viewData.email.strCopiaOculta = viewData.email.strCopiaOculta.TrimEnd(',', ' ');

                // Moves the mail to the drafts folder again, so a draft being saved stays in the
                // drafts folder.
                viewData.email.bandeja = repositorio.GetBandejaBorradores(Name);

                List<FicheroAdjunto> adjuntosMarcados = new List<FicheroAdjunto>();
                // Each ticked attachment posts a key "chkAttach" plus its display name, whose
                // value is the stored full path.
                IEnumerable<string> clavesAdjuntos = collection.Cast<string>().Where(i => i.StartsWith("chkAttach"));
                // The "~/" path resolves from the application root, and the trailing "/" keeps the
                // prefix test on folder boundaries.
                string carpetaUsuario = Path.GetFullPath(this.HttpContext.Server.MapPath("~/Attachments/Uploads/" + Name + "/"));
                foreach (string clave in clavesAdjuntos)
                {
                    string ruta = collection[clave];
                    // A value that resolves outside this user's upload folder is skipped, so it
                    // counts as unticked and its attachment is removed below.
                    if (!Path.GetFullPath(ruta).StartsWith(carpetaUsuario, StringComparison.OrdinalIgnoreCase))
                        continue;
                    string nombreGuid = Path.GetFileNameWithoutExtension(ruta);
                    // A file name that is not a GUID throws here, which skips the remaining
                    // attachments and the removal step and adds "Error en las direcciones o los
                    // adjuntos".
                    Guid adjId = new Guid(nombreGuid);
                    FicheroAdjunto adjunto = null;

                    if (viewData.email.adjuntos != null && viewData.email.adjuntos.Count() > 0)
                    {
                        try
                        {
                            // If several attachments share this GUID, SingleOrDefault throws and a
                            // new attachment record is added.
                            adjunto = viewData.email.adjuntos.Where(x => x.guid == adjId).SingleOrDefault();
                        }
                        catch
                        {
                            adjunto = null;
                        }
                    }

                    if (adjunto == null)
                    {
                        // Substring(9) drops the 9-character "chkAttach" prefix, e.g.
                        // "chkAttachfoto.png" gives "foto.png".
                        adjunto = new FicheroAdjunto { email = viewData.email, ruta = ruta, guid = adjId, nombre = clave.Substring(9) };
                        viewData.email.adjuntos.Add(adjunto);
                    }
                    adjuntosMarcados.Add(adjunto);
                }

                IEnumerable<FicheroAdjunto> descartados = null;
                try
                {
                    // Removes every attachment that was not ticked. It deletes one attachment and
                    // then leaves the foreach, because removing from the collection while the
                    // deferred Except query is running would break it. Except is then evaluated
                    // again, until nothing is left. Except uses FicheroAdjunto's default equality.
                    do
                    {
                        descartados = viewData.email.adjuntos.Except(adjuntosMarcados);
                        foreach (FicheroAdjunto adjunto in descartados)
                        {
                            try
                            {
                                // A file that cannot be deleted is ignored, and the record is
                                // still removed.
                                System.IO.File.Delete(adjunto.ruta);
                            }
                            catch { }
                            repositorio.DeleteAdjunto(adjunto);
                            viewData.email.adjuntos.Remove(adjunto);
                            break;
                        }
                    } while (descartados != null && descartados.Count() > 0);
                }
                catch { }
            }
            catch { ModelState.AddModelError("", "Error en las direcciones o los adjuntos"); }

            // An existing draft is already tracked, so it only needs the save call.
            if (esNuevo)
                repositorio.AddEmail(viewData.email);
            repositorio.UpdateDataToDB();
        }
        catch
        {
            // A save failure only adds an error; the account list is still loaded so the form can
            // be shown again.
            ModelState.AddModelError("", "Error guardando en base de datos.");
        }

        // cuentas is set last, and it stays null only when the repository returns no account list.
        IEnumerable<CuentaCorreo> cuentas = repositorio.GetCuentasCorreo(Name);
        if (cuentas != null)
            viewData.cuentas = new SelectList(cuentas.ToList(), "EmailAddr.direccion", "EmailAddr.direccion", sRemite);
        return viewData;
    }

    /// <summary>
    /// Cifra el email para los destinatarios con clave pública
    /// </summary>
    private ActionResult Cifrar(string Name, FormCollection collection)
    {
        Repositorio repo = new Repositorio();
        string sRemite;
        RedaccionViewData viewData = cargarRedaccionViewdataConFormulario(Name, collection, repo, out sRemite);
        if (viewData.cuentas == null)
        {
            return RedirectToAction("Index", "CuentaCorreo");
        }

        try
        {
            // Uses the shared ProxyCifrado instance, whereas Firmar constructs its own.
            CriptografiaPGPClient pgp = ProxyCifrado.GetInstance().PGP;
            string conClave = "";
            string sinClave = "";

            // With a blank body no recipient is checked, conClave stays empty and the draft is
            // shown again without encryption or an error.
            if (!string.IsNullOrWhiteSpace(viewData.email.cuerpo))
            {
                // Each To, Cc and Bcc address is looked up in the local keyring and, if absent,
                // fetched from the key servers and checked again. E.g. a@x with a key and b@y
                // without give conClave "a@x" and sinClave "b@y".
                foreach (EmailAddr direccion in viewData.email.para)
                {
                    if (!pgp.estaPublicaEnLlaveroLocal(direccion.direccion))
                        pgp.bajarPublicaDeServidores(direccion.direccion);
                    if (pgp.estaPublicaEnLlaveroLocal(direccion.direccion))
                        conClave = conClave + direccion.direccion + ",";
                    else
                        sinClave = sinClave + direccion.direccion + ",";
                }
                foreach (EmailAddr direccion in viewData.email.copia)
                {
                    if (!pgp.estaPublicaEnLlaveroLocal(direccion.direccion))
                        pgp.bajarPublicaDeServidores(direccion.direccion);
                    if (pgp.estaPublicaEnLlaveroLocal(direccion.direccion))
                        conClave = conClave + direccion.direccion + ",";
                    else
                        sinClave = sinClave + direccion.direccion + ",";
                }
                foreach (EmailAddr direccion in viewData.email.copiaOculta)
                {
                    if (!pgp.estaPublicaEnLlaveroLocal(direccion.direccion))
                        pgp.bajarPublicaDeServidores(direccion.direccion);
                    if (pgp.estaPublicaEnLlaveroLocal(direccion.direccion))
                        conClave = conClave + direccion.direccion + ",";
                    else
                        sinClave = sinClave + direccion.direccion + ",";
                }
                // Strips the trailing comma left by the loops.
                conClave = conClave.Trim(new char[] { ',', ' ', ';' });
                sinClave = sinClave.Trim(new char[] { ',', ' ', ';' });
            }
            // Saves the draft as loaded from the form before its body is replaced.
            repo.UpdateDataToDB();

            // Encrypts only for recipients that have a public key; the rest are passed to the view
            // in DireccionesSinClave.
            if (!string.IsNullOrWhiteSpace(conClave))
            {
                string resultado = "";
                // Keeps the plain text before the body is overwritten.
                viewData.email.pgptext = viewData.email.cuerpo;
                if (viewData.email.adjuntos != null && viewData.email.adjuntos.Count > 0)
                {
                    // With attachments the whole message is written as a MIME file and that file
                    // is encrypted; on success the encrypted file's text becomes the body.
                    string ficheroMime = viewData.email.GenerarFicheroMIME();
                    string ficheroCifrado = pgp.cifrarFichero(out resultado, ficheroMime, conClave);
                    // A result string is taken as success when, ignoring leading whitespace, it
                    // starts with "0".
                    if (resultado.TrimStart().StartsWith("0"))
                    {
                        using (StreamReader lector = System.IO.File.OpenText(ficheroCifrado))
                        {
                            viewData.email.cuerpo = lector.ReadToEnd();
                        }
                    }
                    else
                    {
                        log.logWarning(1, "[red]  cifrar error: " + resultado);
                    }
                    try
                    {
                        // Temporary files are removed whatever the outcome, and delete errors are
                        // ignored.
                        System.IO.File.Delete(ficheroMime);
                        System.IO.File.Delete(ficheroCifrado);
                    }
                    catch { }
                }
                else
                {
                    string textoCifrado = pgp.cifrar(out resultado, viewData.email.cuerpo, conClave);
                    if (resultado.TrimStart().StartsWith("0"))
                        viewData.email.cuerpo = textoCifrado;
                    else
                        log.logWarning(1, "[red]  cifrar error: " + resultado);
                }
                viewData.DireccionesSinClave = sinClave;
                // On success the attachments are cleared from the mail, since with attachments
                // they are part of the MIME file that was encrypted into the body.
                if (!resultado.TrimStart().StartsWith("0"))
                    ModelState.AddModelError("", "Error al cifrar el email.");
                else if (viewData.email.adjuntos != null && viewData.email.adjuntos.Count > 0)
                    viewData.email.adjuntos.Clear();
            }
            repo.UpdateDataToDB();
            return View("Redactar", viewData);
        }
        catch
        {
            // Any exception, such as a draft without a sender, ends here and the form is shown
            // again with the sender preselected.
            ModelState.AddModelError("", "Error al cifrar");
            IEnumerable<CuentaCorreo> cuentas = repo.GetCuentasCorreo(Name);
            if (cuentas == null)
                return RedirectToAction("Index", "CuentaCorreo");
            viewData.cuentas = new SelectList(cuentas.ToList(), "EmailAddr.direccion", "EmailAddr.direccion", sRemite);
            return View(viewData);
        }
    }

    /// <summary>
    /// Firma el email con la clave privada del remitente
    /// </summary>
    private ActionResult Firmar(string Name, FormCollection collection)
    {
        Repositorio repo = new Repositorio();
        string sRemite;
        RedaccionViewData viewData = cargarRedaccionViewdataConFormulario(Name, collection, repo, out sRemite);
        if (viewData.cuentas == null)
        {
            return RedirectToAction("Index", "CuentaCorreo");
        }

        try
        {
            // A draft without a sender throws here and ends in the catch.
            ClavePGP clave = repo.getClavePgpByDireccion(viewData.email.remite.direccion);
            viewData.email.remite.clavePGP = clave;
            repo.UpdateDataToDB();

            bool firmado = false;
            bool sinPassphrase = false;
            bool tienePrivada = false;
            string resultado = "";
            // Builds a new ProxyCifrado instead of using GetInstance.
            CriptografiaPGPClient pgp = new ProxyCifrado().PGP;

            if (!string.IsNullOrWhiteSpace(viewData.email.cuerpo))
            {
                // Signing needs the sender's private key in the local keyring and a non-blank
                // stored passphrase, which is passed through MetodosDeExtension.Desofuscar with
                // the key's address.
                if (pgp.estaPrivadaEnLlaveroLocal(viewData.email.remite.direccion))
                {
                    tienePrivada = true;
                    if (!string.IsNullOrWhiteSpace(viewData.email.remite.clavePGP.passphrase))
                    {
                        string firma = "";
                        if (viewData.email.adjuntos != null && viewData.email.adjuntos.Count > 0)
                        {
                            string ficheroMime = viewData.email.GenerarFicheroMIME();
                            string ficheroFirmado = pgp.firmarFichero(out resultado, ficheroMime, viewData.email.remite.clavePGP.direccion, MetodosDeExtension.Desofuscar(viewData.email.remite.clavePGP.passphrase, viewData.email.remite.clavePGP.direccion));
                            // Here success is tested with StartsWith("0") and no TrimStart, unlike
                            // the encryption paths.
                            if (resultado.StartsWith("0"))
                            {
                                using (StreamReader lector = System.IO.File.OpenText(ficheroFirmado))
                                {
                                    firma = lector.ReadToEnd();
                                }
                            }
                            try
                            {
                                System.IO.File.Delete(ficheroMime);
                                System.IO.File.Delete(ficheroFirmado);
                            }
                            catch { }
                        }
                        else
                        {
                            firma = pgp.firmar(out resultado, viewData.email.cuerpo, viewData.email.remite.clavePGP.direccion, MetodosDeExtension.Desofuscar(viewData.email.remite.clavePGP.passphrase, viewData.email.remite.clavePGP.direccion));
                        }

                        if (resultado.StartsWith("0"))
                        {
                            // The plain text goes to pgptext and the signed text replaces the
                            // body.
                            viewData.email.pgptext = viewData.email.cuerpo;
                            viewData.email.cuerpo = firma;
                            firmado = true;
                        }
                        else
                        {
                            log.logWarning(1, "[red]  firmar error: " + resultado);
                        }
                    }
                    else
                    {
                        sinPassphrase = true;
                    }
                }
            }

            // The message depends on the reason: no passphrase, no private key (also shown when
            // the body is blank), or a key that failed to sign.
            if (!firmado)
            {
                if (sinPassphrase)
                    ModelState.AddModelError("", "Error al firmar el email. Por favor: Configure primero las claves PGP de su cuenta '" + sRemite + "'");
                else if (!tienePrivada)
                    ModelState.AddModelError("", "Error al firmar el email. Por favor: Cree primero claves PGP en 'Cuentas de correo'.");
                else
                    ModelState.AddModelError("", "Error al firmar el email: La clave de '" + sRemite + "' no puede firmarlo.");
            }
            else
            {
                // After signing with attachments they are already inside the signed MIME text, so
                // they are cleared.
                if (viewData.email.adjuntos != null && viewData.email.adjuntos.Count > 0)
                    viewData.email.adjuntos.Clear();
            }
            repo.UpdateDataToDB();
            return View("Redactar", viewData);
        }
        catch
        {
            ModelState.AddModelError("", "Error general al firmar el email");
            IEnumerable<CuentaCorreo> cuentas = repo.GetCuentasCorreo(Name);
            if (cuentas == null)
                return RedirectToAction("Index", "CuentaCorreo");
            viewData.cuentas = new SelectList(cuentas.ToList(), "EmailAddr.direccion", "EmailAddr.direccion", sRemite);
            return View(viewData);
        }
    }

    /// <summary>
    /// Firma y cifra el email, o sólo una de las dos cosas si la otra no es posible
    /// </summary>
    private ActionResult FirmaYCifra(string Name, FormCollection collection)
    {
        Repositorio repo = new Repositorio();
        string sRemite;
        RedaccionViewData viewData = cargarRedaccionViewdataConFormulario(Name, collection, repo, out sRemite);
        if (viewData.cuentas == null)
        {
            return RedirectToAction("Index", "CuentaCorreo");
        }

        try
        {
            // The key record is attached to the sender and saved only by the final UpdateDataToDB.
            ClavePGP clave = repo.getClavePgpByDireccion(viewData.email.remite.direccion);
            viewData.email.remite.clavePGP = clave;

            bool firmado = false;
            bool cifrado = false;
            bool sinPassphrase = false;
            bool tienePrivada = false;
            string resultado = "";
            // Recipient keys are sorted into conClave and sinClave as in Cifrar, and signing needs
            // a private key and a passphrase as in Firmar.
            CriptografiaPGPClient pgp = ProxyCifrado.GetInstance().PGP;
            bool puedeCifrar = false;
            bool puedeFirmar = false;
            string conClave = "";
            string sinClave = "";

            if (!string.IsNullOrWhiteSpace(viewData.email.cuerpo))
            {
                foreach (EmailAddr direccion in viewData.email.para)
                {
                    if (!pgp.estaPublicaEnLlaveroLocal(direccion.direccion))
                        pgp.bajarPublicaDeServidores(direccion.direccion);
                    if (pgp.estaPublicaEnLlaveroLocal(direccion.direccion))
                        conClave = conClave + direccion.direccion + ",";
                    else
                        sinClave = sinClave + direccion.direccion + ",";
                }
                foreach (EmailAddr direccion in viewData.email.copia)
                {
                    if (!pgp.estaPublicaEnLlaveroLocal(direccion.direccion))
                        pgp.bajarPublicaDeServidores(direccion.direccion);
                    if (pgp.estaPublicaEnLlaveroLocal(direccion.direccion))
                        conClave = conClave + direccion.direccion + ",";
                    else
                        sinClave = sinClave + direccion.direccion + ",";
                }
                foreach (EmailAddr direccion in viewData.email.copiaOculta)
                {
                    if (!pgp.estaPublicaEnLlaveroLocal(direccion.direccion))
                        pgp.bajarPublicaDeServidores(direccion.direccion);
                    if (pgp.estaPublicaEnLlaveroLocal(direccion.direccion))
                        conClave = conClave + direccion.direccion + ",";
                    else
                        sinClave = sinClave + direccion.direccion + ",";
                }
                conClave = conClave.Trim(new char[] { ',', ' ', ';' });
                sinClave = sinClave.Trim(new char[] { ',', ' ', ';' });
            }

            // Encryption is possible when at least one recipient has a public key.
            if (!string.IsNullOrWhiteSpace(conClave))
            {
                puedeCifrar = true;
                viewData.DireccionesSinClave = sinClave;
            }

            if (!string.IsNullOrWhiteSpace(viewData.email.cuerpo))
            {
                if (pgp.estaPrivadaEnLlaveroLocal(viewData.email.remite.direccion))
                {
                    tienePrivada = true;
                    if (!string.IsNullOrWhiteSpace(viewData.email.remite.clavePGP.passphrase))
                        puedeFirmar = true;
                    else
                        sinPassphrase = true;
                }
            }

            string textoPgp = "";
            // Four cases: sign only, encrypt only, both in one call, or neither, in which case no
            // PGP call is made and both error messages are added.
            if (puedeFirmar && !puedeCifrar)
            {
                if (viewData.email.adjuntos != null && viewData.email.adjuntos.Count > 0)
                {
                    string ficheroMime = viewData.email.GenerarFicheroMIME();
                    string ficheroFirmado = pgp.firmarFichero(out resultado, ficheroMime, viewData.email.remite.clavePGP.direccion, MetodosDeExtension.Desofuscar(viewData.email.remite.clavePGP.passphrase, viewData.email.remite.clavePGP.direccion));
                    if (resultado.StartsWith("0"))
                    {
                        using (StreamReader lector = System.IO.File.OpenText(ficheroFirmado))
                        {
                            textoPgp = lector.ReadToEnd();
                        }
                    }
                    else
                    {
                        log.logWarning(1, "[red]  firmar fichero error: " + resultado);
                    }
                    try
                    {
                        System.IO.File.Delete(ficheroMime);
                        System.IO.File.Delete(ficheroFirmado);
                    }
                    catch { }
                }
                else
                {
                    textoPgp = pgp.firmar(out resultado, viewData.email.cuerpo, viewData.email.remite.clavePGP.direccion, MetodosDeExtension.Desofuscar(viewData.email.remite.clavePGP.passphrase, viewData.email.remite.clavePGP.direccion));
                }

                // Success here requires resultado to equal "0" exactly, whereas the file branch
                // reads the output when it merely starts with "0".
                if (resultado == "0")
                {
                    viewData.email.pgptext = viewData.email.cuerpo;
                    viewData.email.cuerpo = textoPgp;
                    firmado = true;
                }
            }
            else if (!puedeFirmar && puedeCifrar)
            {
                // pgptext is set before the call and again on success.
                viewData.email.pgptext = viewData.email.cuerpo;
                if (viewData.email.adjuntos != null && viewData.email.adjuntos.Count > 0)
                {
                    string ficheroMime = viewData.email.GenerarFicheroMIME();
                    string ficheroCifrado = pgp.cifrarFichero(out resultado, ficheroMime, conClave);
                    if (resultado.TrimStart().StartsWith("0"))
                    {
                        using (StreamReader lector = System.IO.File.OpenText(ficheroCifrado))
                        {
                            textoPgp = lector.ReadToEnd();
                        }
                    }
                    else
                    {
                        log.logWarning(1, "[red]  cifrar fichero error: " + resultado);
                    }
                    try
                    {
                        System.IO.File.Delete(ficheroMime);
                        System.IO.File.Delete(ficheroCifrado);
                    }
                    catch { }
                }
                else
                {
                    textoPgp = pgp.cifrar(out resultado, viewData.email.cuerpo, conClave);
                }

                if (resultado == "0")
                {
                    viewData.email.pgptext = viewData.email.cuerpo;
                    viewData.email.cuerpo = textoPgp;
                    cifrado = true;
                    viewData.DireccionesSinClave = sinClave;
                }
                else
                {
                    log.logWarning(1, "[red]  cifrar error: " + resultado);
                }
            }
            else if (puedeFirmar && puedeCifrar)
            {
                // With attachments a single call signs and encrypts the MIME file.
                if (viewData.email.adjuntos != null && viewData.email.adjuntos.Count > 0)
                {
                    string ficheroMime = viewData.email.GenerarFicheroMIME();
                    string ficheroCifrado = pgp.firmarYCifrarFichero(out resultado, ficheroMime, viewData.email.remite.clavePGP.direccion, MetodosDeExtension.Desofuscar(viewData.email.remite.clavePGP.passphrase, viewData.email.remite.clavePGP.direccion), conClave);
                    if (resultado.TrimStart().StartsWith("0"))
                    {
                        using (StreamReader lector = System.IO.File.OpenText(ficheroCifrado))
                        {
                            textoPgp = lector.ReadToEnd();
                        }
                    }
                    else
                    {
                        log.logWarning(1, "[red]  firmar-cifrar fichero error: " + resultado);
                    }
                    try
                    {
                        System.IO.File.Delete(ficheroMime);
                        System.IO.File.Delete(ficheroCifrado);
                    }
                    catch { }
                }
                else
                {
                    textoPgp = pgp.firmarYCifrar(out resultado, viewData.email.cuerpo, viewData.email.remite.clavePGP.direccion, MetodosDeExtension.Desofuscar(viewData.email.remite.clavePGP.passphrase, viewData.email.remite.clavePGP.direccion), conClave);
                }

                if (resultado == "0")
                {
                    viewData.email.pgptext = viewData.email.cuerpo;
                    viewData.email.cuerpo = textoPgp;
                    cifrado = firmado = true;
                    viewData.DireccionesSinClave = sinClave;
                }
                else
                {
                    log.logWarning(1, "[red]  firmar-cifrar error: " + resultado);
                }
            }

            // Each side that failed reports its reason; if the other side succeeded, a line saying
            // so is added.
            if (!firmado)
            {
                if (sinPassphrase)
                    ModelState.AddModelError("", "Error al firmar el email. Por favor: Configure primero las claves PGP de su cuenta '" + sRemite + "'");
                else if (!tienePrivada)
                    ModelState.AddModelError("", "Error al firmar el email. Por favor: Cree primero claves PGP en 'Cuentas de correo'.");
                else
                    ModelState.AddModelError("", "Error al firmar el email: La clave de '" + sRemite + "' no puede firmarlo.");

                if (cifrado)
                    ModelState.AddModelError("", "El cifrado es correcto.");
            }
            if (!cifrado)
            {
                // The extra reason is given only when no recipient had a public key.
                ModelState.AddModelError("", "Error al cifrar el email" + (puedeCifrar ? "." : ": Su destinatario no tiene claves PGP."));
                if (firmado)
                    ModelState.AddModelError("", "La firma es correcta.");
            }
            // Attachments are cleared when either operation succeeded, since they are part of the
            // output text.
            if (firmado || cifrado)
            {
                if (viewData.email.adjuntos != null && viewData.email.adjuntos.Count > 0)
                    viewData.email.adjuntos.Clear();
            }
            repo.UpdateDataToDB();
            return View("Redactar", viewData);
        }
        catch
        {
            ModelState.AddModelError("", "Error al firmar / cifrar");
            IEnumerable<CuentaCorreo> cuentas = repo.GetCuentasCorreo(Name);
            if (cuentas == null)
                return RedirectToAction("Index", "CuentaCorreo");
            viewData.cuentas = new SelectList(cuentas.ToList(), "EmailAddr.direccion", "EmailAddr.direccion", sRemite);
            return View(viewData);
        }
    }

    /// <summary>
    /// Borra un borrador desde la lista de borradores
    /// </summary>
    [HttpPost()]
    public ActionResult BorrarBorrador(string Name, long id)
    {
        using (Repositorio repo = new Repositorio())
        {
            Email borrador = repo.GetEmailById(id);
            // Ownership is checked against the authenticated identity; the Name parameter is not
            // used.
            if (borrador != null && borrador.bandeja.usu.userName == User.Identity.Name)
            {
                if (repo.DeleteEmail(borrador))
                {
                    return Json(new { success = true, id = id });
                }
                return Json(new { success = false, id = id });
            }
            return Json(new { success = false, id = id });
        }
    }
  }
}
