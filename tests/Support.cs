/*
 * Builds the test fixture and its helpers. Each Env drops and recreates a gxtest database from
 * schema.sql on the server named by GX_CONNECTION_DEFAULT. It then points that variable at the new
 * database so the programs under test use it. Company 1 is inserted with a fresh self-signed
 * certificate as a PFX plus a stored password. Other helpers insert mails and attachments, build
 * and sign envelopes, run SQL and verify signatures. Tests run one at a time because every Env
 * reuses one database name and the process-wide variable.
 */
global using Xunit;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography.Xml;
using System.Xml;
using Npgsql;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

// A fresh database from src/schema.sql per test, with one company (EmpresaId 1) and the documents it receives.
class Env : IDisposable
{
	/// <summary>
	/// Read once when Env is first used, before any constructor rewrites the variable, so every Env
	/// still reaches the admin database.
	/// </summary>
	static readonly string Admin = Environment.GetEnvironmentVariable("GX_CONNECTION_DEFAULT")
		?? "Host=localhost;Username=postgres;Password=postgres;Database=postgres";
	/// <summary>
	/// Ruc belongs to the receiving company and RucEmisor to the sender; IdEmisor 77 is the id the
	/// stored sobre gets.
	/// </summary>
	public const long Empresa = 1, Ruc = 219999990019, RucEmisor = 210000000012, IdEmisor = 77;
	public const string Fecha = "2026-12-10T10:00:00-03:00";
	/// <summary>
	/// Generated once per run, so every envelope in a run carries the same sender certificate.
	/// </summary>
	public static readonly X509Certificate2 EmisorCert = Cert(RucEmisor), OtroCert = Cert(211111110011);
	public readonly NpgsqlConnection Db;
	/// <summary>
	/// Mail ids restart at 1 in each Env, counting up with every Mail call.
	/// </summary>
	long mail;

	public Env(string clave = "clave")
	{
		using (var admin = new NpgsqlConnection(Admin))
		{
			admin.Open();
			// FORCE ends sessions still open on the previous test's database.
			Exec(admin, "DROP DATABASE IF EXISTS gxtest WITH (FORCE)");
			Exec(admin, "CREATE DATABASE gxtest");
		}
		// With pooling off, Dispose really closes the connection before the next test drops the
		// database.
		var cs = new NpgsqlConnectionStringBuilder(Admin) { Database = "gxtest", Pooling = false }.ConnectionString;
		Environment.SetEnvironmentVariable("GX_CONNECTION_DEFAULT", cs);
		Db = new NpgsqlConnection(cs);
		Db.Open();
		Exec(Db, File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "schema.sql")));
		// The PFX password is always "clave", while the stored password is the clave argument, so
		// only the default matches.
		Exec(Db, "INSERT INTO Empresa VALUES (@p0, @p1, @p2, @p3)", Empresa, Ruc, Cert(Ruc).Export(X509ContentType.Pfx, "clave"), clave);
	}

	public void Dispose() => Db.Dispose();

	public static X509Certificate2 Cert(long ruc)
	{
		using var rsa = RSA.Create(2048);
		// The RUC appears in the subject's SERIALNUMBER. Validity starts a day back, so the
		// certificate is already valid when used.
		var req = new CertificateRequest($"CN=Empresa {ruc}, SERIALNUMBER=RUC{ruc}", rsa, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
		return req.CreateSelfSigned(DateTimeOffset.Now.AddDays(-1), DateTimeOffset.Now.AddYears(1));
	}

	public static int Exec(NpgsqlConnection c, string sql, params object[] p)
	{
		using var cmd = new NpgsqlCommand(sql, c);
		// Null becomes DBNull here, which lets Attach store an empty attachment; Get does not do
		// this.
		for (int i = 0; i < p.Length; i++) cmd.Parameters.AddWithValue("p" + i, p[i] ?? DBNull.Value);
		return cmd.ExecuteNonQuery();
	}

	public object Get(string sql, params object[] p)
	{
		using var cmd = new NpgsqlCommand(sql, Db);
		for (int i = 0; i < p.Length; i++) cmd.Parameters.AddWithValue("p" + i, p[i]);
		// ExecuteScalar returns the first column of the first row. Npgsql gives long for count(*)
		// and short for smallint, hence 1L and (short)1 in the asserts.
		return cmd.ExecuteScalar();
	}

	public long Mail(string fileName, string xml)
	{
		mail++;
		Exec(Db, "INSERT INTO MailMensajesBody (MailMensajeId, EmpresaId, MailMensajeFrom, MailMensajeTo) VALUES (@p0, @p1, 'emisor@x.uy', 'cfe@empresa.uy')", mail, Empresa);
		// The first attachment of every mail gets id 1, and Attach adds further ones such as id 2.
		Attach(mail, 1, fileName, xml);
		return mail;
	}

	public void Attach(long mail, int id, string fileName, string xml)
	{
		// Name and extension are split at the last dot: "ACKSobre78.xml" gives "ACKSobre78" and
		// "xml".
		var dot = fileName.LastIndexOf('.');
		Exec(Db, "INSERT INTO MailMensajesBodyAttachments VALUES (@p0, @p1, @p2, @p3, @p4)", mail, id, fileName[..dot], fileName[(dot + 1)..],
			xml == null ? null : System.Text.Encoding.UTF8.GetBytes(xml));
	}

	/// <summary>
	/// D12 pads the RUC to 12 digits, which RucEmisor already has, and the name ends in _77.xml.
	/// </summary>
	public static string SobreFile => $"SOB_{RucEmisor:D12}_20261210_{IdEmisor}.xml";

	/// <summary>
	/// The defaults give a valid envelope. cert replaces the Caratula certificate, cfeCert signs
	/// only CFE 2, extra goes inside the Caratula after RUCEmisor, and cantCFE only changes the
	/// declared count, since two CFEs are always built.
	/// </summary>
	public static string Sobre(X509Certificate2 cert = null, int cantCFE = 2, X509Certificate2 cfeCert = null, string extra = "")
	{
		string b64(X509Certificate2 c) => Convert.ToBase64String((c ?? EmisorCert).RawData);
		// Each CFE is signed on its own and then wrapped in CFE_Adenda; CFE 1 is always signed
		// with EmisorCert.
		string cfe(int nro, X509Certificate2 c) => "<CFE_Adenda>" + Signed($"<CFE xmlns=\"http://cfe.dgi.gub.uy\" version=\"1.0\"><eFact><Encabezado><IdDoc><TipoCFE>111</TipoCFE><Serie>A</Serie><Nro>{nro}</Nro><FchEmis>2026-12-09</FchEmis></IdDoc>"
			+ $"<Emisor><RUCEmisor>{RucEmisor}</RUCEmisor><RznSoc>Emisor SA</RznSoc></Emisor><Receptor><TipoDocRecep>2</TipoDocRecep><DocRecep>{Ruc}</DocRecep><RznSocRecep>Empresa SA</RznSocRecep></Receptor>"
			+ $"<Totales><TpoMoneda>UYU</TpoMoneda><MntTotal>122.00</MntTotal><MntPagar>122.00</MntPagar></Totales></Encabezado></eFact>"
			+ "</CFE>", c ?? EmisorCert) + "</CFE_Adenda>";
		return $"<EnvioCFE_entreEmpresas xmlns=\"http://cfe.dgi.gub.uy\" version=\"1.0\"><Caratula><RutReceptor>{Ruc}</RutReceptor><RUCEmisor>{RucEmisor}</RUCEmisor>{extra}"
			+ $"<Idemisor>{IdEmisor}</Idemisor><CantCFE>{cantCFE}</CantCFE><Fecha>{Fecha}</Fecha><X509Certificate>{b64(cert)}</X509Certificate></Caratula>"
			+ cfe(1, null) + cfe(2, cfeCert) + "</EnvioCFE_entreEmpresas>";
	}

	// Each CFE carries its enveloped signature, as its emitter signs it.
	static string Signed(string xml, X509Certificate2 cert)
	{
		var doc = new XmlDocument { PreserveWhitespace = true };
		doc.LoadXml(xml);
		var signed = new SignedXml(doc) { SigningKey = cert.GetRSAPrivateKey() };
		// A Reference with an empty URI plus the enveloped transform covers the whole CFE except
		// the signature itself.
		var reference = new Reference("");
		reference.AddTransform(new XmlDsigEnvelopedSignatureTransform());
		signed.AddReference(reference);
		// Carrying the certificate in KeyInfo lets CheckSignature with no argument find the key.
		signed.KeyInfo.AddClause(new KeyInfoX509Data(cert));
		signed.ComputeSignature();
		// The signature goes in as the CFE's last child, which is where verifysignatures finds it
		// by name.
		doc.DocumentElement.AppendChild(doc.ImportNode(signed.GetXml(), true));
		return doc.DocumentElement.OuterXml;
	}

	// Receives a valid sobre of two CFEs; returns its SobreEEId.
	public long StoredSobre()
	{
		new GeneXus.Programs.procesarsobreee().execute(Empresa, Mail(SobreFile, Sobre()), out var msg, out var err);
		Assert.False(err, msg);
		// Assumes this is the only sobre in the database; otherwise the first row returned is
		// used.
		return (long)Get("SELECT SobreEEId FROM SobreEE");
	}

	public static void AssertSigned(string xml)
	{
		var doc = new XmlDocument { PreserveWhitespace = true };
		doc.LoadXml(xml);
		var signed = new SignedXml(doc);
		// Only the first Signature element is checked, using the key from its own KeyInfo.
		signed.LoadXml((XmlElement)doc.GetElementsByTagName("Signature", SignedXml.XmlDsigNamespaceUrl)[0]);
		Assert.True(signed.CheckSignature());
	}
}
