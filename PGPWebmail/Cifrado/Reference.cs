#pragma warning disable 1591

namespace PGPWebmail.Cifrado {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="Cifrado.ICriptografiaPGP")]
    public interface ICriptografiaPGP {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICriptografiaPGP/checkEndpoint", ReplyAction="http://tempuri.org/ICriptografiaPGP/checkEndpointResponse")]
        bool checkEndpoint();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICriptografiaPGP/estaPublicaEnLlaveroLocal", ReplyAction="http://tempuri.org/ICriptografiaPGP/estaPublicaEnLlaveroLocalResponse")]
        bool estaPublicaEnLlaveroLocal(string sAddr);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICriptografiaPGP/estaPrivadaEnLlaveroLocal", ReplyAction="http://tempuri.org/ICriptografiaPGP/estaPrivadaEnLlaveroLocalResponse")]
        bool estaPrivadaEnLlaveroLocal(string sAddr);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICriptografiaPGP/estaPublicaEnServidores", ReplyAction="http://tempuri.org/ICriptografiaPGP/estaPublicaEnServidoresResponse")]
        bool estaPublicaEnServidores(string sAddr);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICriptografiaPGP/bajarPublicaDeServidores", ReplyAction="http://tempuri.org/ICriptografiaPGP/bajarPublicaDeServidoresResponse")]
        void bajarPublicaDeServidores(string sAddr);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICriptografiaPGP/crearParDeClaves", ReplyAction="http://tempuri.org/ICriptografiaPGP/crearParDeClavesResponse")]
        void crearParDeClaves(string sName, string sAddr, string sPassphrase);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICriptografiaPGP/subirPublicaAServidor", ReplyAction="http://tempuri.org/ICriptografiaPGP/subirPublicaAServidorResponse")]
        void subirPublicaAServidor(string sAddr);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICriptografiaPGP/cifrar", ReplyAction="http://tempuri.org/ICriptografiaPGP/cifrarResponse")]
        string cifrar(out string sError, string sPlainText, string sDestinatarios);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICriptografiaPGP/descifrar", ReplyAction="http://tempuri.org/ICriptografiaPGP/descifrarResponse")]
        string descifrar(out string sError, string sPlainText, string sPassphrase);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICriptografiaPGP/firmar", ReplyAction="http://tempuri.org/ICriptografiaPGP/firmarResponse")]
        string firmar(out string sError, string sPlainText, string sRemitente, string sPassphrase);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICriptografiaPGP/verificarFirma", ReplyAction="http://tempuri.org/ICriptografiaPGP/verificarFirmaResponse")]
        string verificarFirma(out string sError, string sPlainText, string sRemitente);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICriptografiaPGP/firmarYCifrar", ReplyAction="http://tempuri.org/ICriptografiaPGP/firmarYCifrarResponse")]
        string firmarYCifrar(out string sError, string sPlainText, string sRemitente, string sPassphrase, string sDestinatarios);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICriptografiaPGP/descifrarYVerificar", ReplyAction="http://tempuri.org/ICriptografiaPGP/descifrarYVerificarResponse")]
        string descifrarYVerificar(out string sError, string sPlainText, string sPassphrase, string sRemitente);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICriptografiaPGP/cifrarFichero", ReplyAction="http://tempuri.org/ICriptografiaPGP/cifrarFicheroResponse")]
        string cifrarFichero(out string sError, string sPlainFile, string sDestinatarios);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICriptografiaPGP/firmarFichero", ReplyAction="http://tempuri.org/ICriptografiaPGP/firmarFicheroResponse")]
        string firmarFichero(out string sError, string sPlainFile, string sRemitente, string sPassphrase);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICriptografiaPGP/verificarFirmaFichero", ReplyAction="http://tempuri.org/ICriptografiaPGP/verificarFirmaFicheroResponse")]
        string verificarFirmaFichero(out string sError, string sSignedFile, string sRemitente);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICriptografiaPGP/firmarYCifrarFichero", ReplyAction="http://tempuri.org/ICriptografiaPGP/firmarYCifrarFicheroResponse")]
        string firmarYCifrarFichero(out string sError, string sPlainFile, string sRemitente, string sPassphrase, string sDestinatarios);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICriptografiaPGP/descifrarYVerificarFichero", ReplyAction="http://tempuri.org/ICriptografiaPGP/descifrarYVerificarFicheroResponse")]
        string descifrarYVerificarFichero(out string sError, string sPlainFile, string sPassphrase, string sRemitente);
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class CriptografiaPGPClient : System.ServiceModel.ClientBase<PGPWebmail.Cifrado.ICriptografiaPGP>, PGPWebmail.Cifrado.ICriptografiaPGP {
        
        public CriptografiaPGPClient() {
        }
        
        public CriptografiaPGPClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public CriptografiaPGPClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public CriptografiaPGPClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public CriptografiaPGPClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public bool checkEndpoint() {
            return base.Channel.checkEndpoint();
        }
        
        public bool estaPublicaEnLlaveroLocal(string sAddr) {
            return base.Channel.estaPublicaEnLlaveroLocal(sAddr);
        }
        
        public bool estaPrivadaEnLlaveroLocal(string sAddr) {
            return base.Channel.estaPrivadaEnLlaveroLocal(sAddr);
        }
        
        public bool estaPublicaEnServidores(string sAddr) {
            return base.Channel.estaPublicaEnServidores(sAddr);
        }
        
        public void bajarPublicaDeServidores(string sAddr) {
            base.Channel.bajarPublicaDeServidores(sAddr);
        }
        
        public void crearParDeClaves(string sName, string sAddr, string sPassphrase) {
            base.Channel.crearParDeClaves(sName, sAddr, sPassphrase);
        }
        
        public void subirPublicaAServidor(string sAddr) {
            base.Channel.subirPublicaAServidor(sAddr);
        }
        
        public string cifrar(out string sError, string sPlainText, string sDestinatarios) {
            return base.Channel.cifrar(out sError, sPlainText, sDestinatarios);
        }
        
        public string descifrar(out string sError, string sPlainText, string sPassphrase) {
            return base.Channel.descifrar(out sError, sPlainText, sPassphrase);
        }
        
        public string firmar(out string sError, string sPlainText, string sRemitente, string sPassphrase) {
            return base.Channel.firmar(out sError, sPlainText, sRemitente, sPassphrase);
        }
        
        public string verificarFirma(out string sError, string sPlainText, string sRemitente) {
            return base.Channel.verificarFirma(out sError, sPlainText, sRemitente);
        }
        
        public string firmarYCifrar(out string sError, string sPlainText, string sRemitente, string sPassphrase, string sDestinatarios) {
            return base.Channel.firmarYCifrar(out sError, sPlainText, sRemitente, sPassphrase, sDestinatarios);
        }
        
        public string descifrarYVerificar(out string sError, string sPlainText, string sPassphrase, string sRemitente) {
            return base.Channel.descifrarYVerificar(out sError, sPlainText, sPassphrase, sRemitente);
        }
        
        public string cifrarFichero(out string sError, string sPlainFile, string sDestinatarios) {
            return base.Channel.cifrarFichero(out sError, sPlainFile, sDestinatarios);
        }
        
        public string firmarFichero(out string sError, string sPlainFile, string sRemitente, string sPassphrase) {
            return base.Channel.firmarFichero(out sError, sPlainFile, sRemitente, sPassphrase);
        }
        
        public string verificarFirmaFichero(out string sError, string sSignedFile, string sRemitente) {
            return base.Channel.verificarFirmaFichero(out sError, sSignedFile, sRemitente);
        }
        
        public string firmarYCifrarFichero(out string sError, string sPlainFile, string sRemitente, string sPassphrase, string sDestinatarios) {
            return base.Channel.firmarYCifrarFichero(out sError, sPlainFile, sRemitente, sPassphrase, sDestinatarios);
        }
        
        public string descifrarYVerificarFichero(out string sError, string sPlainFile, string sPassphrase, string sRemitente) {
            return base.Channel.descifrarYVerificarFichero(out sError, sPlainFile, sPassphrase, sRemitente);
        }
    }
}
#pragma warning restore 1591
