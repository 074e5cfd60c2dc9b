/*
 * Loads certificates and checks the XML signatures of an envelope's CFE elements. A base64 string
 * is decoded into an X509Certificate2, whose Subject can then be read. verifysignatures checks
 * each CFE in the given namespace on its own. It gives false on the first failure or on any
 * exception, such as malformed XML or a CFE with no Signature. An envelope with no CFE elements
 * gives true.
 */
using System;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography.Xml;
using System.Xml;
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

		public bool verifysignatures( string gxTp_xml ,
		                              string gxTp_nameSpace )
		{
			try
			{
				XmlDocument sobre = new XmlDocument();
				// Whitespace must survive loading, because any change to it would change the
				// signed digest.
				sobre.PreserveWhitespace = true;
				sobre.LoadXml( gxTp_xml);
				foreach ( XmlElement cfe in sobre.GetElementsByTagName( "CFE", gxTp_nameSpace) )
				{
					XmlDocument documento = new XmlDocument();
					documento.PreserveWhitespace = true;
					// Copying the CFE into its own document makes it the root, so a Reference URI
					// of "" covers just that CFE and not the whole envelope.
					documento.LoadXml( cfe.OuterXml);
					SignedXml firma = new SignedXml( documento);
					// Indexing an empty node list gives null, and LoadXml then throws, which the
					// catch turns into false.
					firma.LoadXml( (XmlElement)documento.GetElementsByTagName( "Signature", SignedXml.XmlDsigNamespaceUrl)[0]);
					// With no argument, CheckSignature uses the key carried in the signature's own
					// KeyInfo.
					if ( ! firma.CheckSignature() )
					{
						return false ;
					}
				}
				return true ;
			}
			catch ( Exception )
			{
				return false ;
			}
		}

		protected IGxContext context ;
	}
}
