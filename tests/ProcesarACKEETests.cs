/*
 * Drives procesaracksobreee and procesarackcfeee against a sobre stored through Env.StoredSobre
 * and checks the rows they write. Each test feeds the ACK XML as a mail attachment. AckSobre
 * builds an envelope-level ACK in state BS with motives S02 and S05. AckCfe builds a per-CFE ACK
 * with ordinal 1 in AE and a chosen second ordinal in BE with motive E05. The tests cover a
 * matching ACK, an IDEmisor with no stored sobre, two ACKs in one mail, and an ordinal the sobre
 * lacks.
 */
using GeneXus.Programs;

// The ACKs name the stored sobre by its IDEmisor, with RUCEmisor the company's RUC and RUCReceptor the sobre's emitter.
public class ProcesarACKEETests
{
	/// <summary>
	/// Shared by both builders, so every ACK carries the same RUC pair and only IDEmisor varies
	/// between tests.
	/// </summary>
	static readonly string Caratula = $"<RUCReceptor>{Env.RucEmisor}</RUCReceptor><RUCEmisor>{Env.Ruc}</RUCEmisor>";

	/// <summary>
	/// Internal so the mail-dispatch test can reuse it; any idEmisor other than Env.IdEmisor (77),
	/// such as 78, matches no stored sobre.
	/// </summary>
	internal static string AckSobre(long idEmisor) =>
		$"<ACKSobre xmlns=\"http://cfe.dgi.gub.uy\" version=\"1.0\"><Caratula>{Caratula}<IDRespuesta>5</IDRespuesta><NomArch>{Env.SobreFile}</NomArch>"
		+ $"<FecHRecibido>{Env.Fecha}</FecHRecibido><IDEmisor>{idEmisor}</IDEmisor><IDReceptor>9</IDReceptor><CantidadCFE>2</CantidadCFE><Tmst>{Env.Fecha}</Tmst></Caratula>"
		+ "<Detalle><Estado>BS</Estado><MotivosRechazo><Motivo>S02</Motivo><Glosa>RUC</Glosa></MotivosRechazo>"
		+ "<MotivosRechazo><Motivo>S05</Motivo><Glosa>Cantidad</Glosa></MotivosRechazo></Detalle></ACKSobre>";

	/// <summary>
	/// ordinal2 lets a test name an ordinal beyond the two CFEs of the stored sobre, as 3 does
	/// below.
	/// </summary>
	static string AckCfe(int ordinal2, long idEmisor = Env.IdEmisor) =>
		$"<ACKCFE xmlns=\"http://cfe.dgi.gub.uy\"><Caratula>{Caratula}<IDEmisor>{idEmisor}</IDEmisor><NomArch>{Env.SobreFile}</NomArch></Caratula>"
		+ "<ACKCFE_Det><Nro_ordinal>1</Nro_ordinal><Estado>AE</Estado></ACKCFE_Det>"
		+ $"<ACKCFE_Det><Nro_ordinal>{ordinal2}</Nro_ordinal><Estado>BE</Estado><MotivosRechazoCF><Motivo>E05</Motivo><Glosa>Formato</Glosa><Detalle>Falta MntTotal</Detalle></MotivosRechazoCF></ACKCFE_Det></ACKCFE>";

	[Fact]
	public void AckSobreInBSReplacesTheRejectionsAndMarksTheCFEs()
	{
		using var env = new Env();
		var sobre = env.StoredSobre();
		// A prior S07 rejection; the assertion on SobreEERechazo shows the ACK replaces the rows
		// rather than adding to them.
		Env.Exec(env.Db, "INSERT INTO SobreEERechazo VALUES (@p0, @p1, 'S07', 'anterior')", Env.Empresa, sobre);
		new procesaracksobreee().execute(Env.Empresa, env.Mail("ACKSobre.xml", AckSobre(Env.IdEmisor)), out var msg, out var err);
		Assert.False(err, msg);
		Assert.Equal("BS", env.Get("SELECT SobreEEEstado FROM SobreEE"));
		// The ACK sets both received flags and is kept as text, checked here by its S05 motive.
		Assert.Equal(1L, env.Get("SELECT count(*) FROM SobreEE WHERE SobreEEACKSobreRecGen = 1 AND SobreEEACKCFERecGen = 1 AND SobreEEACKSobre LIKE '%<Motivo>S05</Motivo>%'"));
		Assert.Equal("S02,S05", env.Get("SELECT string_agg(SobreEEMotivo, ',' ORDER BY SobreEEMotivo) FROM SobreEERechazo"));
		// Both CFEs of the sobre take the sobre's BS state.
		Assert.Equal("BS,BS", env.Get("SELECT string_agg(FEEstadoEntreEmpresas, ',') FROM FEFactura"));
	}

	[Fact]
	public void AckSobreForNoStoredSobreIsAnError()
	{
		using var env = new Env();
		env.StoredSobre();
		new procesaracksobreee().execute(Env.Empresa, env.Mail("ACKSobre.xml", AckSobre(78)), out var msg, out var err);
		Assert.True(err);
		Assert.Equal("No se encontro el sobre", msg);
		// The stored sobre keeps the AS it got when accepted.
		Assert.Equal("AS", env.Get("SELECT SobreEEEstado FROM SobreEE"));
	}

	[Fact]
	public void AckSobreForNoStoredSobreAfterAnotherInTheSameMailLeavesThatSobreAlone()
	{
		using var env = new Env();
		env.StoredSobre();
		var mail = env.Mail("ACKSobre.xml", AckSobre(Env.IdEmisor));
		// The second attachment swaps S05 for S07, so rows from it would show S07; S02,S05 proves
		// only the first attachment was applied, even though the run ends in error.
		env.Attach(mail, 2, "ACKSobre78.xml", AckSobre(78).Replace("S05", "S07"));
		new procesaracksobreee().execute(Env.Empresa, mail, out var msg, out var err);
		Assert.True(err);
		Assert.Equal("No se encontro el sobre", msg);
		Assert.Equal("S02,S05", env.Get("SELECT string_agg(SobreEEMotivo, ',' ORDER BY SobreEEMotivo) FROM SobreEERechazo"));
	}

	// The first ACKCFE of the mail ends on an E02; the second is judged on its own: found, it marks its CFEs; not found, none.
	[Theory]
	[InlineData(Env.IdEmisor, "BE,BE")]
	[InlineData(78L, "AE,BE")]
	public void SecondAckCfeOfAMailIsJudgedOnItsOwn(long idEmisor, string estados)
	{
		using var env = new Env();
		env.StoredSobre();
		// The first ACK carries E02 instead of E05 for ordinal 2.
		var mail = env.Mail("ACKCFE.xml", AckCfe(2).Replace("E05", "E02"));
		// The second ACK turns ordinal 1 to BE, so "BE,BE" can only come from it being applied.
		env.Attach(mail, 2, "ACKCFE2.xml", AckCfe(2, idEmisor).Replace("<Estado>AE</Estado>", "<Estado>BE</Estado>"));
		new procesarackcfeee().execute(Env.Empresa, mail, out var msg, out var err);
		// The error flag follows only the unknown IDEmisor; the E02 in the first ACK does not
		// raise it by itself.
		Assert.Equal(idEmisor != Env.IdEmisor, err);
		Assert.Equal(estados, env.Get("SELECT string_agg(FEEstadoEntreEmpresas, ',' ORDER BY FENroOrdIdEE) FROM FEFactura"));
	}

	[Fact]
	public void AckCfeMarksEachCFEAndStoresTheMotive()
	{
		using var env = new Env();
		env.StoredSobre();
		new procesarackcfeee().execute(Env.Empresa, env.Mail("ACKCFE.xml", AckCfe(2)), out var msg, out var err);
		Assert.False(err, msg);
		// The whole ACKCFE is stored on the sobre and its received flag is set.
		Assert.Equal(1L, env.Get("SELECT count(*) FROM SobreEE WHERE SobreEEACKCFERecGen = 1 AND SobreEEACKCFE LIKE '%ACKCFE_Det%'"));
		Assert.Equal("AE,BE", env.Get("SELECT string_agg(FEEstadoEntreEmpresas, ',' ORDER BY FENroOrdIdEE) FROM FEFactura"));
		// Motive, glosa and detail of ordinal 2 are stored as separate columns, joined here with
		// spaces.
		Assert.Equal("E05 Formato Falta MntTotal", env.Get("SELECT FERechazoEEMotivo || ' ' || FERechazoEEGlosa || ' ' || FERechazoEEDescripcion FROM FacturaElectronicaMotivoDeRecE JOIN FEFactura ON FERechazoEECFEId = FEFacturaCFEId WHERE FENroOrdIdEE = 2"));
	}

	[Fact]
	public void AckCfeForAnOrdinalNotInTheSobreIsAnError()
	{
		using var env = new Env();
		env.StoredSobre();
		new procesarackcfeee().execute(Env.Empresa, env.Mail("ACKCFE.xml", AckCfe(3)), out var msg, out var err);
		Assert.True(err);
		Assert.Equal("No se encontro el comprobante", msg);
		// The E05 of ordinal 3 has no CFE to attach to, so no motive row is written.
		Assert.Equal(0L, env.Get("SELECT count(*) FROM FacturaElectronicaMotivoDeRecE"));
	}
}
