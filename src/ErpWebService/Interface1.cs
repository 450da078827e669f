#pragma warning disable 1591

namespace Erplib.ErpWebService {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3190.0")]
    public delegate void InterFace1CompletedEventHandler(object sender, InterFace1CompletedEventArgs e);
}

#pragma warning restore 1591
