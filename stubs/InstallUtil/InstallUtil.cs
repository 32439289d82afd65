// STAND-IN for the installation host, Windows' InstallUtil.exe, which loads CustomInstall.dll.
// Mono's own installutil can't run it: it rejects /targetdir=... and never gives the installers an
// InstallContext (and Mono's InstallContext doesn't parse a command line). This host does what the
// installer class expects of one: every /name=value goes into Context.Parameters, and each
// [RunInstaller(true)] Installer of the given assemblies gets OnBeforeInstall, Install,
// OnAfterInstall and Commit, or Rollback when one of them fails.
// Usage: mono InstallUtil.exe /targetdir=<folder> <assembly>   (MONO_IOMAP=all for backslash paths)
using System;
using System.Collections;
using System.ComponentModel;
using System.Configuration.Install;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;

public static class InstallUtil
{
    public static int Main(string[] args)
    {
        InstallContext contexto = new InstallContext();
        foreach (Match opcion in args.Select(a => Regex.Match(a, @"^[/-](\w+)=(.*)$")).Where(m => m.Success))
            contexto.Parameters[opcion.Groups[1].Value.ToLowerInvariant()] = opcion.Groups[2].Value;
        foreach (string ensamblado in args.Where(a => !Regex.IsMatch(a, @"^[/-]\w+=")))
        {
            foreach (Type tipo in Assembly.LoadFrom(ensamblado).GetTypes().Where(t => t.IsSubclassOf(typeof(Installer))))
            {
                RunInstallerAttribute ejecutar = (RunInstallerAttribute)Attribute.GetCustomAttribute(tipo, typeof(RunInstallerAttribute));
                if (ejecutar == null || !ejecutar.RunInstaller) continue;
                Installer instalador = (Installer)Activator.CreateInstance(tipo);
                instalador.Context = contexto;
                Hashtable estado = new Hashtable();
                try
                {
                    Llamar(instalador, "OnBeforeInstall", estado);
                    instalador.Install(estado);
                    Llamar(instalador, "OnAfterInstall", estado);
                    Console.WriteLine("The Install phase completed successfully: " + tipo.FullName);
                    instalador.Commit(estado);
                    Console.WriteLine("The Commit phase completed successfully.");
                }
                catch (Exception e)
                {
                    Console.Error.WriteLine("An exception occurred during the Install phase: " + (e.InnerException ?? e).Message);
                    instalador.Rollback(estado);
                    return 1;
                }
            }
        }
        return 0;
    }

    private static void Llamar(Installer instalador, string metodo, IDictionary estado)
    {
        typeof(Installer).GetMethod(metodo, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(instalador, new object[] { estado });
    }
}
