using System.ServiceModel;

namespace PGPWebmail.Cifrado
{
    /// <summary>
    /// Da el cliente del servicio web PGP configurado en Web.config (endpoint Cifrado.ICriptografiaPGP);
    /// uno nuevo si el anterior quedó en fallo o cerrado.
    /// </summary>
    public class ProxyCifrado
    {
        private static readonly ProxyCifrado instancia = new ProxyCifrado();
        private CriptografiaPGPClient pgp;

        public static ProxyCifrado GetInstance()
        {
            return instancia;
        }

        public CriptografiaPGPClient PGP
        {
            get
            {
                lock (this)
                {
                    if (pgp == null || pgp.State == CommunicationState.Faulted || pgp.State == CommunicationState.Closed)
                        pgp = new CriptografiaPGPClient();
                    return pgp;
                }
            }
        }
    }
}
