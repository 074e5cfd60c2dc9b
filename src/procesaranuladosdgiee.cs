/*
 * Reads the attachments of one mail message of a company, and for each attachment that names a
 * file loads it as XML, checks it against a configured schema and parses it into a list of voided
 * CFEs. A parsed document adds one RechazosDGIEE header row and, for each listed CFE, a line row.
 * It also sets "BE" on the matching external FEFactura rows whose receiver RUC matches, and adds a
 * motive row for the matched invoice. Problems are reported through the errorMsg and error
 * outputs, and cleanup commits the data stores at the end. The cursor indexes 0 to 5 used here
 * follow the order declared in procesaranuladosdgiee__default.
 */
using System;
using GeneXus.Application;
using GeneXus.Data;
using GeneXus.Data.NTier;
using GeneXus.Procedure;
using GeneXus.Utils;
namespace GeneXus.Programs
{
	public class procesaranuladosdgiee : GXProcedure
	{
		/// <summary>
		/// Standalone construction owns its context and default data store, and IsMain makes
		/// cleanup close the connections.
		/// </summary>
		public procesaranuladosdgiee( )
		{
			context = new GxContext( );
			DataStoreUtil.LoadDataStores( context);
			dsDefault = context.GetDataStore("Default");
			IsMain = true;
			context.SetDefaultTheme("Classic");
		}

		/// <summary>
		/// Uses the caller's context and data store, so connections stay open after cleanup.
		/// </summary>
		public procesaranuladosdgiee( IGxContext context )
		{
			this.context = context;
			IsMain = false;
			dsDefault = context.GetDataStore("Default");
		}

		public void release( )
		{
		}

		public void execute( long aP0_empresaID ,
		                     long aP1_MailMensajeId ,
		                     out string aP2_errorMsg ,
		                     out bool aP3_error )
		{
			this.AV9empresaID = aP0_empresaID;
			this.AV16MailMensajeId = aP1_MailMensajeId;
			this.AV17errorMsg = "" ;
			this.AV10error = false ;
			initialize();
			executePrivate();
			aP2_errorMsg=this.AV17errorMsg;
			aP3_error=this.AV10error;
		}

		/// <summary>
		/// Runs the same steps as execute but returns the error flag, and hands back only the
		/// message as an out parameter.
		/// </summary>
		public bool executeUdp( long aP0_empresaID ,
		                        long aP1_MailMensajeId ,
		                        out string aP2_errorMsg )
		{
			this.AV9empresaID = aP0_empresaID;
			this.AV16MailMensajeId = aP1_MailMensajeId;
			this.AV17errorMsg = "" ;
			this.AV10error = false ;
			initialize();
			executePrivate();
			aP2_errorMsg=this.AV17errorMsg;
			aP3_error=this.AV10error;
			return AV10error ;
		}

		public void executeSubmit( long aP0_empresaID ,
		                           long aP1_MailMensajeId ,
		                           out string aP2_errorMsg ,
		                           out bool aP3_error )
		{
			procesaranuladosdgiee objprocesaranuladosdgiee;
			objprocesaranuladosdgiee = new procesaranuladosdgiee();
			objprocesaranuladosdgiee.AV9empresaID = aP0_empresaID;
			objprocesaranuladosdgiee.AV16MailMensajeId = aP1_MailMensajeId;
			objprocesaranuladosdgiee.AV17errorMsg = "" ;
			objprocesaranuladosdgiee.AV10error = false ;
			objprocesaranuladosdgiee.context.SetSubmitInitialConfig(context);
			objprocesaranuladosdgiee.initialize();
			// The queued worker is a separate instance set up from this context; exceptions in it
			// are logged under "Design" and rethrown on the pool thread.
			System.Threading.ThreadPool.QueueUserWorkItem(new System.Threading.WaitCallback(executePrivateCatch), objprocesaranuladosdgiee);
			aP2_errorMsg=this.AV17errorMsg;
			aP3_error=this.AV10error;
		}

		private void executePrivateCatch( object stateInfo )
		{
			try
			{
				((procesaranuladosdgiee)stateInfo).executePrivate();
			}
			catch ( Exception e )
			{
				GXUtil.SaveToEventLog("Design", e);
				throw;
			}
		}

		void executePrivate( )
		{
			// Cleared here; the loader and the validator below overwrite it through their out
			// parameters.
			AV17errorMsg = "";
			/* Using cursor P003U2 */
			pr_default.execute(0, new Object[] {AV9empresaID, AV16MailMensajeId});
			while ( (pr_default.getStatus(0) != 101) )
			{
				A282MailMensajeId = P003U2_A282MailMensajeId[0];
				A1EmpresaId = P003U2_A1EmpresaId[0];
				A293MailMensajeBodyAttachmentFileN = P003U2_A293MailMensajeBodyAttachmentFileN[0];
				A294MailMensajeBodyAttachmentFileT = P003U2_A294MailMensajeBodyAttachmentFileT[0];
				A291MailMensajeBodyAttachmentId = P003U2_A291MailMensajeBodyAttachmentId[0];
				A292MailMensajeBodyAttachmentFile = P003U2_A292MailMensajeBodyAttachmentFile[0];
				// Saves the fetched company id, because the by-ref call and the writes below
				// overwrite A1EmpresaId.
				W1EmpresaId = A1EmpresaId;
				// Called for every fetched row, before the empty-file check.
				new prcdebugfile(context ).execute(  AV33Pgmname,  A292MailMensajeBodyAttachmentFile) ;
				// Rows with a blank file value are skipped entirely; RTrim makes a value of only
				// spaces count as empty.
				if ( ! String.IsNullOrEmpty(StringUtil.RTrim( A292MailMensajeBodyAttachmentFile)) )
				{
					new prcgetparm(context ).execute(  "MAILCARPETAENVIOADJUNTOS", out  AV29MailCarpetaEnviosAdjunto) ;
					// EmpresaId and MailMensajeId are passed by reference, so this call can change
					// them in place.
					new prccrearadjuntospunto(context ).execute( ref  A1EmpresaId, ref  A282MailMensajeId) ;
					// The folder parameter is used as stored, followed by the trimmed name, a dot
					// and the trimmed type; folder "/adj/", name "r1" and type "xml" give
					// "/adj/r1.xml".
					AV28Adjunto = AV29MailCarpetaEnviosAdjunto + StringUtil.Trim( A293MailMensajeBodyAttachmentFileN) + "." + StringUtil.Trim( A294MailMensajeBodyAttachmentFileT);
					// A load failure sets AV10error and AV17errorMsg, which stops validation and
					// parsing for this attachment.
					new prccargararchivo(context ).execute( AV28Adjunto, out  AV8XML, out  AV17errorMsg, out  AV10error) ;
					GXt_char1 = AV18archivoDelEsquema;
					new prcgetparm(context ).execute(  "DIRECTORIOESQUEMAS", out  GXt_char1) ;
					AV18archivoDelEsquema = StringUtil.Trim( GXt_char1);
					GXt_char1 = AV19nameSpace;
					new prcgetparm(context ).execute(  "NAMESPACECFE", out  GXt_char1) ;
					AV19nameSpace = StringUtil.Trim( GXt_char1);
					GXt_char1 = AV18archivoDelEsquema;
					new prcgetparm(context ).execute(  "XSDANULADOSDGIEE", out  GXt_char1) ;
					// The trimmed directory and the trimmed XSD name are joined with nothing added
					// between them, so any separator has to be part of the directory value.
					AV18archivoDelEsquema = StringUtil.Trim( AV18archivoDelEsquema) + StringUtil.Trim( GXt_char1);
					if ( ! AV10error )
					{
						GXt_boolean2 = AV10error;
						// Validation runs only after a successful load, and its result replaces
						// the error flag through a temporary.
						new verificarelesquema(context ).execute(  AV18archivoDelEsquema,  AV19nameSpace,  AV8XML, out  AV17errorMsg, out  GXt_boolean2) ;
						AV10error = GXt_boolean2;
					}
					if ( ! AV10error )
					{
						// Only a document that passed the schema check is parsed; its Caratula and
						// its CFEAnulado list drive every write below.
						AV24CFEs_Anulados_x_RechazoDGI.FromXml(AV8XML, "");
						// The header id is fetched for this company before S1183 inserts the
						// header under it.
						new getrechazosdgieeid(context ).execute(  AV9empresaID, out  AV26RechazosDGIEEId) ;
						S1183 ();
						// When the flag is set, cursor 0 is closed and cleanup commits before the
						// return, so later attachments are not processed.
						if (returnInSub) {
							pr_default.close(0);
							this.cleanup();
							if (true) return;
						}
						// Line ids restart for each document: the counter is zeroed here and
						// incremented before each insert, so three CFEs get ids 1, 2 and 3.
						AV27RechazosDGIEELinId = 0;
						AV34GXV1 = 1;
						// The loop index runs from 1 up to Count inclusive, following the Item
						// indexing.
						while ( AV34GXV1 <= AV24CFEs_Anulados_x_RechazoDGI.gxTpr_Cfeanulado.Count )
						{
							AV25CFEAnulado = ((SdtCFEAnulado)AV24CFEs_Anulados_x_RechazoDGI.gxTpr_Cfeanulado.Item(AV34GXV1));
							AV27RechazosDGIEELinId = (short)(AV27RechazosDGIEELinId+1);
							W1EmpresaId = A1EmpresaId;
							// Line rows take the procedure's company id rather than the fetched
							// row's.
							A1EmpresaId = AV9empresaID;
							A363RechazosDGIEEId = AV26RechazosDGIEEId;
							A369RechazosDGIEELinId = AV27RechazosDGIEELinId;
							A370RechazosDGIEELinTipoCFE = (short)(AV25CFEAnulado.gxTpr_Tipocfe);
							A371RechazosDGIEELinSerie = AV25CFEAnulado.gxTpr_Serie;
							A372RechazosDGIEELinNroCFE = AV25CFEAnulado.gxTpr_Nrocfe;
							GXt_date3 = A373RechazosDGIEELinFechaCFE;
							// prcstringdgiafechav2 turns the CFE date string into a date by
							// reading year, month and day from fixed positions.
							new prcstringdgiafechav2(context ).execute(  AV25CFEAnulado.gxTpr_Fechacfe, out  GXt_date3) ;
							A373RechazosDGIEELinFechaCFE = GXt_date3;
							A374RechazosDGIEELinMotivo_Cod = AV25CFEAnulado.gxTpr_Motivo_cod;
							A375RechazosDGIEELinMotivo_Glosa = AV25CFEAnulado.gxTpr_Motivo_glosa;
							/* Using cursor P003U3 */
							pr_default.execute(1, new Object[] {A1EmpresaId, A363RechazosDGIEEId, A369RechazosDGIEELinId, A370RechazosDGIEELinTipoCFE, A371RechazosDGIEELinSerie, A372RechazosDGIEELinNroCFE, A373RechazosDGIEELinFechaCFE, A374RechazosDGIEELinMotivo_Cod, A375RechazosDGIEELinMotivo_Glosa});
							pr_default.close(1);
							// Marks the table as changed in the data store's smart cache.
							dsDefault.SmartCacheProvider.SetUpdated("RechazosDGIEECFE") ;
							// A status of 1 is recorded as Gx_err 1 with the GXM_noupdate message,
							// and the loop carries on either way.
							if ( (pr_default.getStatus(1) == 1) )
							{
								context.Gx_err = 1;
								Gx_emsg = (String)(context.GetMessage( "GXM_noupdate", ""));
							}
							else
							{
								context.Gx_err = 0;
								Gx_emsg = "";
							}
							A1EmpresaId = W1EmpresaId;
							// This flag is set for the current CFE only when some candidate
							// invoice has the matching receiver.
							AV35GXLvl48 = 0;
							/* Using cursor P003U4 */
							pr_default.execute(2, new Object[] {AV9empresaID, AV25CFEAnulado.gxTpr_Serie, AV25CFEAnulado.gxTpr_Nrocfe, AV24CFEs_Anulados_x_RechazoDGI.gxTpr_Caratula.gxTpr_Rucemisor, AV25CFEAnulado.gxTpr_Tipocfe});
							while ( (pr_default.getStatus(2) != 101) )
							{
								A310FEFacturaEsExterna = P003U4_A310FEFacturaEsExterna[0];
								n310FEFacturaEsExterna = P003U4_n310FEFacturaEsExterna[0];
								A4FEIDDocTipoCFE = P003U4_A4FEIDDocTipoCFE[0];
								n4FEIDDocTipoCFE = P003U4_n4FEIDDocTipoCFE[0];
								A5FEIDDocSerie = P003U4_A5FEIDDocSerie[0];
								n5FEIDDocSerie = P003U4_n5FEIDDocSerie[0];
								A6FEIDDocNro = P003U4_A6FEIDDocNro[0];
								n6FEIDDocNro = P003U4_n6FEIDDocNro[0];
								A27FERECDocRecep = P003U4_A27FERECDocRecep[0];
								n27FERECDocRecep = P003U4_n27FERECDocRecep[0];
								A14FEEMIRUCEmisor = P003U4_A14FEEMIRUCEmisor[0];
								n14FEEMIRUCEmisor = P003U4_n14FEEMIRUCEmisor[0];
								// This matches AV9empresaID, because the cursor filters on it.
								A1EmpresaId = P003U4_A1EmpresaId[0];
								A232FEEstadoEntreEmpresas = P003U4_A232FEEstadoEntreEmpresas[0];
								n232FEEstadoEntreEmpresas = P003U4_n232FEEstadoEntreEmpresas[0];
								A3FECabId = P003U4_A3FECabId[0];
								A2FEFechaAlta = P003U4_A2FEFechaAlta[0];
								// The receiver number is formatted by Str to width 12 with no
								// decimals and then trimmed, so 215 becomes "215" and matches a
								// stored value that trims to "215".
								if ( StringUtil.StrCmp(StringUtil.Trim( A27FERECDocRecep), StringUtil.Trim( StringUtil.Str( AV24CFEs_Anulados_x_RechazoDGI.gxTpr_Caratula.gxTpr_Rucreceptor, 12, 0))) == 0 )
								{
									AV35GXLvl48 = 1;
									// Every matching invoice is set to "BE", not just the first;
									// the id and creation date of the last match are kept for the
									// motive insert.
									A232FEEstadoEntreEmpresas = "BE";
									n232FEEstadoEntreEmpresas = false;
									AV22FECabId = A3FECabId;
									AV23FEFechaAlta = A2FEFechaAlta;
									/* Using cursor P003U5 */
									pr_default.execute(3, new Object[] {n232FEEstadoEntreEmpresas, A232FEEstadoEntreEmpresas, A1EmpresaId, A2FEFechaAlta, A3FECabId});
									pr_default.close(3);
									dsDefault.SmartCacheProvider.SetUpdated("FEFactura") ;
								}
								pr_default.readNext(2);
							}
							pr_default.close(2);
							// With no match the CFE is reported as not found. AV10error then stays
							// true for the rest of this document's CFEs, so their motive rows are
							// skipped while their line rows are still inserted.
							if ( AV35GXLvl48 == 0 )
							{
								AV22FECabId = 0;
								AV10error = true;
								AV17errorMsg = "No se encontro el comprobante";
							}
							// The motive row is keyed by the company and by the creation date and
							// id of the last matched invoice; the glosa fills both the glosa and
							// the description.
							if ( ! AV10error )
							{
								W1EmpresaId = A1EmpresaId;
								A1EmpresaId = AV9empresaID;
								A3FECabId = AV22FECabId;
								A2FEFechaAlta = AV23FEFechaAlta;
								A302FERechazoEEDescripcion = AV25CFEAnulado.gxTpr_Motivo_glosa;
								n302FERechazoEEDescripcion = false;
								A247FERechazoEEGlosa = AV25CFEAnulado.gxTpr_Motivo_glosa;
								n247FERechazoEEGlosa = false;
								A246FERechazoEEMotivo = AV25CFEAnulado.gxTpr_Motivo_cod;
								/* Using cursor P003U6 */
								pr_default.execute(4, new Object[] {A1EmpresaId, A2FEFechaAlta, A3FECabId, A246FERechazoEEMotivo, n247FERechazoEEGlosa, A247FERechazoEEGlosa, n302FERechazoEEDescripcion, A302FERechazoEEDescripcion});
								pr_default.close(4);
								dsDefault.SmartCacheProvider.SetUpdated("FacturaElectronicaMotivoDeRecE") ;
								if ( (pr_default.getStatus(4) == 1) )
								{
									context.Gx_err = 1;
									Gx_emsg = (String)(context.GetMessage( "GXM_noupdate", ""));
								}
								else
								{
									context.Gx_err = 0;
									Gx_emsg = "";
								}
								A1EmpresaId = W1EmpresaId;
							}
							AV34GXV1 = (int)(AV34GXV1+1);
						}
					}
				}
				// Restores the company id saved at the start of this row before the next
				// attachment is fetched.
				A1EmpresaId = W1EmpresaId;
				pr_default.readNext(0);
			}
			// cleanup commits every insert and update made in this run.
			pr_default.close(0);
			cleanup();
		}

		/// <summary>
		/// Inserts the RechazosDGIEE header from the parsed Caratula: issuer and receiver RUC,
		/// voided count cast to short, communication id and the raw XML, with Externo and
		/// XMLProcesado both set to 1. A status of 1 is recorded as Gx_err 1 with GXM_noupdate. The
		/// id used is then copied back to AV26RechazosDGIEEId for the line inserts.
		/// </summary>
		protected void S1183( )
		{
			A1EmpresaId = AV9empresaID;
			A363RechazosDGIEEId = AV26RechazosDGIEEId;
			A364RechazosDGIEERUTEmisor = AV24CFEs_Anulados_x_RechazoDGI.gxTpr_Caratula.gxTpr_Rucemisor;
			A365RechazosDGIEERUTReceptor = AV24CFEs_Anulados_x_RechazoDGI.gxTpr_Caratula.gxTpr_Rucreceptor;
			A366RechazosDGIEECantCFEAnulados = (short)(AV24CFEs_Anulados_x_RechazoDGI.gxTpr_Caratula.gxTpr_Cantcfeanulados);
			A367RechazosDGIEEIdComunicacion = AV24CFEs_Anulados_x_RechazoDGI.gxTpr_Caratula.gxTpr_Idcomunicacion;
			A368RechazosDGIEEXML = AV8XML;
			A376RechazosDGIEEExterno = 1;
			A377RechazosDGIEEXMLProcesado = 1;
			/* Using cursor P003U7 */
			pr_default.execute(5, new Object[] {A1EmpresaId, A363RechazosDGIEEId, A364RechazosDGIEERUTEmisor, A365RechazosDGIEERUTReceptor, A366RechazosDGIEECantCFEAnulados, A367RechazosDGIEEIdComunicacion, A368RechazosDGIEEXML, A376RechazosDGIEEExterno, A377RechazosDGIEEXMLProcesado});
			pr_default.close(5);
			dsDefault.SmartCacheProvider.SetUpdated("RechazosDGIEE") ;
			if ( (pr_default.getStatus(5) == 1) )
			{
				context.Gx_err = 1;
				Gx_emsg = (String)(context.GetMessage( "GXM_noupdate", ""));
			}
			else
			{
				context.Gx_err = 0;
				Gx_emsg = "";
			}
			AV26RechazosDGIEEId = A363RechazosDGIEEId;
		}

		public void cleanup( )
		{
			// Commits the data stores under this procedure's name before cursors and connections
			// are handled, so the commit also takes place when the connections belong to a calling
			// context.
			context.CommitDataStores( "ProcesarAnuladosDGIEE");
			CloseOpenCursors();
			if ( IsMain )
			{
				context.CloseConnections();
			}
			exitApplication();
		}

		protected void CloseOpenCursors( )
		{
		}

		/// <summary>
		/// Allocates one-element buffer arrays for each selected column and hands them to the
		/// DataStoreProvider, which is why the loops read index 0. Each group follows its SELECT
		/// column order, and the empty groups stand for the insert and update cursors.
		/// </summary>
		public override void initialize( )
		{
			scmdbuf = "";
			P003U2_A282MailMensajeId = new long[1] ;
			P003U2_A1EmpresaId = new long[1] ;
			P003U2_A293MailMensajeBodyAttachmentFileN = new string[] {""} ;
			P003U2_A294MailMensajeBodyAttachmentFileT = new string[] {""} ;
			P003U2_A291MailMensajeBodyAttachmentId = new long[1] ;
			P003U2_A292MailMensajeBodyAttachmentFile = new string[] {""} ;
			A293MailMensajeBodyAttachmentFileN = "";
			A294MailMensajeBodyAttachmentFileT = "";
			A292MailMensajeBodyAttachmentFile = "";
			AV33Pgmname = "";
			AV29MailCarpetaEnviosAdjunto = "";
			AV28Adjunto = "";
			AV8XML = "";
			AV18archivoDelEsquema = "";
			AV19nameSpace = "";
			GXt_char1 = "";
			AV24CFEs_Anulados_x_RechazoDGI = new SdtCFEs_Anulados_x_RechazoDGI(context);
			AV25CFEAnulado = new SdtCFEAnulado(context);
			A371RechazosDGIEELinSerie = "";
			A373RechazosDGIEELinFechaCFE = DateTime.MinValue;
			GXt_date3 = DateTime.MinValue;
			A374RechazosDGIEELinMotivo_Cod = "";
			A375RechazosDGIEELinMotivo_Glosa = "";
			Gx_emsg = "";
			P003U4_A310FEFacturaEsExterna = new short[1] ;
			P003U4_n310FEFacturaEsExterna = new bool[] {false} ;
			P003U4_A4FEIDDocTipoCFE = new short[1] ;
			P003U4_n4FEIDDocTipoCFE = new bool[] {false} ;
			P003U4_A5FEIDDocSerie = new string[] {""} ;
			P003U4_n5FEIDDocSerie = new bool[] {false} ;
			P003U4_A6FEIDDocNro = new int[1] ;
			P003U4_n6FEIDDocNro = new bool[] {false} ;
			P003U4_A27FERECDocRecep = new string[] {""} ;
			P003U4_n27FERECDocRecep = new bool[] {false} ;
			P003U4_A14FEEMIRUCEmisor = new long[1] ;
			P003U4_n14FEEMIRUCEmisor = new bool[] {false} ;
			P003U4_A1EmpresaId = new long[1] ;
			P003U4_A232FEEstadoEntreEmpresas = new string[] {""} ;
			P003U4_n232FEEstadoEntreEmpresas = new bool[] {false} ;
			P003U4_A3FECabId = new long[1] ;
			P003U4_A2FEFechaAlta = new DateTime[] {DateTime.MinValue} ;
			A5FEIDDocSerie = "";
			A27FERECDocRecep = "";
			A232FEEstadoEntreEmpresas = "";
			A2FEFechaAlta = DateTime.MinValue;
			AV23FEFechaAlta = DateTime.MinValue;
			A302FERechazoEEDescripcion = "";
			A247FERechazoEEGlosa = "";
			A246FERechazoEEMotivo = "";
			A368RechazosDGIEEXML = "";
			pr_default = new DataStoreProvider(context, new procesaranuladosdgiee__default(),
				new Object[][] {
					new Object[] {
					P003U2_A282MailMensajeId, P003U2_A1EmpresaId, P003U2_A293MailMensajeBodyAttachmentFileN, P003U2_A294MailMensajeBodyAttachmentFileT, P003U2_A291MailMensajeBodyAttachmentId, P003U2_A292MailMensajeBodyAttachmentFile
					}
					, new Object[] {
					}
					, new Object[] {
					P003U4_A310FEFacturaEsExterna, P003U4_n310FEFacturaEsExterna, P003U4_A4FEIDDocTipoCFE, P003U4_n4FEIDDocTipoCFE, P003U4_A5FEIDDocSerie, P003U4_n5FEIDDocSerie, P003U4_A6FEIDDocNro, P003U4_n6FEIDDocNro, P003U4_A27FERECDocRecep, P003U4_n27FERECDocRecep,
					P003U4_A14FEEMIRUCEmisor, P003U4_n14FEEMIRUCEmisor, P003U4_A1EmpresaId, P003U4_A232FEEstadoEntreEmpresas, P003U4_n232FEEstadoEntreEmpresas, P003U4_A3FECabId, P003U4_A2FEFechaAlta
					}
					, new Object[] {
					}
					, new Object[] {
					}
					, new Object[] {
					}
				}
			);
			AV33Pgmname = "ProcesarAnuladosDGIEE";
			AV33Pgmname = "ProcesarAnuladosDGIEE";
			context.Gx_err = 0;
		}

		private short AV27RechazosDGIEELinId ;
		private short A369RechazosDGIEELinId ;
		private short A370RechazosDGIEELinTipoCFE ;
		/// <summary>
		/// Found flag for the invoice search of the current CFE.
		/// </summary>
		private short AV35GXLvl48 ;
		private short A310FEFacturaEsExterna ;
		private short A4FEIDDocTipoCFE ;
		private short A366RechazosDGIEECantCFEAnulados ;
		private short A376RechazosDGIEEExterno ;
		private short A377RechazosDGIEEXMLProcesado ;
		/// <summary>
		/// Index into the CFEAnulado collection, starting at 1.
		/// </summary>
		private int AV34GXV1 ;
		private int GX_INS59 ;
		private int A372RechazosDGIEELinNroCFE ;
		private int A6FEIDDocNro ;
		private int GX_INS86 ;
		private int GX_INS58 ;
		private long AV9empresaID ;
		private long AV16MailMensajeId ;
		private long A282MailMensajeId ;
		private long A1EmpresaId ;
		private long A291MailMensajeBodyAttachmentId ;
		/// <summary>
		/// Holds A1EmpresaId while that field is overwritten for inserts and searches.
		/// </summary>
		private long W1EmpresaId ;
		private long A363RechazosDGIEEId ;
		/// <summary>
		/// Header id from getrechazosdgieeid, reused as the parent key of every line row.
		/// </summary>
		private long AV26RechazosDGIEEId ;
		private long A14FEEMIRUCEmisor ;
		private long A3FECabId ;
		private long AV22FECabId ;
		private long A364RechazosDGIEERUTEmisor ;
		private long A365RechazosDGIEERUTReceptor ;
		private long A367RechazosDGIEEIdComunicacion ;
		private string scmdbuf ;
		private string AV33Pgmname ;
		private string GXt_char1 ;
		private string Gx_emsg ;
		private string A232FEEstadoEntreEmpresas ;
		private DateTime A373RechazosDGIEELinFechaCFE ;
		private DateTime GXt_date3 ;
		private DateTime A2FEFechaAlta ;
		private DateTime AV23FEFechaAlta ;
		private bool AV10error ;
		private bool GXt_boolean2 ;
		private bool returnInSub ;
		private bool n310FEFacturaEsExterna ;
		private bool n4FEIDDocTipoCFE ;
		private bool n5FEIDDocSerie ;
		private bool n6FEIDDocNro ;
		private bool n27FERECDocRecep ;
		private bool n14FEEMIRUCEmisor ;
		private bool n232FEEstadoEntreEmpresas ;
		private bool n302FERechazoEEDescripcion ;
		private bool n247FERechazoEEGlosa ;
		private string AV8XML ;
		private string A368RechazosDGIEEXML ;
		private string AV17errorMsg ;
		private string A293MailMensajeBodyAttachmentFileN ;
		private string A294MailMensajeBodyAttachmentFileT ;
		private string AV29MailCarpetaEnviosAdjunto ;
		private string AV28Adjunto ;
		private string AV18archivoDelEsquema ;
		private string AV19nameSpace ;
		private string A371RechazosDGIEELinSerie ;
		private string A374RechazosDGIEELinMotivo_Cod ;
		private string A375RechazosDGIEELinMotivo_Glosa ;
		private string A5FEIDDocSerie ;
		private string A27FERECDocRecep ;
		private string A302FERechazoEEDescripcion ;
		private string A247FERechazoEEGlosa ;
		private string A246FERechazoEEMotivo ;
		private string A292MailMensajeBodyAttachmentFile ;
		private IGxDataStore dsDefault ;
		/// <summary>
		/// Runs the six cursors of procesaranuladosdgiee__default by index 0 to 5.
		/// </summary>
		private IDataStoreProvider pr_default ;
		private long[] P003U2_A282MailMensajeId ;
		private long[] P003U2_A1EmpresaId ;
		private string[] P003U2_A293MailMensajeBodyAttachmentFileN ;
		private string[] P003U2_A294MailMensajeBodyAttachmentFileT ;
		private long[] P003U2_A291MailMensajeBodyAttachmentId ;
		private string[] P003U2_A292MailMensajeBodyAttachmentFile ;
		private short[] P003U4_A310FEFacturaEsExterna ;
		private bool[] P003U4_n310FEFacturaEsExterna ;
		private short[] P003U4_A4FEIDDocTipoCFE ;
		private bool[] P003U4_n4FEIDDocTipoCFE ;
		private string[] P003U4_A5FEIDDocSerie ;
		private bool[] P003U4_n5FEIDDocSerie ;
		private int[] P003U4_A6FEIDDocNro ;
		private bool[] P003U4_n6FEIDDocNro ;
		private string[] P003U4_A27FERECDocRecep ;
		private bool[] P003U4_n27FERECDocRecep ;
		private long[] P003U4_A14FEEMIRUCEmisor ;
		private bool[] P003U4_n14FEEMIRUCEmisor ;
		private long[] P003U4_A1EmpresaId ;
		private string[] P003U4_A232FEEstadoEntreEmpresas ;
		private bool[] P003U4_n232FEEstadoEntreEmpresas ;
		private long[] P003U4_A3FECabId ;
		private DateTime[] P003U4_A2FEFechaAlta ;
		private string aP2_errorMsg ;
		private bool aP3_error ;
		private SdtCFEs_Anulados_x_RechazoDGI AV24CFEs_Anulados_x_RechazoDGI ;
		private SdtCFEAnulado AV25CFEAnulado ;
	}

	/// <summary>
	/// Supplies the cursor definitions: indexes 0 and 2 read rows and the rest insert or update, in
	/// the same order that executePrivate and S1183 use them.
	/// </summary>
	public class procesaranuladosdgiee__default : DataStoreHelperBase, IDataStoreHelper
	{
		public ICursor[] getCursors( )
		{
			cursorDefinitions();
			return new Cursor[] {
				new ForEachCursor(def[0])
				,new UpdateCursor(def[1])
				,new ForEachCursor(def[2])
				,new UpdateCursor(def[3])
				,new UpdateCursor(def[4])
				,new UpdateCursor(def[5])
			};
		}

		/// <summary>
		/// Shared by all instances and built on the first call to getCursors.
		/// </summary>
		private static CursorDef[] def;
		private void cursorDefinitions( )
		{
			if ( def == null )
			{
				Object[] prmP003U2;
				// The order of each parameter list has to match the object arrays passed to
				// pr_default.execute.
				prmP003U2 = new Object[] {
				new ParDef("@AV9empresaID",GXType.Int64,10,0) ,
				new ParDef("@AV16MailMensajeId",GXType.Int64,10,0)
				};
				Object[] prmP003U3;
				prmP003U3 = new Object[] {
				new ParDef("@EmpresaId",GXType.Int64,10,0) ,
				new ParDef("@RechazosDGIEEId",GXType.Int64,10,0) ,
				new ParDef("@RechazosDGIEELinId",GXType.Int16,4,0) ,
				new ParDef("@RechazosDGIEELinTipoCFE",GXType.Int16,3,0) ,
				new ParDef("@RechazosDGIEELinSerie",GXType.VarChar,2,0) ,
				new ParDef("@RechazosDGIEELinNroCFE",GXType.Int32,7,0) ,
				new ParDef("@RechazosDGIEELinFechaCFE",GXType.Date,8,0) ,
				new ParDef("@RechazosDGIEELinMotivo_Cod",GXType.VarChar,4,0) ,
				new ParDef("@RechazosDGIEELinMotivo_Glosa",GXType.VarChar,500,0)
				};
				Object[] prmP003U4;
				prmP003U4 = new Object[] {
				new ParDef("@AV9empresaID",GXType.Int64,10,0) ,
				new ParDef("@AV25CFEAnulado__Gxtpr_Serie",GXType.VarChar,2,0) ,
				new ParDef("@AV25CFEAnulado__Gxtpr_Nrocfe",GXType.Int32,7,0) ,
				new ParDef("@AV24CFEs_Anulados_x_RechazoDGI__Gxtpr_Caratula__Gxtpr_Rucemisor",GXType.Int64,12,0) ,
				new ParDef("@AV25CFEAnulado__Gxtpr_Tipocfe",GXType.Int16,3,0)
				};
				Object[] prmP003U5;
				// Nullable columns are declared twice, the first entry taking the null indicator
				// and the second the value.
				prmP003U5 = new Object[] {
				new ParDef("@FEEstadoEntreEmpresas",GXType.VarChar,2,0){Nullable=true} ,
				new ParDef("@FEEstadoEntreEmpresas",GXType.VarChar,2,0){Nullable=true} ,
				new ParDef("@FEFacturaEmpresaId",GXType.Int64,10,0) ,
				new ParDef("@FEFacturaFechaAlta",GXType.Date,8,0) ,
				new ParDef("@FEFacturaCFEId",GXType.Int64,10,0)
				};
				Object[] prmP003U6;
				prmP003U6 = new Object[] {
				new ParDef("@FERechazoEEEmpresaId",GXType.Int64,10,0) ,
				new ParDef("@FERechazoEEFechaAlta",GXType.Date,8,0) ,
				new ParDef("@FERechazoEECFEId",GXType.Int64,10,0) ,
				new ParDef("@FERechazoEEMotivo",GXType.VarChar,4,0) ,
				new ParDef("@FERechazoEEGlosa",GXType.VarChar,500,0){Nullable=true} ,
				new ParDef("@FERechazoEEGlosa",GXType.VarChar,500,0){Nullable=true} ,
				new ParDef("@FERechazoEEDescripcion",GXType.VarChar,500,0){Nullable=true} ,
				new ParDef("@FERechazoEEDescripcion",GXType.VarChar,500,0){Nullable=true}
				};
				Object[] prmP003U7;
				prmP003U7 = new Object[] {
				new ParDef("@EmpresaId",GXType.Int64,10,0) ,
				new ParDef("@RechazosDGIEEId",GXType.Int64,10,0) ,
				new ParDef("@RechazosDGIEERUTEmisor",GXType.Int64,12,0) ,
				new ParDef("@RechazosDGIEERUTReceptor",GXType.Int64,12,0) ,
				new ParDef("@RechazosDGIEECantCFEAnulados",GXType.Int16,4,0) ,
				new ParDef("@RechazosDGIEEIdComunicacion",GXType.Int64,10,0) ,
				new ParDef("@RechazosDGIEEXML",GXType.LongVarChar,2097152,0) ,
				new ParDef("@RechazosDGIEEExterno",GXType.Int16,1,0) ,
				new ParDef("@RechazosDGIEEXMLProcesado",GXType.Int16,1,0)
				};
				// P003U2 joins message bodies to their attachments, and each write statement runs
				// inside its own SAVEPOINT gxupdate, which is released after it.
				def= new CursorDef[] {
					new CursorDef("P003U2", "SELECT T1.MailMensajeId, T1.EmpresaId, T2.MailMensajeBodyAttachmentFileN, T2.MailMensajeBodyAttachmentFileT, T2.MailMensajeBodyAttachmentId, T2.MailMensajeBodyAttachmentFile FROM (MailMensajesBody T1 INNER JOIN MailMensajesBodyAttachments T2 ON T2.MailMensajeId = T1.MailMensajeId) WHERE T1.EmpresaId = @AV9empresaID and T1.MailMensajeId = @AV16MailMensajeId ORDER BY T1.EmpresaId, T1.MailMensajeId, T2.MailMensajeBodyAttachmentId ",true, GxErrorMask.GX_NOMASK, false, this,prmP003U2,100, GxCacheFrequency.OFF ,false,false )
					,new CursorDef("P003U3", "SAVEPOINT gxupdate;INSERT INTO RechazosDGIEECFE(EmpresaId, RechazosDGIEEId, RechazosDGIEELinId, RechazosDGIEELinTipoCFE, RechazosDGIEELinSerie, RechazosDGIEELinNroCFE, RechazosDGIEELinFechaCFE, RechazosDGIEELinMotivo_Cod, RechazosDGIEELinMotivo_Glosa) VALUES(@EmpresaId, @RechazosDGIEEId, @RechazosDGIEELinId, @RechazosDGIEELinTipoCFE, @RechazosDGIEELinSerie, @RechazosDGIEELinNroCFE, @RechazosDGIEELinFechaCFE, @RechazosDGIEELinMotivo_Cod, @RechazosDGIEELinMotivo_Glosa);RELEASE gxupdate", GxErrorMask.GX_NOMASK,prmP003U3)
					,new CursorDef("P003U4", "SELECT FEFacturaEsExterna, FEIDDocTipoCFE, FEIDDocSerie, FEIDDocNro, FERECDocRecep, FEEMIRUCEmisor, EmpresaId, FEEstadoEntreEmpresas, FEFacturaCFEId AS FECabId, FEFacturaFechaAlta AS FEFechaAlta FROM FEFactura WHERE (EmpresaId = @AV9empresaID and FEIDDocSerie = @AV25CFEAnulado__Gxtpr_Serie and FEIDDocNro = @AV25CFEAnulado__Gxtpr_Nrocfe and FEEMIRUCEmisor = @AV24CFEs_Anulados_x_RechazoDGI__Gxtpr_Caratula__Gxtpr_Rucemisor and FEIDDocTipoCFE = @AV25CFEAnulado__Gxtpr_Tipocfe) AND (FEFacturaEsExterna = 1) ORDER BY EmpresaId, FEIDDocSerie, FEIDDocNro  FOR UPDATE",true, GxErrorMask.GX_NOMASK, false, this,prmP003U4,100, GxCacheFrequency.OFF ,false,false )
					,new CursorDef("P003U5", "SAVEPOINT gxupdate;UPDATE FEFactura SET FEEstadoEntreEmpresas=@FEEstadoEntreEmpresas  WHERE EmpresaId = @FEFacturaEmpresaId AND FEFacturaFechaAlta = @FEFacturaFechaAlta AND FEFacturaCFEId = @FEFacturaCFEId;RELEASE gxupdate", GxErrorMask.GX_NOMASK,prmP003U5)
					,new CursorDef("P003U6", "SAVEPOINT gxupdate;INSERT INTO FacturaElectronicaMotivoDeRecE(FERechazoEEEmpresaId, FERechazoEEFechaAlta, FERechazoEECFEId, FERechazoEEMotivo, FERechazoEEGlosa, FERechazoEEDescripcion) VALUES (@FERechazoEEEmpresaId, @FERechazoEEFechaAlta, @FERechazoEECFEId, @FERechazoEEMotivo, @FERechazoEEGlosa, @FERechazoEEDescripcion);RELEASE gxupdate",GxErrorMask.GX_NOMASK,prmP003U6)
					,new CursorDef("P003U7", "SAVEPOINT gxupdate;INSERT INTO RechazosDGIEE(EmpresaId, RechazosDGIEEId, RechazosDGIEERUTEmisor, RechazosDGIEERUTReceptor, RechazosDGIEECantCFEAnulados, RechazosDGIEEIdComunicacion, RechazosDGIEEXML, RechazosDGIEEExterno, RechazosDGIEEXMLProcesado) VALUES(@EmpresaId, @RechazosDGIEEId, @RechazosDGIEERUTEmisor, @RechazosDGIEERUTReceptor, @RechazosDGIEECantCFEAnulados, @RechazosDGIEEIdComunicacion, @RechazosDGIEEXML, @RechazosDGIEEExterno, @RechazosDGIEEXMLProcesado);RELEASE gxupdate", GxErrorMask.GX_NOMASK,prmP003U7)
				};
			}
		}

	}

}
