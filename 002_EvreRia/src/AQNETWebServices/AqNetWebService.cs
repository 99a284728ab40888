/*
 * Builds clients for the AQNET web service and installs a process-wide server certificate check
 * first. MakeWebServiceClient puts TrustAllCertificateCallback on ServicePointManager, which then
 * applies to every later HTTPS request in the process. It then points a new AQNetWebService at a
 * configured or default URL.
 */
using System;
using System.Security.Cryptography.X509Certificates;
using System.Net;
using System.Net.Security;

namespace EvreRia.AQNETWebServices
{
    public class TrustCertificatePolicy : ICertificatePolicy
        {
            public TrustCertificatePolicy() { }

            public bool TrustAllCertificateCallback(object sender, X509Certificate cert, 
                X509Chain chain, SslPolicyErrors errors)
            {
                // Accepts a server certificate only when .NET reported no SSL policy errors, so
                // any chain or name problem rejects the connection.
                return errors == SslPolicyErrors.None;
            }
            /*
             * The following function serves the behavior of earlier versions of the .Net framework 
             * and is obsolete. 
             * TrustAllCertificateCallback is the only callback that works.
             */
            #region Obsoletes
            public bool CheckValidationResult(ServicePoint sp, X509Certificate cert, WebRequest req, int problem)
            {
                return problem == 0;
            }
            #endregion Obsoletes
        }

    public class AqServiceClientHelper
    {
        public AqServiceClientHelper() { }

        public static AQNetWebService MakeWebServiceClient(string iServerIP)
        {
            TrustCertificatePolicy poCertPolicy = new TrustCertificatePolicy();
            // Assignment replaces any earlier callback, so each call resets validation for the
            // whole process.
            ServicePointManager.ServerCertificateValidationCallback = poCertPolicy.TrustAllCertificateCallback;
            AQNetWebService poService = new AQNetWebService();
            poService.Url = String.Format(System.Configuration.ConfigurationManager.AppSettings["AQNetWebServiceUrl"] ?? "https://{0}/WebService/AQNetWebService.asmx", iServerIP);
            return poService;
        }
    }
}
