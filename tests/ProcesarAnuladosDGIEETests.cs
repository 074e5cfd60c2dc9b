/*
 * Feeds DGI notices of CFEs annulled on rejection to procesaranuladosdgiee, one notice per mail,
 * against a stored sobre of CFEs 1 and 2. It checks the notice header and line rows, the CFE
 * states and the stored motives.
 */
using GeneXus.Programs;

public class ProcesarAnuladosDGIEETests
{
	/// <summary>
	/// Values derive from nro: Aviso(2) gives IdComunicacion 902, NroCFE 2 and motive E02, and
	/// Aviso(3) names a CFE the stored sobre lacks.
	/// </summary>
	internal static string Aviso(int nro) =>
		$"<CFEs_Anulados_x_RechazoDGI xmlns=\"http://cfe.dgi.gub.uy\"><Caratula><RUCEmisor>{Env.RucEmisor}</RUCEmisor><RUCReceptor>{Env.Ruc}</RUCReceptor>"
		+ $"<CantCFEAnulados>1</CantCFEAnulados><IdComunicacion>{900 + nro}</IdComunicacion></Caratula><CFEAnulado><TipoCFE>111</TipoCFE><Serie>A</Serie>"
		+ $"<NroCFE>{nro}</NroCFE><FechaCFE>2026-12-09</FechaCFE><Motivo_Cod>E0{nro}</Motivo_Cod><Motivo_Glosa>Anulado {nro}</Motivo_Glosa></CFEAnulado></CFEs_Anulados_x_RechazoDGI>";

	[Fact]
	public void EachNoticeIsNumberedAndAnnulsItsCFE()
	{
		using var env = new Env();
		env.StoredSobre();
		foreach (var nro in new[] { 1, 2 })
		{
			new procesaranuladosdgiee().execute(Env.Empresa, env.Mail("anulados.xml", Aviso(nro)), out var msg, out var err);
			Assert.False(err, msg);
		}
		// RechazosDGIEEId runs 1, 2 per notice, apart from the IdComunicacion each notice carries.
		Assert.Equal("1:901,2:902", env.Get("SELECT string_agg(RechazosDGIEEId || ':' || RechazosDGIEEIdComunicacion, ',' ORDER BY RechazosDGIEEId) FROM RechazosDGIEE"));
		Assert.Equal("1:1:2026-12-09,2:2:2026-12-09", env.Get("SELECT string_agg(RechazosDGIEEId || ':' || RechazosDGIEELinNroCFE || ':' || RechazosDGIEELinFechaCFE, ',' ORDER BY RechazosDGIEEId) FROM RechazosDGIEECFE"));
		// Each annulled CFE moves to BE.
		Assert.Equal("BE,BE", env.Get("SELECT string_agg(FEEstadoEntreEmpresas, ',') FROM FEFactura"));
		Assert.Equal("1:E01,2:E02", env.Get("SELECT string_agg(FEIDDocNro || ':' || FERechazoEEMotivo, ',' ORDER BY FEIDDocNro) FROM FacturaElectronicaMotivoDeRecE JOIN FEFactura ON FERechazoEECFEId = FEFacturaCFEId"));
	}

	[Fact]
	public void NoticeForACFENotStoredIsAnError()
	{
		using var env = new Env();
		env.StoredSobre();
		new procesaranuladosdgiee().execute(Env.Empresa, env.Mail("anulados.xml", Aviso(3)), out var msg, out var err);
		Assert.True(err);
		Assert.Equal("No se encontro el comprobante", msg);
		// No motive row is written for a CFE that is not found.
		Assert.Equal(0L, env.Get("SELECT count(*) FROM FacturaElectronicaMotivoDeRecE"));
	}
}
