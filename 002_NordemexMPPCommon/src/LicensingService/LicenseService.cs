namespace Nordemex.MPP.Common.LicensingService {
    using System.Web.Services;
    using System.Web.Services.Protocols;

    /// <summary>
    /// The client of the licence web service (its SOAP proxy; the *CompletedEventHandler delegates in Reference.cs
    /// belong to it), with the one call the registration wizard makes: a Community Edition licence code for this machine.
    /// </summary>
    [WebServiceBinding(Name = "ServiceSoap", Namespace = "http://tempuri.org/")]
    public partial class LicenseService : SoapHttpClientProtocol {

        /// <param name="url">The service's address (LicenseContainer.ServiceURL).</param>
        public LicenseService(string url) {
            this.Url = url;
        }

        /// <summary>Registers the user for the Community Edition and returns the licence code issued for the machine.</summary>
        /// <param name="machineCode">LicenseContainer.MachineCode.</param>
        /// <param name="userData">The registration details as the licence's user data ("First Name=Ann;Country=DE").</param>
        [SoapDocumentMethod("http://tempuri.org/GetCELicense", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/",
            Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string GetCELicense(string machineCode, string userData) {
            object[] results = this.Invoke("GetCELicense", new object[] { machineCode, userData });
            return ((string)(results[0]));
        }
    }
}
