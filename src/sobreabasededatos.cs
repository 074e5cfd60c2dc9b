/*
 * Saves each CFE in an XML envelope as a new FEFactura row and links it to the given SobreEEId
 * through a SobreEEDetalle row. execute copies the inputs, initialize builds the buffers and the
 * cursor provider, and executePrivate parses the XML and reads the highest FEFacturaCFEId already
 * stored for the company on today's server date. For each CFE_Adenda it then assigns the next id
 * and ordinal and runs both inserts. The ids written are returned in a collection, and the first
 * failing insert stops the loop and sets the error flag and message.
 */
using System;
using System.Xml;
using GeneXus.Application;
using GeneXus.Data;
using GeneXus.Data.NTier;
using GeneXus.Procedure;
using GeneXus.Utils;
namespace GeneXus.Programs
{
	public class sobreabasededatos : GXProcedure
	{
		/// <summary>
		/// Works on the caller's context and its "Default" data store; with IsMain false, cleanup
		/// leaves connections open for the caller.
		/// </summary>
		public sobreabasededatos( IGxContext context )
		{
			this.context = context;
			IsMain = false;
			dsDefault = context.GetDataStore("Default");
		}

		public void execute( long aP0_empresaId ,
		                     long aP1_sobreEEId ,
		                     string aP2_xml ,
		                     out IGxCollection aP3_colFecabid ,
		                     out string aP4_errorMsg ,
		                     out bool aP5_errorBase ,
		                     ref short aP6_p1 ,
		                     ref string aP7_p2 ,
		                     ref long aP8_p3 ,
		                     ref string aP9_p4 )
		{
			this.AV8empresaId = aP0_empresaId;
			this.AV9sobreEEId = aP1_sobreEEId;
			this.AV10xml = aP2_xml;
			this.AV12errorMsg = "" ;
			this.AV13errorBase = false ;
			// Must run before executePrivate, because it creates the XML document, the result
			// collection and the cursor provider that the loop uses.
			initialize();
			executePrivate();
			// Outputs are copied only after executePrivate returns; on error the collection holds
			// the ids of CFEs that passed before the failing one.
			aP3_colFecabid=this.AV11colFecabid;
			aP4_errorMsg=this.AV12errorMsg;
			aP5_errorBase=this.AV13errorBase;
		}

		void executePrivate( )
		{
			// Only the date part is kept, so ids are numbered per company per server date. For
			// example, if the maximum stored for today is 41, three CFE_Adenda elements get 42, 43
			// and 44.
			AV14FechaAlta = DateTimeUtil.ServerNow( context, "DEFAULT").Date;
			AV15doc.LoadXml(AV10xml);
			AV16nro = 0;
			/* Using cursor P004E2 */
			pr_default.execute(0, new Object[] {AV8empresaId, AV14FechaAlta});
			A3FECabId = P004E2_A40000GXC1[0];
			pr_default.close(0);
			// Matches CFE_Adenda elements by local name and namespace at any depth, in document
			// order, and that order fixes the ordinal each CFE receives.
			foreach ( XmlElement AV17CFE_Adenda in AV15doc.GetElementsByTagName("CFE_Adenda", "http://cfe.dgi.gub.uy") )
			{
				AV18CFE = AV17CFE_Adenda["CFE", "http://cfe.dgi.gub.uy"];
				// The ordinal starts at 1 for the first CFE and feeds both FENroOrdIdEE and the
				// error message.
				AV16nro = (short)(AV16nro+1);
				A3FECabId = (long)(A3FECabId+1);
				A1EmpresaId = AV8empresaId;
				A2FEFechaAlta = AV14FechaAlta;
				A236SobreEEId = AV9sobreEEId;
				A341FENroOrdIdEE = AV16nro;
				A310FEFacturaEsExterna = 1;
				A156FEXMLFirmadoSinSobre = AV18CFE.OuterXml;
				// Text is parsed with "." as the decimal separator and then cast to the column
				// type, so "101" becomes the short 101.
				A4FEIDDocTipoCFE = (short)(NumberUtil.Val( S111( "TipoCFE"), "."));
				A5FEIDDocSerie = S111( "Serie");
				A6FEIDDocNro = (int)(NumberUtil.Val( S111( "Nro"), "."));
				new prcstringdgiafechav2(context ).execute(  S111( "FchEmis"), out  A7FEIDDocFchEmis) ;
				A14FEEMIRUCEmisor = (long)(NumberUtil.Val( S111( "RUCEmisor"), "."));
				A15FEEMIRznSoc = S111( "RznSoc");
				A25FERECTipoDocRecep = (short)(NumberUtil.Val( S111( "TipoDocRecep"), "."));
				A27FERECDocRecep = S111( "DocRecep");
				A28FERECRznSocRecep = S111( "RznSocRecep");
				A34FETOTTpoMoneda = S111( "TpoMoneda");
				A48FETOTMntTotal = NumberUtil.Val( S111( "MntTotal"), ".");
				A55FETOTMntPagar = NumberUtil.Val( S111( "MntPagar"), ".");
				/* Using cursor P004E3 */
				pr_default.execute(1, new Object[] {A1EmpresaId, A2FEFechaAlta, A3FECabId, A236SobreEEId, A4FEIDDocTipoCFE, A5FEIDDocSerie, A6FEIDDocNro, A7FEIDDocFchEmis, A14FEEMIRUCEmisor, A15FEEMIRznSoc, A25FERECTipoDocRecep, A27FERECDocRecep, A28FERECRznSocRecep, A34FETOTTpoMoneda, A48FETOTMntTotal, A55FETOTMntPagar, A156FEXMLFirmadoSinSobre, A341FENroOrdIdEE, A310FEFacturaEsExterna});
				pr_default.close(1);
				// Marks the table as changed in the smart cache so cached reads of it are
				// refreshed.
				dsDefault.SmartCacheProvider.SetUpdated("FEFactura");
				/* Using cursor P004E4 */
				pr_default.execute(2, new Object[] {A1EmpresaId, A236SobreEEId, A341FENroOrdIdEE, A2FEFechaAlta, A3FECabId, A310FEFacturaEsExterna});
				pr_default.close(2);
				dsDefault.SmartCacheProvider.SetUpdated("SobreEEDetalle");
				// Status is checked only after both inserts, so the SobreEEDetalle insert is still
				// attempted when the FEFactura insert reports 1.
				if ( ( pr_default.getStatus(1) == 1 ) || ( pr_default.getStatus(2) == 1 ) )
				{
					AV13errorBase = true;
					// The ordinal is formatted to width 4 and trimmed, so the third CFE ends the
					// message with "CFE 3".
					AV12errorMsg = "No se pudo grabar el CFE " + StringUtil.Trim( StringUtil.Str( (decimal)(AV16nro), 4, 0));
					break;
				}
				// Added only after both inserts pass the status check.
				AV11colFecabid.Add((double)(A3FECabId), 0);
			}
			cleanup();
		}

		protected string S111( string AV19tag )
		{
			// The "*" namespace matches the tag in any namespace among all descendants of the
			// current CFE. The first match in document order wins, and a missing tag yields "". A
			// tag such as RUCEmisor therefore takes its value from whichever section holds it
			// first.
			return AV18CFE.GetElementsByTagName(AV19tag, "*").Item(0)?.InnerText ?? "";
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
			AV11colFecabid = new GxSimpleCollection();
			AV15doc = new XmlDocument();
			P004E2_A40000GXC1 = new long[1] ;
			// The three inner arrays line up with cursors 0, 1 and 2; only the SELECT has an
			// output buffer.
			pr_default = new DataStoreProvider(context, new sobreabasededatos__default(),
				new Object[][] {
					new Object[] {
					P004E2_A40000GXC1
					}
					, new Object[] {
					}
					, new Object[] {
					}
				}
			);
			context.Gx_err = 0;
		}

		private short AV16nro ;
		private short A341FENroOrdIdEE ;
		private short A310FEFacturaEsExterna ;
		private short A4FEIDDocTipoCFE ;
		private short A25FERECTipoDocRecep ;
		private int A6FEIDDocNro ;
		private long AV8empresaId ;
		private long AV9sobreEEId ;
		private long A1EmpresaId ;
		private long A3FECabId ;
		private long A236SobreEEId ;
		private long A14FEEMIRUCEmisor ;
		private decimal A48FETOTMntTotal ;
		private decimal A55FETOTMntPagar ;
		private DateTime AV14FechaAlta ;
		private DateTime A2FEFechaAlta ;
		private DateTime A7FEIDDocFchEmis ;
		private bool AV13errorBase ;
		private string AV10xml ;
		private string AV12errorMsg ;
		private string A156FEXMLFirmadoSinSobre ;
		private string A5FEIDDocSerie ;
		private string A15FEEMIRznSoc ;
		private string A27FERECDocRecep ;
		private string A28FERECRznSocRecep ;
		private string A34FETOTTpoMoneda ;
		private XmlDocument AV15doc ;
		private XmlElement AV18CFE ;
		private IGxCollection AV11colFecabid ;
		private IGxDataStore dsDefault ;
		private IDataStoreProvider pr_default ;
		private long[] P004E2_A40000GXC1 ;
	}

	public class sobreabasededatos__default : DataStoreHelperBase, IDataStoreHelper
	{
		public ICursor[] getCursors( )
		{
			// Array positions here are the indexes used by pr_default.execute: 0 reads, and 1 and
			// 2 insert.
			cursorDefinitions();
			return new Cursor[] {
				new ForEachCursor(def[0])
				,new UpdateCursor(def[1])
				,new UpdateCursor(def[2])
			};
		}

		/// <summary>
		/// Static, so the definitions are built on first use and shared by every instance.
		/// </summary>
		private static CursorDef[] def;
		private void cursorDefinitions( )
		{
			if ( def == null )
			{
				Object[] prmP004E2;
				prmP004E2 = new Object[] {
				new ParDef("@AV8empresaId",GXType.Int64,10,0) ,
				new ParDef("@AV14FechaAlta",GXType.Date,8,0)
				};
				Object[] prmP004E3;
				// The parameter order must match the value array passed to cursor 1 in
				// executePrivate. The sizes bound the data: FEIDDocSerie is VarChar 2, and the
				// amounts have 17 digits with 2 decimals.
				prmP004E3 = new Object[] {
				new ParDef("@EmpresaId",GXType.Int64,10,0) ,
				new ParDef("@FEFacturaFechaAlta",GXType.Date,8,0) ,
				new ParDef("@FEFacturaCFEId",GXType.Int64,10,0) ,
				new ParDef("@SobreEEId",GXType.Int64,10,0) ,
				new ParDef("@FEIDDocTipoCFE",GXType.Int16,3,0) ,
				new ParDef("@FEIDDocSerie",GXType.VarChar,2,0) ,
				new ParDef("@FEIDDocNro",GXType.Int32,7,0) ,
				new ParDef("@FEIDDocFchEmis",GXType.Date,8,0) ,
				new ParDef("@FEEMIRUCEmisor",GXType.Int64,12,0) ,
				new ParDef("@FEEMIRznSoc",GXType.VarChar,150,0) ,
				new ParDef("@FERECTipoDocRecep",GXType.Int16,2,0) ,
				new ParDef("@FERECDocRecep",GXType.VarChar,20,0) ,
				new ParDef("@FERECRznSocRecep",GXType.VarChar,150,0) ,
				new ParDef("@FETOTTpoMoneda",GXType.VarChar,3,0) ,
				new ParDef("@FETOTMntTotal",GXType.Number,17,2) ,
				new ParDef("@FETOTMntPagar",GXType.Number,17,2) ,
				new ParDef("@FEXMLFirmadoSinSobre",GXType.LongVarChar,2097152,0) ,
				new ParDef("@FENroOrdIdEE",GXType.Int16,4,0) ,
				new ParDef("@FEFacturaEsExterna",GXType.Int16,1,0)
				};
				Object[] prmP004E4;
				prmP004E4 = new Object[] {
				new ParDef("@EmpresaId",GXType.Int64,10,0) ,
				new ParDef("@SobreEEId",GXType.Int64,10,0) ,
				new ParDef("@FENroOrdIdEE",GXType.Int16,4,0) ,
				new ParDef("@FEFacturaFechaAlta",GXType.Date,8,0) ,
				new ParDef("@FEFacturaCFEId",GXType.Int64,10,0) ,
				new ParDef("@FEFacturaEsExterna",GXType.Int16,1,0)
				};
				// Each insert runs between SAVEPOINT gxupdate and RELEASE gxupdate within a single
				// command text.
				def= new CursorDef[] {
					new CursorDef("P004E2", "SELECT MAX(FEFacturaCFEId) FROM FEFactura WHERE EmpresaId = @AV8empresaId and FEFacturaFechaAlta = @AV14FechaAlta ",true, GxErrorMask.GX_NOMASK, false, this,prmP004E2,1, GxCacheFrequency.OFF ,false,false )
					,new CursorDef("P004E3", "SAVEPOINT gxupdate;INSERT INTO FEFactura(EmpresaId, FEFacturaFechaAlta, FEFacturaCFEId, SobreEEId, FEIDDocTipoCFE, FEIDDocSerie, FEIDDocNro, FEIDDocFchEmis, FEEMIRUCEmisor, FEEMIRznSoc, FERECTipoDocRecep, FERECDocRecep, FERECRznSocRecep, FETOTTpoMoneda, FETOTMntTotal, FETOTMntPagar, FEXMLFirmadoSinSobre, FENroOrdIdEE, FEFacturaEsExterna) VALUES(@EmpresaId, @FEFacturaFechaAlta, @FEFacturaCFEId, @SobreEEId, @FEIDDocTipoCFE, @FEIDDocSerie, @FEIDDocNro, @FEIDDocFchEmis, @FEEMIRUCEmisor, @FEEMIRznSoc, @FERECTipoDocRecep, @FERECDocRecep, @FERECRznSocRecep, @FETOTTpoMoneda, @FETOTMntTotal, @FETOTMntPagar, @FEXMLFirmadoSinSobre, @FENroOrdIdEE, @FEFacturaEsExterna);RELEASE gxupdate", GxErrorMask.GX_NOMASK,prmP004E3)
					,new CursorDef("P004E4", "SAVEPOINT gxupdate;INSERT INTO SobreEEDetalle(EmpresaId, SobreEEId, FENroOrdIdEE, FEFacturaFechaAlta, FEFacturaCFEId, FEFacturaEsExterna) VALUES(@EmpresaId, @SobreEEId, @FENroOrdIdEE, @FEFacturaFechaAlta, @FEFacturaCFEId, @FEFacturaEsExterna);RELEASE gxupdate", GxErrorMask.GX_NOMASK,prmP004E4)
				};
			}
		}

	}

}
