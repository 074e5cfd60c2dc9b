/*
 * Runs procesarsobreee on a received envelope and checks what it stores. An accepted envelope is
 * stored in AS with two external invoices, a signed ACK and the mail marked processed. A rejected
 * one is stored in BS with one motive row, a signed ACK naming that motive and no invoices.
 * Further tests cover a repeated envelope, a company certificate whose password fails, and an
 * attachment with no content.
 */
using GeneXus.Programs;

public class ProcesarSobreEETests
{
	[Fact]
	public void ValidSobreIsAcceptedStoredAndAcknowledged()
	{
		using var env = new Env();
		var mail = env.Mail(Env.SobreFile, Env.Sobre());
		new procesarsobreee().execute(Env.Empresa, mail, out var msg, out var err);
		Assert.False(err, msg);
		Assert.Equal("AS", env.Get("SELECT SobreEEEstado FROM SobreEE"));
		Assert.Equal(Env.IdEmisor, env.Get("SELECT SobreEEIdEmisor FROM SobreEE"));
		var ack = (string)env.Get("SELECT SobreEEACKSobre FROM SobreEE");
		Env.AssertSigned(ack);
		Assert.Contains("<Estado>AS</Estado>", ack);
		// 122 is the MntTotal each CFE of Env.Sobre declares.
		Assert.Equal(2L, env.Get("SELECT count(*) FROM FEFactura WHERE FEFacturaEsExterna = 1 AND FEEMIRUCEmisor = @p0 AND FETOTMntTotal = 122", Env.RucEmisor));
		// Each detail row points at its invoice by key, and both sides carry the same ordinal.
		Assert.Equal(2L, env.Get("SELECT count(*) FROM SobreEEDetalle d JOIN FEFactura f USING (EmpresaId, FEFacturaFechaAlta, FEFacturaCFEId) WHERE f.FENroOrdIdEE = d.FENroOrdIdEE"));
		Assert.Equal((short)1, env.Get("SELECT MailMensajeProcesado FROM MailMensajesBody"));
	}

	[Theory]
	[InlineData("S01", "name")]
	[InlineData("S02", "certRuc")]
	[InlineData("S04", "xsd")]
	[InlineData("S04", "forged")]
	[InlineData("S05", "count")]
	[InlineData("S06", "cfeCert")]
	public void RejectedSobreIsStoredInBSWithItsMotiveAndASignedAck(string motivo, string fault)
	{
		using var env = new Env();
		// Each fault breaks one part. name uses a file name off the SOB_ pattern, certRuc puts
		// another RUC's certificate in the Caratula, xsd adds an element and count declares 3 CFEs
		// for 2. forged edits MntTotal in every CFE after signing, and cfeCert signs CFE 2 with
		// another key.
		var xml = fault switch
		{
			"certRuc" => Env.Sobre(cert: Env.OtroCert),
			"xsd" => Env.Sobre(extra: "<Otro>1</Otro>"),
			"forged" => Env.Sobre().Replace("<MntTotal>122.00</MntTotal>", "<MntTotal>1.00</MntTotal>"),
			"count" => Env.Sobre(cantCFE: 3),
			"cfeCert" => Env.Sobre(cfeCert: Env.OtroCert),
			_ => Env.Sobre(),
		};
		var mail = env.Mail(fault == "name" ? "sobre.xml" : Env.SobreFile, xml);
		new procesarsobreee().execute(Env.Empresa, mail, out var msg, out var err);
		Assert.True(err);
		Assert.Contains(motivo, msg);
		Assert.Equal("BS", env.Get("SELECT SobreEEEstado FROM SobreEE"));
		Assert.Equal(motivo, env.Get("SELECT SobreEEMotivo FROM SobreEERechazo"));
		var ack = (string)env.Get("SELECT SobreEEACKSobre FROM SobreEE");
		Env.AssertSigned(ack);
		Assert.Contains($"<Motivo>{motivo}</Motivo>", ack);
		// A rejected envelope creates no invoices.
		Assert.Equal(0L, env.Get("SELECT count(*) FROM FEFactura"));
	}

	[Fact]
	public void SameSobreAgainIsRefused()
	{
		using var env = new Env();
		env.StoredSobre();
		new procesarsobreee().execute(Env.Empresa, env.Mail(Env.SobreFile, Env.Sobre()), out var msg, out var err);
		Assert.True(err);
		Assert.Contains("Sobre ya fue dado de alta", msg);
		// The second run adds neither a sobre nor invoices.
		Assert.Equal(1L, env.Get("SELECT count(*) FROM SobreEE"));
		Assert.Equal(2L, env.Get("SELECT count(*) FROM FEFactura"));
	}

	[Fact]
	public void CompanyCertificateThatCannotBeLoadedLeavesTheMailInError()
	{
		// Env stores "otra" as the password while the PFX was exported with "clave", so the
		// company certificate cannot be opened.
		using var env = new Env(clave: "otra");
		var mail = env.Mail(Env.SobreFile, Env.Sobre());
		new procesarsobreee().execute(Env.Empresa, mail, out var msg, out var err);
		Assert.True(err);
		Assert.Equal(0L, env.Get("SELECT count(*) FROM SobreEE"));
		// The error flag and the same message returned to the caller are written to the mail row.
		Assert.Equal((short)1, env.Get("SELECT MailMensajeErrorBool FROM MailMensajesBody WHERE MailMensajeId = @p0", mail));
		Assert.Equal(msg, env.Get("SELECT MailMensajeError FROM MailMensajesBody WHERE MailMensajeId = @p0", mail));
	}

	[Fact]
	public void MailWithoutAttachmentIsMarkedEmpty()
	{
		using var env = new Env();
		// A null xml stores NULL as the attachment content.
		var mail = env.Mail(Env.SobreFile, null);
		new procesarsobreee().execute(Env.Empresa, mail, out _, out _);
		Assert.Equal("Archivo Vacio", env.Get("SELECT MailMensajeError FROM MailMensajesBody WHERE MailMensajeId = @p0", mail));
		Assert.Equal(0L, env.Get("SELECT count(*) FROM SobreEE"));
	}
}
