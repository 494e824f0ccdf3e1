/*
 * A SOAP client with one call, SetAtom, which sends a cell number and key to the endpoint named in
 * WorkSureConfiguration.
 */
using System.ComponentModel;
using System.Web.Services;
using System.Web.Services.Protocols;

namespace WorkSureConsole.com.dorlemex.atoms
{
    /// <summary>
    /// Client of the atom service, which links a mobile phone number to this installation's key.
    /// </summary>
    [DesignerCategory("code")]
    [WebServiceBinding(Name = "AtomServiceSoap", Namespace = "http://atoms.dorlemex.com/")]
    public class AtomService : SoapHttpClientProtocol
    {
        public AtomService()
        {
            Url = WorkSureCommon.WorkSureConfiguration.AtomServiceAddress;
        }

        [SoapDocumentMethod("http://atoms.dorlemex.com/SetAtom", RequestNamespace = "http://atoms.dorlemex.com/",
            ResponseNamespace = "http://atoms.dorlemex.com/", Use = System.Web.Services.Description.SoapBindingUse.Literal,
            ParameterStyle = SoapParameterStyle.Wrapped)]
        public void SetAtom(string cellNumber, string atomKey)
        {
            // Invoke sends the arguments in this order as the wrapped request's parameters; a SOAP
            // fault comes back as an exception.
            Invoke("SetAtom", new object[] { cellNumber, atomKey });
        }
    }
}
