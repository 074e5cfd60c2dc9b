/*
 * Runs the mail dispatcher aprocesoprocesarcorreosee over three pending mails: a sobre, an
 * ACKSobre and an annulment notice. It checks that each reaches its processor once. A second class
 * loads a stored invoice through the facturaelectronica_bc business component and checks its
 * company rule.
 */
using GeneXus.Application;
using GeneXus.Programs;

public class ProcesoProcesarCorreosEETests
{
	[Fact]
	public void PendingMailsGoToTheirProcessorsOnce()
	{
		using var env = new Env();
		env.Mail(Env.SobreFile, Env.Sobre());
		env.Mail("ACKSobre.xml", ProcesarACKEETests.AckSobre(Env.IdEmisor));
		env.Mail("anulados.xml", ProcesarAnuladosDGIEETests.Aviso(1));
		new aprocesoprocesarcorreosee().execute();
		Assert.Equal(3L, env.Get("SELECT count(*) FROM MailMensajesBody WHERE MailMensajeProcesado = 1 AND MailMensajeErrorBool = 0"));
		Assert.Equal("BS", env.Get("SELECT SobreEEEstado FROM SobreEE"));
		// CFE 1 ends in BE from the notice, over the BS that the ACKSobre gives both CFEs.
		Assert.Equal("1:BE,2:BS", env.Get("SELECT string_agg(FENroOrdIdEE || ':' || FEEstadoEntreEmpresas, ',' ORDER BY FENroOrdIdEE) FROM FEFactura"));
		// A second run finds nothing pending, so neither the sobre nor the notice is stored again.
		new aprocesoprocesarcorreosee().execute();
		Assert.Equal(1L, env.Get("SELECT count(*) FROM SobreEE"));
		Assert.Equal(1L, env.Get("SELECT count(*) FROM RechazosDGIEE"));
	}
}

public class FacturaElectronicaBCTests
{
	[Fact]
	public void LoadsAStoredInvoiceAndChecksItsCompany()
	{
		using var env = new Env();
		env.StoredSobre();
		// The invoice key includes its stored FEFacturaFechaAlta, so the date is read back rather
		// than rebuilt.
		var fecha = (DateTime)env.Get("SELECT FEFacturaFechaAlta::timestamp FROM FEFactura LIMIT 1");
		var bc = new facturaelectronica_bc(new GxContext());
		bc.LoadKey(new object[] { Env.Empresa, fecha, 1L });
		// An existing key loads in UPD mode, and the missing CFEId 99 in INS mode.
		Assert.Equal("UPD", bc.GetMode());
		bc.Check();
		Assert.True(bc.Success());
		bc.LoadKey(new object[] { Env.Empresa, fecha, 99L });
		Assert.Equal("INS", bc.GetMode());
		// Env creates only company 1, so an invoice moved to EmpresaId 2 has no company and Check
		// fails.
		Env.Exec(env.Db, "UPDATE FEFactura SET EmpresaId = 2 WHERE FEFacturaCFEId = 1");
		bc.LoadKey(new object[] { 2L, fecha, 1L });
		bc.Check();
		Assert.False(bc.Success());
	}
}
