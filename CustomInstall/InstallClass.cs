using System;
using System.Threading;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics;
using System.Configuration.Install;
using System.IO;
using Microsoft.Win32;

namespace CustomInstall
{
    /// <summary>
    /// Añade los permisos necesarios para la instalación
    /// </summary>
    [RunInstaller(true)]
    public class InstallClass : Installer
    {
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // The container exists only after InitializeComponent has run, so it is released only
            // on a disposing call when it is set; the base cleanup runs in every case.
            if( disposing && components != null )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }
		
        #region Component Designer generated code

        /// <summary>
        /// This is created in InitializeComponent and owned by the installer until Dispose releases
        /// it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public InstallClass() : base()
        {
            // This call is required by the Designer.
            InitializeComponent();
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

        #endregion
		
		
        /// <summary>
        /// Añade los permisos necesarios para la instalación
        /// </summary>
        protected override void OnAfterInstall( IDictionary savedState )
        {
            // The base call runs first, so any registered AfterInstall handlers see the install
            // before permissions are changed.
            base.OnAfterInstall( savedState );
				
            // Without a context there are no installer parameters to give the target folder, so
            // nothing is changed.
            if( this.Context != null )
            {
                string sRuta = this.Context.Parameters["targetdir"];
						
                // Trailing separators are stripped so the appended segments do not double them,
                // e.g. "C:\Web\App\" becomes "C:\Web\App", then "C:\Web\App\MIME\".
                sRuta = sRuta.TrimEnd( new char[2]{'\\','/'} );
						
                // The match ignores case through ToLower, and the first keyword wins if the path
                // holds both.
                if( sRuta.ToLower().Contains( "pgpwebmail" ) == true )
                {
                    this.GrantIUSRWritePermissions( sRuta + "\\MIME\\" );
                    // This adds a half-second pause between targets; each grant call already waits
                    // for its tools to exit.
                    Thread.Sleep( 500 );
						
                    this.GrantIUSRWritePermissions( sRuta + "\\logs\\" );
                    Thread.Sleep( 500 );
						
                    this.GrantIUSRWritePermissions( sRuta + "\\Attachments\\Uploads\\" );
                    Thread.Sleep( 500 );
						
                    this.GrantIUSRWritePermissions( sRuta + "\\Attachments\\Downloads\\" );
                    Thread.Sleep( 500 );
						
                    this.GrantIUSRWritePermissions( sRuta + "\\App_Data\\" );
                    Thread.Sleep( 500 );

                    // For a file path, GetDirectoryName gives App_Data, so only that folder is
                    // ever created, never the file.
                    this.GrantIUSRWritePermissions( sRuta + "\\App_Data\\PGPWebmailDb.mdf" );
                    Thread.Sleep( 500 );

                    this.GrantIUSRWritePermissions( sRuta + "\\App_Data\\PGPWebmailDb_log.ldf" );
                    Thread.Sleep( 500 );
                }
                else if( sRuta.ToLower().Contains( "pgpwebservice" ) == true )
                {
                    // Only the GnuPG folder gets grants for the second keyword.
                    this.GrantIUSRWritePermissions( sRuta + "\\GnuPG\\" );
                    Thread.Sleep( 500 );
                }
            }
        }
		
		
        /// <summary>
        /// Da permisos de escritura a la carpeta que recibe como parámetro
        /// </summary>
        private void GrantIUSRWritePermissions( string sRuta )
        {
            Process oProceso;
				
            try
            {
                // A path ending in a separator yields the folder itself, e.g. "C:\Web\App\logs\"
                // gives "C:\Web\App\logs", so the folder is created; a file path yields its
                // parent.
                if( !Directory.Exists( Path.GetDirectoryName( sRuta ) ) )
                {
                    Directory.CreateDirectory( Path.GetDirectoryName( sRuta ) );
                }

                // A quoted argument ending in a backslash would make Windows argument parsing read
                // the closing quote as escaped, so the separator goes after the folder is created.
                sRuta = sRuta.TrimEnd( new char[2]{'\\','/'} );

                // Embedded quotes are removed before wrapping, so a path with spaces stays one
                // argument.
                string sRutaEntrecomillada = "\"" + sRuta.Replace( "\"", "" ) + "\"";
				
                // One Process object is reused for four tool runs, with StartInfo reset before
                // each Start.
                oProceso = new Process();
				
                oProceso.StartInfo.FileName = Environment.SystemDirectory + "\\cacls.exe ";
                // For cacls, /e edits the existing list instead of replacing it, /t recurses into
                // subfolders, /c continues past errors, and /p sets the account's right, here F
                // for full control.
                oProceso.StartInfo.Arguments = sRutaEntrecomillada + " /e /t /c /p " + Environment.MachineName + "\\ASPNET:F";
                oProceso.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                oProceso.Start();
                oProceso.WaitForExit();
				
                oProceso.StartInfo.FileName = Environment.SystemDirectory + "\\cacls.exe ";
                oProceso.StartInfo.Arguments = sRutaEntrecomillada + " /e /t /c /p NETWORKSERVICE:F";
                oProceso.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                oProceso.Start();
                oProceso.WaitForExit();
				
                oProceso.StartInfo.FileName = Environment.SystemDirectory + "\\icacls.exe ";
                oProceso.StartInfo.Arguments = sRutaEntrecomillada + " /grant " + Environment.MachineName + "\\IIS_IUSRS:F";
                oProceso.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                oProceso.Start();
                oProceso.WaitForExit();
				
                oProceso.StartInfo.FileName = Environment.SystemDirectory + "\\icacls.exe ";
                // The account name contains a space, so it is quoted inside the argument.
                oProceso.StartInfo.Arguments = sRutaEntrecomillada + " /grant \"IIS AppPool\\DefaultAppPool\":F";
                oProceso.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                oProceso.Start();
                oProceso.WaitForExit();
                // Any exception from creating the folder or starting a tool skips the remaining
                // grants for this path, and the empty catch lets the install go on.
                oProceso.Dispose();
            }
            catch
            {
            }
        }
		
		

        public override void Commit( IDictionary savedState )
        {
            // Failure to open the browser is swallowed, so it cannot make the commit fail.
            base.Commit (savedState);
            try
            {
                Process.Start( "iexplore.exe", "http://localhost/PGPWebmail/" );
            }
            catch{}
        }
    }
}
