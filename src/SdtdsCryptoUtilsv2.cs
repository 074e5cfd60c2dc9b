using System;
using System.Security.Cryptography.X509Certificates;
using GeneXus.Application;
using GeneXus.Utils;
namespace GeneXus.Programs
{
	public class SdtdsCryptoUtilsv2 : GxUserType
	{
		public SdtdsCryptoUtilsv2( IGxContext context )
		{
			this.context = context;
		}

		public X509Certificate2 getcertificatefromstring( string gxTp_certificado )
		{
			return X509CertificateLoader.LoadCertificate( Convert.FromBase64String( gxTp_certificado)) ;
		}

		public string getsubjectfromcertificate( X509Certificate2 gxTp_certificado )
		{
			return gxTp_certificado.Subject ;
		}

		protected IGxContext context ;
	}
}
