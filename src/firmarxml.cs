/*
 * Signs an XML string with the RSA key of a company's stored PKCS#12 certificate and returns the
 * signed text, reporting failures through an error flag and message instead of throwing.
 * executePrivate reads the certificate path and password through the one-row Empresa cursor, then
 * builds an enveloped signature (C14N, RSA-SHA256, SHA-256 digest) and appends it under the named
 * root element. The outputs are reset to empty or false in execute, so a failed run returns an
 * empty signed XML.
 */
using System;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography.Xml;
using System.Xml;
using GeneXus.Application;
using GeneXus.Data;
using GeneXus.Data.NTier;
using GeneXus.Procedure;
using GeneXus.Utils;
namespace GeneXus.Programs
{
	public class firmarxml : GXProcedure
	{
		public firmarxml( IGxContext context )
		{
			this.context = context;
			IsMain = false;
		}

		public void execute( long aP0_empresaId ,
		                     string aP1_xml ,
		                     string aP2_nodoRaiz ,
		                     bool aP3_incluirCertificado ,
		                     out string aP4_xmlFirmado ,
		                     out string aP5_errorMsg ,
		                     out bool aP6_error )
		{
			this.AV8empresaId = aP0_empresaId;
			this.AV9xml = aP1_xml;
			this.AV10nodoRaiz = aP2_nodoRaiz;
			this.AV11incluirCertificado = aP3_incluirCertificado;
			this.AV12xmlFirmado = "" ;
			this.AV13errorMsg = "" ;
			this.AV14error = false ;
			initialize();
			executePrivate();
			aP4_xmlFirmado=this.AV12xmlFirmado;
			aP5_errorMsg=this.AV13errorMsg;
			aP6_error=this.AV14error;
		}

		void executePrivate( )
		{
			/* Using cursor P001G2 */
			pr_default.execute(0, new Object[] {AV8empresaId});
			// The break makes the loop read at most one row; if there is none, certificadoPFX
			// keeps the empty value set in initialize and the check below reports the missing
			// certificate.
			while ( (pr_default.getStatus(0) != 101) )
			{
				A1EmpresaId = P001G2_A1EmpresaId[0];
				A60EmpresaCertificadoPFX = P001G2_A60EmpresaCertificadoPFX[0];
				A61EmpresaCertificadoClave = P001G2_A61EmpresaCertificadoClave[0];
				AV15certificadoPFX = A60EmpresaCertificadoPFX;
				AV16clave = A61EmpresaCertificadoClave;
				if (true) break;
			}
			pr_default.close(0);
			// A blank certificate path stops before any file access, and cleanup is still called
			// before returning, as on the normal path.
			if ( String.IsNullOrEmpty(StringUtil.RTrim( AV15certificadoPFX)) )
			{
				AV14error = true;
				AV13errorMsg = "La empresa no tiene certificado para firmar";
				cleanup();
				return;
			}
			try
			{
				// The stored path is loaded as a PKCS#12 file with the stored key as its password;
				// a missing file or a wrong password throws into the catch below.
				X509Certificate2 AV17certificado = X509CertificateLoader.LoadPkcs12FromFile( AV15certificadoPFX, AV16clave);
				XmlDocument AV18doc = new XmlDocument();
				// Whitespace is kept so the signed content matches the text returned; reformatting
				// the result afterwards would break verification.
				AV18doc.PreserveWhitespace = true;
				AV18doc.LoadXml( AV9xml);
				SignedXml AV19signedXml = new SignedXml( AV18doc);
				AV19signedXml.SigningKey = AV17certificado.GetRSAPrivateKey();
				AV19signedXml.SignedInfo.CanonicalizationMethod = SignedXml.XmlDsigC14NTransformUrl;
				AV19signedXml.SignedInfo.SignatureMethod = SignedXml.XmlDsigRSASHA256Url;
				// An empty URI references the whole document, and the enveloped-signature
				// transform leaves the Signature element out of the digest, which lets it be
				// appended inside the signed document afterwards.
				Reference AV20reference = new Reference( "");
				AV20reference.AddTransform( new XmlDsigEnvelopedSignatureTransform());
				AV20reference.DigestMethod = SignedXml.XmlDsigSHA256Url;
				AV19signedXml.AddReference( AV20reference);
				if ( AV11incluirCertificado )
				{
					AV19signedXml.KeyInfo.AddClause( new KeyInfoX509Data( AV17certificado));
				}
				AV19signedXml.ComputeSignature();
				// The root is found by local name in any namespace and only the first match is
				// used; if no element matches, this line throws and the caller gets an error
				// message instead of a signed document.
				AV18doc.GetElementsByTagName( AV10nodoRaiz, "*")[0].AppendChild( AV18doc.ImportNode( AV19signedXml.GetXml(), true));
				AV12xmlFirmado = AV18doc.OuterXml;
			}
			catch ( Exception e )
			{
				AV14error = true;
				AV13errorMsg = "Error al firmar con el certificado de la empresa: " + e.Message;
			}
			cleanup();
		}

		public void cleanup( )
		{
			if ( IsMain )
			{
				context.CloseConnections();
			}
			exitApplication();
		}

		public override void initialize( )
		{
			P001G2_A1EmpresaId = new long[1] ;
			P001G2_A60EmpresaCertificadoPFX = new string[] {""} ;
			P001G2_A61EmpresaCertificadoClave = new string[] {""} ;
			A60EmpresaCertificadoPFX = "";
			A61EmpresaCertificadoClave = "";
			AV15certificadoPFX = "";
			AV16clave = "";
			pr_default = new DataStoreProvider(context, new firmarxml__default(),
				new Object[][] {
					new Object[] {
					P001G2_A1EmpresaId, P001G2_A60EmpresaCertificadoPFX, P001G2_A61EmpresaCertificadoClave
					}
				}
			);
			context.Gx_err = 0;
		}

		private long AV8empresaId ;
		private long A1EmpresaId ;
		private string AV9xml ;
		private string AV10nodoRaiz ;
		private string AV12xmlFirmado ;
		private string AV13errorMsg ;
		private string A61EmpresaCertificadoClave ;
		private string AV16clave ;
		private string A60EmpresaCertificadoPFX ;
		private string AV15certificadoPFX ;
		private bool AV11incluirCertificado ;
		private bool AV14error ;
		private IDataStoreProvider pr_default ;
		private long[] P001G2_A1EmpresaId ;
		private string[] P001G2_A60EmpresaCertificadoPFX ;
		private string[] P001G2_A61EmpresaCertificadoClave ;
	}

	public class firmarxml__default : DataStoreHelperBase, IDataStoreHelper
	{
		public ICursor[] getCursors( )
		{
			cursorDefinitions();
			return new Cursor[] {
				new ForEachCursor(def[0])
			};
		}

		private static CursorDef[] def;
		private void cursorDefinitions( )
		{
			if ( def == null )
			{
				Object[] prmP001G2;
				prmP001G2 = new Object[] {
				new ParDef("@AV8empresaId",GXType.Int64,10,0)
				};
				def= new CursorDef[] {
					new CursorDef("P001G2", "SELECT EmpresaId, EmpresaCertificadoPFX, EmpresaCertificadoClave FROM Empresa WHERE EmpresaId = @AV8empresaId ORDER BY EmpresaId LIMIT 1",false, GxErrorMask.GX_NOMASK, false, this,prmP001G2,1, GxCacheFrequency.OFF ,false,true )
				};
			}
		}
	}
}
