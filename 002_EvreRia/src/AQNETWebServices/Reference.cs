// Client proxy of the AQNET web service (AQNetWebService.asmx), in the form a web reference generates:
// only the four methods this program calls. The service's WSDL isn't in the repo, so the SOAP namespace is
// the .asmx default and the parameter names are those the callers imply.
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;

namespace EvreRia.AQNETWebServices
{
    [WebServiceBinding(Name = "AQNetWebServiceSoap", Namespace = "http://tempuri.org/")]
    public class AQNetWebService : SoapHttpClientProtocol
    {
        [SoapDocumentMethod("http://tempuri.org/GetUserToken", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string GetUserToken(string serviceDomain, string login, string password, string domain, string appName)
        {
            return (string)Invoke("GetUserToken", new object[] { serviceDomain, login, password, domain, appName })[0];
        }

        [SoapDocumentMethod("http://tempuri.org/GetG2MAcctInfo", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public object[] GetG2MAcctInfo(string userToken)
        {
            return (object[])Invoke("GetG2MAcctInfo", new object[] { userToken })[0];
        }

        [SoapDocumentMethod("http://tempuri.org/SetG2MAcctInfo", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public bool SetG2MAcctInfo(string userToken, string id, string password, string subject)
        {
            return (bool)Invoke("SetG2MAcctInfo", new object[] { userToken, id, password, subject })[0];
        }

        [SoapDocumentMethod("http://tempuri.org/ReleaseUseToken", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public bool ReleaseUseToken(string userToken)
        {
            return (bool)Invoke("ReleaseUseToken", new object[] { userToken })[0];
        }
    }
}
