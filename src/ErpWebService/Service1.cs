/*
 * Client proxy over SoapHttpClientProtocol: the constructor takes Url from the
 * Erplib_ErpWebService_Service1 application setting, and InterFace1 sends one string as the
 * wrapped document-literal part pram and returns the string answer.
 */
#pragma warning disable 1591

namespace Erplib.ErpWebService {
    
    
    /// <summary>
    /// SOAP proxy of the JSON ERP: one call, InterFace1, that takes and returns JSON text.
    /// </summary>
    [System.Web.Services.WebServiceBindingAttribute(Name="Service1Soap", Namespace="http://tempuri.org/")]
    public partial class Service1 : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        public Service1() {
            this.Url = global::Erplib.Properties.Settings.Default.Erplib_ErpWebService_Service1;
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/InterFace1", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string InterFace1(string pram) {
            // Invoke blocks until the reply arrives and throws a SoapException on a SOAP fault;
            // results holds the single return value, cast back to string.
            object[] results = this.Invoke("InterFace1", new object[] {
                        pram});
            return ((string)(results[0]));
        }
    }
    
    public partial class InterFace1CompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        internal InterFace1CompletedEventArgs(System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
        }
    }
}

#pragma warning restore 1591
