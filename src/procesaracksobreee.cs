/*
 * Reads an acknowledgement envelope that arrived as a mail attachment, checks it against a schema,
 * and records the result on the matching SobreEE envelope. For each attachment of one company's
 * mail message, it loads the file as XML, validates it against a configured XSD and parses it into
 * an SdtACKSobre. It then updates the matching SobreEE row, replaces that row's SobreEERechazo
 * reasons, and sets the linked external FEFactura rows to "BS" when the acknowledgement state is
 * "BS". The class keeps every working value in fields, so initialize must run before
 * executePrivate. procesaracksobreee__default supplies the SQL cursors that pr_default addresses
 * by index 0 to 6.
 */
using System;
using GeneXus.Utils;
using GeneXus.Data;
using GeneXus.Data.NTier;

namespace GeneXus.Programs {
	/// <summary>
	/// Procedure object that callers run through execute, executeUdp or executeSubmit; each entry
	/// point copies the arguments into fields, calls initialize, and then runs executePrivate.
	/// </summary>
	public class procesaracksobreee : GeneXus.Procedure.GXProcedure {
		/// <summary>
		/// Standalone constructor: it builds its own context and loads the data stores, and IsMain
		/// set to true makes cleanup close the connections when the run ends.
		/// </summary>
		public procesaracksobreee( ) {
			context = new GeneXus.Application.GxContext( );
			DataStoreUtil.LoadDataStores( context);
			dsDefault = context.GetDataStore("Default");
			IsMain = true;
			context.SetDefaultTheme("Classic");
		}

		/// <summary>
		/// Constructor for calls from other procedures: it shares the caller's context and sets
		/// IsMain to false, so cleanup commits but leaves the caller's connections open.
		/// </summary>
		public procesaracksobreee( GeneXus.Application.IGxContext context )
		{
			this.context = context;
			IsMain = false;
			dsDefault = context.GetDataStore("Default");
		}

		public void release( )
		{
		}

		/// <summary>
		/// Synchronous entry point; aP2_errorMsg and aP3_error return whatever executePrivate left
		/// in AV19errorMsg and AV12error.
		/// </summary>
		public void execute( long aP0_empresaID ,
							long aP1_MailMensajeId ,
							out string aP2_errorMsg ,
							out bool aP3_error )
		{
			this.AV10empresaID = aP0_empresaID;
			this.AV18MailMensajeId = aP1_MailMensajeId;
			// Outputs are reset before the run, so an input with no matching attachment rows
			// returns an empty message and false.
			this.AV19errorMsg = "" ;
			this.AV12error = false ;
			initialize();
			executePrivate();
			aP2_errorMsg=this.AV19errorMsg;
			aP3_error=this.AV12error;
		}

		/// <summary>
		/// Same run as execute, but the error flag is also the return value, so callers can test
		/// success in one expression.
		/// </summary>
		public bool executeUdp( long aP0_empresaID ,
								long aP1_MailMensajeId ,
								out string aP2_errorMsg )
		{
			this.AV10empresaID = aP0_empresaID;
			this.AV18MailMensajeId = aP1_MailMensajeId;
			this.AV19errorMsg = "" ;
			this.AV12error = false ;
			initialize();
			executePrivate();
			aP2_errorMsg=this.AV19errorMsg;
			aP3_error=this.AV12error;
			return AV12error ;
		}

		/// <summary>
		/// Queues the run on a thread pool thread, using a new instance that copies the submit
		/// configuration from this context.
		/// </summary>
		public void executeSubmit( long aP0_empresaID ,
									long aP1_MailMensajeId ,
									out string aP2_errorMsg ,
									out bool aP3_error )
		{
			procesaracksobreee objprocesaracksobreee;
			objprocesaracksobreee = new procesaracksobreee();
			objprocesaracksobreee.AV10empresaID = aP0_empresaID;
			objprocesaracksobreee.AV18MailMensajeId = aP1_MailMensajeId;
			objprocesaracksobreee.AV19errorMsg = "" ;
			objprocesaracksobreee.AV12error = false ;
			// SetSubmitInitialConfig must come before initialize, because initialize builds
			// pr_default from the new instance's context.
			objprocesaracksobreee.context.SetSubmitInitialConfig(context);
			objprocesaracksobreee.initialize();
			System.Threading.ThreadPool.QueueUserWorkItem(new System.Threading.WaitCallback(executePrivateCatch),objprocesaracksobreee);
			// The queued work has not necessarily run yet, and these out values are read from this
			// instance rather than from the queued one.
			aP2_errorMsg=this.AV19errorMsg;
			aP3_error=this.AV12error;
		}

		/// <summary>
		/// Thread pool callback: stateInfo is the instance queued by executeSubmit, and any
		/// exception is written to the event log under "Design" and thrown again.
		/// </summary>
		private void executePrivateCatch( object stateInfo )
		{
			try
			{
				((procesaracksobreee)stateInfo).executePrivate();
			}
			catch ( Exception e )
			{
				GXUtil.SaveToEventLog("Design", e);
				throw e;
			}
		}

		/// <summary>
		/// Main loop: cursor 0 returns one row per attachment of the given mail message, ordered by
		/// attachment id, and each attachment with a non-blank file path is processed on its own.
		/// </summary>
		private void executePrivate( )
		{
			AV19errorMsg = "";
			/* Using cursor P003S2 */
			pr_default.execute(0, new Object[] {AV10empresaID, AV18MailMensajeId});
			// Status 101 on a cursor marks the end of its rows; the loop advances with readNext at
			// its bottom.
			while ( (pr_default.getStatus(0) != 101) )
			{
				A282MailMensajeId = P003S2_A282MailMensajeId[0];
				A1EmpresaId = P003S2_A1EmpresaId[0];
				A293MailMensajeBodyAttachmentFileN = P003S2_A293MailMensajeBodyAttachmentFileN[0];
				A294MailMensajeBodyAttachmentFileT = P003S2_A294MailMensajeBodyAttachmentFileT[0];
				A291MailMensajeBodyAttachmentId = P003S2_A291MailMensajeBodyAttachmentId[0];
				A292MailMensajeBodyAttachmentFile = P003S2_A292MailMensajeBodyAttachmentFile[0];
				// A1EmpresaId is saved here because the prccrearadjuntospunto call (by ref) and
				// the inner cursors overwrite it; it is restored before the next row is read.
				W1EmpresaId = A1EmpresaId;
				new prcdebugfile(context ).execute(  AV35Pgmname,  A292MailMensajeBodyAttachmentFile) ;
				// An attachment whose file path is blank after right-trimming is skipped without
				// touching the error outputs.
				if ( ! String.IsNullOrEmpty(StringUtil.RTrim( A292MailMensajeBodyAttachmentFile)) )
				{
					new prcgetparm(context ).execute( "MAILCARPETAENVIOADJUNTOS", out  AV31MailCarpetaEnviosAdjunto) ;
					new prccrearadjuntospunto(context ).execute( ref  A1EmpresaId, ref  A282MailMensajeId) ;
					// The load path is the configured folder, then the trimmed name, a dot, and
					// the trimmed type; for example folder "adj/", name "ack" and type "xml" give
					// "adj/ack.xml". The folder value therefore has to end with its own separator.
					AV30Adjunto = AV31MailCarpetaEnviosAdjunto+StringUtil.Trim( A293MailMensajeBodyAttachmentFileN)+"."+StringUtil.Trim( A294MailMensajeBodyAttachmentFileT);
					// prccargararchivo overwrites AV19errorMsg and AV12error for every attachment,
					// so the procedure's outputs reflect the latest attachment processed.
					new prccargararchivo(context ).execute(  AV30Adjunto, out  AV9XML, out  AV19errorMsg, out  AV12error) ;
					// GXt_char1 is a scratch buffer for out parameters; each value is read into it
					// and then trimmed into its own field.
					GXt_char1 = AV23archivoDelEsquema;
					new prcgetparm(context ).execute( "DIRECTORIOESQUEMAS", out  GXt_char1) ;
					AV23archivoDelEsquema = StringUtil.Trim( GXt_char1);
					GXt_char1 = AV24nameSpace;
					new prcgetparm(context ).execute( "NAMESPACECFE", out  GXt_char1) ;
					AV24nameSpace = StringUtil.Trim( GXt_char1);
					GXt_char1 = AV23archivoDelEsquema;
					new prcgetparm(context ).execute( "XSDACKSOBREEE", out  GXt_char1) ;
					// The schema path is DIRECTORIOESQUEMAS joined directly to XSDACKSOBREEE with
					// no separator added; for example "xsd/" and "ACKSobre.xsd" give
					// "xsd/ACKSobre.xsd".
					AV23archivoDelEsquema = StringUtil.Trim( AV23archivoDelEsquema)+StringUtil.Trim( GXt_char1);
					// Validation runs only if the file loaded, and it reports its own message and
					// flag through GXt_boolean2.
					if ( ! AV12error )
					{
						GXt_boolean2 = AV12error;
						new verificarelesquema(context ).execute(  AV23archivoDelEsquema,  AV24nameSpace,  AV9XML, out  AV19errorMsg, out  GXt_boolean2) ;
						AV12error = GXt_boolean2;
					}
					// Parsing and every database change below depend on both loading and schema
					// validation succeeding.
					if ( ! AV12error )
					{
						AV8ACKSobre.FromXml(AV9XML, "");
						AV13NomSobreOriginal = StringUtil.Trim( AV8ACKSobre.gxTpr_Caratula.gxTpr_Nomarch);
						// The name is cut after its first underscore: for "Sob_211_X", the
						// underscore is at 1-based position 4, so desde is 5, largo is 9-5+1 = 5,
						// and the result is "211_X" in upper case. The result is only written to
						// the debug output.
						AV14desde = (short)(StringUtil.StringSearch( AV13NomSobreOriginal, "_", 1)+1);
						AV15largo = (short)(StringUtil.Len( AV13NomSobreOriginal)-AV14desde+1);
						AV13NomSobreOriginal = StringUtil.Upper( StringUtil.Substring( AV13NomSobreOriginal, (int)(AV14desde), (int)(AV15largo)));
						// The RUT values in the acknowledgement are text; they are parsed with "."
						// as the decimal separator and truncated to long so they can be compared
						// with the numeric SobreEE columns.
						AV27SobreEERUTEmisor = (long)(NumberUtil.Val( AV8ACKSobre.gxTpr_Caratula.gxTpr_Rucemisor, "."));
						AV28SobreEERUTReceptor = (long)(NumberUtil.Val( AV8ACKSobre.gxTpr_Caratula.gxTpr_Rucreceptor, "."));
						new prcdebugfile(context ).execute(  AV35Pgmname,  "Buscando sobre original") ;
						new prcdebugfile(context ).execute(  AV35Pgmname,  StringUtil.Str( (decimal)(AV10empresaID), 18, 0)) ;
						new prcdebugfile(context ).execute(  AV35Pgmname,  StringUtil.Str( (decimal)(AV8ACKSobre.gxTpr_Caratula.gxTpr_Idemisor), 10, 0)) ;
						new prcdebugfile(context ).execute(  AV35Pgmname,  StringUtil.Str( (decimal)(AV27SobreEERUTEmisor), 12, 0)) ;
						new prcdebugfile(context ).execute(  AV35Pgmname,  StringUtil.Str( (decimal)(AV28SobreEERUTReceptor), 12, 0)) ;
						new prcdebugfile(context ).execute(  AV35Pgmname,  AV13NomSobreOriginal) ;
						// AV36GXLvl41 records whether cursor 1 returned any row, and AV16SobreEEId
						// keeps the matched envelope id, or 0 when there is none.
						AV36GXLvl41 = 0;
						AV16SobreEEId = 0;
						/* Using cursor P003S3 */
						pr_default.execute(1, new Object[] {AV10empresaID, AV8ACKSobre.gxTpr_Caratula.gxTpr_Idemisor, AV27SobreEERUTEmisor, AV28SobreEERUTReceptor});
						while ( (pr_default.getStatus(1) != 101) )
						{
							A360SobreEEExterno = P003S3_A360SobreEEExterno[0];
							A303SobreEERUTReceptor = P003S3_A303SobreEERUTReceptor[0];
							n303SobreEERUTReceptor = P003S3_n303SobreEERUTReceptor[0];
							A304SobreEERUTEmisor = P003S3_A304SobreEERUTEmisor[0];
							n304SobreEERUTEmisor = P003S3_n304SobreEERUTEmisor[0];
							A236SobreEEId = P003S3_A236SobreEEId[0];
							n236SobreEEId = P003S3_n236SobreEEId[0];
							A1EmpresaId = P003S3_A1EmpresaId[0];
							A241SobreEEEstado = P003S3_A241SobreEEEstado[0];
							n241SobreEEEstado = P003S3_n241SobreEEEstado[0];
							A243SobreEEACKCFERecGen = P003S3_A243SobreEEACKCFERecGen[0];
							n243SobreEEACKCFERecGen = P003S3_n243SobreEEACKCFERecGen[0];
							A242SobreEEACKSobreRecGen = P003S3_A242SobreEEACKSobreRecGen[0];
							n242SobreEEACKSobreRecGen = P003S3_n242SobreEEACKSobreRecGen[0];
							A244SobreEEACKSobre = P003S3_A244SobreEEACKSobre[0];
							n244SobreEEACKSobre = P003S3_n244SobreEEACKSobre[0];
							A237SobreEEFecha = P003S3_A237SobreEEFecha[0];
							n237SobreEEFecha = P003S3_n237SobreEEFecha[0];
							A308SobreeEENomArch = P003S3_A308SobreeEENomArch[0];
							n308SobreeEENomArch = P003S3_n308SobreeEENomArch[0];
							AV36GXLvl41 = 1;
							// The state is copied as-is from the acknowledgement detail; each n
							// flag set to false means the value is written rather than stored as
							// null.
							A241SobreEEEstado = AV8ACKSobre.gxTpr_Detalle.gxTpr_Estado;
							n241SobreEEEstado = false;
							// SobreEEACKCFERecGen is set to 1 only for state "BS"; for any other
							// state it keeps the value read from the row.
							if ( StringUtil.StrCmp(A241SobreEEEstado, "BS") == 0 )
							{
								A243SobreEEACKCFERecGen = 1;
								n243SobreEEACKCFERecGen = false;
							}
							A242SobreEEACKSobreRecGen = 1;
							n242SobreEEACKSobreRecGen = false;
							A244SobreEEACKSobre = AV9XML;
							n244SobreEEACKSobre = false;
							AV16SobreEEId = A236SobreEEId;
							GXt_char1 = AV29FechaStr;
							new prcconvertirfechadateastringnum(context ).execute(  A237SobreEEFecha, out  GXt_char1) ;
							AV29FechaStr = GXt_char1;
							GXt_char1 = A308SobreeEENomArch;
							new numerica12string(context ).execute(  A304SobreEERUTEmisor, out  GXt_char1) ;
							// The file name is rebuilt as "Sob_" + emitter RUT text + "_" + date
							// text + "_" + the trimmed id; for example, id 57 gives a name ending
							// in "_57", because the Str padding is trimmed away.
							A308SobreeEENomArch = "Sob_" + StringUtil.Trim( GXt_char1) + "_" + StringUtil.Trim( AV29FechaStr) + "_" + StringUtil.Trim( StringUtil.Str( (decimal)(A236SobreEEId), 10, 0));
							n308SobreeEENomArch = false;
							// Cursor 2 is the SobreEE update; each nullable column is sent as its
							// null flag followed by its value, and the key is the company and
							// envelope id read from the row.
							pr_default.execute(2, new Object[] {n241SobreEEEstado, A241SobreEEEstado, n243SobreEEACKCFERecGen, A243SobreEEACKCFERecGen, n242SobreEEACKSobreRecGen, A242SobreEEACKSobreRecGen, n244SobreEEACKSobre, A244SobreEEACKSobre, n308SobreeEENomArch, A308SobreeEENomArch, A1EmpresaId, n236SobreEEId, A236SobreEEId});
							pr_default.close(2);
							// After the first matching row is updated, the loop exits below, so at
							// most one envelope is changed per attachment.
							dsDefault.SmartCacheProvider.SetUpdated("SobreEE");
							/* Exit For each command. Update data (if necessary), close cursors & exit. */
							if (true) break;
						}
						pr_default.close(1);
						// No matching envelope sets the error and its message, but the other
						// attachments are still processed.
						if ( AV36GXLvl41 == 0 )
						{
							AV19errorMsg = "No se encontro el sobre";
							AV12error = true;
						}
						// Rejection reasons and invoices are updated only when an envelope was
						// matched with a nonzero id.
						if ( 0L != AV16SobreEEId )
						{
							// Existing SobreEERechazo rows for the envelope are deleted first, so
							// processing the same acknowledgement again replaces its reasons
							// instead of duplicating them.
							pr_default.execute(3, new Object[] {AV10empresaID, AV16SobreEEId});
							pr_default.close(3);
							dsDefault.SmartCacheProvider.SetUpdated("SobreEERechazo");
							AV38GXV1 = 1;
							// The reason collection is 1-based; an empty collection leaves the
							// envelope with no rejection rows.
							while ( AV38GXV1 <= AV8ACKSobre.gxTpr_Detalle.gxTpr_Motivosrechazo.Count )
							{
								AV17ACKMotivosRechazoCF = ((SdtACKMotivosRechazoCF)AV8ACKSobre.gxTpr_Detalle.gxTpr_Motivosrechazo.Item(AV38GXV1));
								// A1EmpresaId is set to the input company for the insert and
								// restored from W1EmpresaId afterwards.
								W1EmpresaId = A1EmpresaId;
								A1EmpresaId = AV10empresaID;
								A236SobreEEId = AV16SobreEEId;
								n236SobreEEId = false;
								A207SobreEEMotivo = AV17ACKMotivosRechazoCF.gxTpr_Motivo;
								A208SobreEEGlosa = AV17ACKMotivosRechazoCF.gxTpr_Glosa;
								pr_default.execute(4, new Object[] {A1EmpresaId, n236SobreEEId, A236SobreEEId, A207SobreEEMotivo, A208SobreEEGlosa});
								pr_default.close(4);
								dsDefault.SmartCacheProvider.SetUpdated("SobreEERechazo");
								// Status 1 from the insert cursor sets Gx_err to 1 and loads the
								// no-update message; otherwise both are cleared. Neither value
								// reaches the procedure's outputs.
								if ( (pr_default.getStatus(4) == 1) )
								{
									context.Gx_err = 1;
									Gx_emsg = context.GetMessage( "GXM_noupdate", "");
								}
								else
								{
									context.Gx_err = 0;
									Gx_emsg = "";
								}
								A1EmpresaId = W1EmpresaId;
								AV38GXV1 = (int)(AV38GXV1+1);
							}
							/* Using cursor P003S7 */
							pr_default.execute(5, new Object[] {AV10empresaID, AV16SobreEEId});
							while ( (pr_default.getStatus(5) != 101) )
							{
								A310FEFacturaEsExterna = P003S7_A310FEFacturaEsExterna[0];
								n310FEFacturaEsExterna = P003S7_n310FEFacturaEsExterna[0];
								A236SobreEEId = P003S7_A236SobreEEId[0];
								n236SobreEEId = P003S7_n236SobreEEId[0];
								A1EmpresaId = P003S7_A1EmpresaId[0];
								A232FEEstadoEntreEmpresas = P003S7_A232FEEstadoEntreEmpresas[0];
								n232FEEstadoEntreEmpresas = P003S7_n232FEEstadoEntreEmpresas[0];
								A2FEFechaAlta = P003S7_A2FEFechaAlta[0];
								A3FECabId = P003S7_A3FECabId[0];
								// Only state "BS" changes the invoice state; otherwise the value
								// read from the row is written back.
								if ( StringUtil.StrCmp(AV8ACKSobre.gxTpr_Detalle.gxTpr_Estado, "BS") == 0 )
								{
									A232FEEstadoEntreEmpresas = "BS";
									n232FEEstadoEntreEmpresas = false;
								}
								// Cursor 6 updates a row only when its state is null or differs
								// from the new value, so rows that already match are left
								// untouched.
								pr_default.execute(6, new Object[] {n232FEEstadoEntreEmpresas, A232FEEstadoEntreEmpresas, A1EmpresaId, A2FEFechaAlta, A3FECabId});
								pr_default.close(6);
								dsDefault.SmartCacheProvider.SetUpdated("FEFactura");
								pr_default.readNext(5);
							}
							pr_default.close(5);
						}
					}
				}
				// The company id saved at the top of this iteration is restored before the next
				// attachment row is fetched.
				A1EmpresaId = W1EmpresaId;
				pr_default.readNext(0);
			}
			pr_default.close(0);
			// cleanup is called from inside executePrivate, so every run, including a queued one,
			// commits its own changes.
			cleanup();
		}

		/// <summary>
		/// Commits the data stores under the program name, closes connections only for a standalone
		/// instance, and then ends the procedure through exitApplication.
		/// </summary>
		public void cleanup( )
		{
			context.CommitDataStores( "procesarACKSobreEE");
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
		/// Allocates the one-element buffers that pr_default fills with each fetched row, then
		/// builds pr_default. Executing a cursor before this call would find no buffers.
		/// </summary>
		public override void initialize( )
		{
			scmdbuf = "";
			P003S2_A282MailMensajeId = new long[1] ;
			P003S2_A1EmpresaId = new long[1] ;
			P003S2_A293MailMensajeBodyAttachmentFileN = new string[] {""} ;
			P003S2_A294MailMensajeBodyAttachmentFileT = new string[] {""} ;
			P003S2_A291MailMensajeBodyAttachmentId = new long[1] ;
			P003S2_A292MailMensajeBodyAttachmentFile = new string[] {""} ;
			A293MailMensajeBodyAttachmentFileN = "";
			A294MailMensajeBodyAttachmentFileT = "";
			A292MailMensajeBodyAttachmentFile = "";
			AV35Pgmname = "";
			AV31MailCarpetaEnviosAdjunto = "";
			AV30Adjunto = "";
			AV9XML = "";
			AV23archivoDelEsquema = "";
			AV24nameSpace = "";
			AV8ACKSobre = new SdtACKSobre(context);
			AV13NomSobreOriginal = "";
			P003S3_A360SobreEEExterno = new short[1] ;
			P003S3_A303SobreEERUTReceptor = new long[1] ;
			P003S3_n303SobreEERUTReceptor = new bool[] {false} ;
			P003S3_A304SobreEERUTEmisor = new long[1] ;
			P003S3_n304SobreEERUTEmisor = new bool[] {false} ;
			P003S3_A236SobreEEId = new long[1] ;
			P003S3_n236SobreEEId = new bool[] {false} ;
			P003S3_A1EmpresaId = new long[1] ;
			P003S3_A241SobreEEEstado = new string[] {""} ;
			P003S3_n241SobreEEEstado = new bool[] {false} ;
			P003S3_A243SobreEEACKCFERecGen = new short[1] ;
			P003S3_n243SobreEEACKCFERecGen = new bool[] {false} ;
			P003S3_A242SobreEEACKSobreRecGen = new short[1] ;
			P003S3_n242SobreEEACKSobreRecGen = new bool[] {false} ;
			P003S3_A244SobreEEACKSobre = new string[] {""} ;
			P003S3_n244SobreEEACKSobre = new bool[] {false} ;
			P003S3_A237SobreEEFecha = new DateTime[] {DateTime.MinValue} ;
			P003S3_n237SobreEEFecha = new bool[] {false} ;
			P003S3_A308SobreeEENomArch = new string[] {""} ;
			P003S3_n308SobreeEENomArch = new bool[] {false} ;
			A241SobreEEEstado = "";
			A244SobreEEACKSobre = "";
			A237SobreEEFecha = DateTime.MinValue;
			A308SobreeEENomArch = "";
			AV29FechaStr = "";
			GXt_char1 = "";
			AV17ACKMotivosRechazoCF = new SdtACKMotivosRechazoCF(context);
			A207SobreEEMotivo = "";
			A208SobreEEGlosa = "";
			Gx_emsg = "";
			P003S7_A310FEFacturaEsExterna = new short[1] ;
			P003S7_n310FEFacturaEsExterna = new bool[] {false} ;
			P003S7_A236SobreEEId = new long[1] ;
			P003S7_n236SobreEEId = new bool[] {false} ;
			P003S7_A1EmpresaId = new long[1] ;
			P003S7_A232FEEstadoEntreEmpresas = new string[] {""} ;
			P003S7_n232FEEstadoEntreEmpresas = new bool[] {false} ;
			P003S7_A2FEFechaAlta = new DateTime[] {DateTime.MinValue} ;
			P003S7_A3FECabId = new long[1] ;
			A232FEEstadoEntreEmpresas = "";
			A2FEFechaAlta = DateTime.MinValue;
			// The outer array is indexed like the cursors; each inner array lists the buffers in
			// the same order as that cursor's SELECT columns, and the update cursors get empty
			// arrays because they return nothing.
			pr_default = new DataStoreProvider(context, new procesaracksobreee__default(),
				new Object[][] {
					new Object[] {
					P003S2_A282MailMensajeId, P003S2_A1EmpresaId, P003S2_A293MailMensajeBodyAttachmentFileN, P003S2_A294MailMensajeBodyAttachmentFileT, P003S2_A291MailMensajeBodyAttachmentId, P003S2_A292MailMensajeBodyAttachmentFile
					}
					, new Object[] {
					P003S3_A360SobreEEExterno, P003S3_A303SobreEERUTReceptor, P003S3_n303SobreEERUTReceptor, P003S3_A304SobreEERUTEmisor, P003S3_n304SobreEERUTEmisor, P003S3_A236SobreEEId, P003S3_A1EmpresaId, P003S3_A241SobreEEEstado, P003S3_n241SobreEEEstado, P003S3_A243SobreEEACKCFERecGen,
					P003S3_n243SobreEEACKCFERecGen, P003S3_A242SobreEEACKSobreRecGen, P003S3_n242SobreEEACKSobreRecGen, P003S3_A244SobreEEACKSobre, P003S3_n244SobreEEACKSobre, P003S3_A237SobreEEFecha, P003S3_n237SobreEEFecha, P003S3_A308SobreeEENomArch, P003S3_n308SobreeEENomArch
					}
					, new Object[] {
					}
					, new Object[] {
					}
					, new Object[] {
					}
					, new Object[] {
					P003S7_A310FEFacturaEsExterna, P003S7_n310FEFacturaEsExterna, P003S7_A236SobreEEId, P003S7_n236SobreEEId, P003S7_A1EmpresaId, P003S7_A232FEEstadoEntreEmpresas, P003S7_n232FEEstadoEntreEmpresas, P003S7_A2FEFechaAlta, P003S7_A3FECabId
					}
					, new Object[] {
					}
				}
			);
			AV35Pgmname = "procesarACKSobreEE";
			/* GeneXus formulas. */
			AV35Pgmname = "procesarACKSobreEE";
			context.Gx_err = 0;
		}

		/// <summary>
		/// Field names follow their role: AV fields hold the procedure's variables, A fields hold
		/// column values, n fields are the null flags for those columns, and W1EmpresaId saves
		/// A1EmpresaId during an iteration.
		/// </summary>
		private short AV14desde ;
		private short AV15largo ;
		private short AV36GXLvl41 ;
		private short A360SobreEEExterno ;
		private short A243SobreEEACKCFERecGen ;
		private short A242SobreEEACKSobreRecGen ;
		private short A310FEFacturaEsExterna ;
		private int AV38GXV1 ;
		private int GX_INS41 ;
		private long AV10empresaID ;
		private long AV18MailMensajeId ;
		private long A282MailMensajeId ;
		private long A1EmpresaId ;
		private long A291MailMensajeBodyAttachmentId ;
		private long W1EmpresaId ;
		private long AV27SobreEERUTEmisor ;
		private long AV28SobreEERUTReceptor ;
		private long A303SobreEERUTReceptor ;
		private long A304SobreEERUTEmisor ;
		private long A236SobreEEId ;
		private long AV16SobreEEId ;
		private long A3FECabId ;
		private string scmdbuf ;
		private string AV35Pgmname ;
		private string A241SobreEEEstado ;
		private string GXt_char1 ;
		private string Gx_emsg ;
		private string A232FEEstadoEntreEmpresas ;
		private DateTime A237SobreEEFecha ;
		private DateTime A2FEFechaAlta ;
		private bool AV12error ;
		private bool GXt_boolean2 ;
		private bool n303SobreEERUTReceptor ;
		private bool n304SobreEERUTEmisor ;
		private bool n236SobreEEId ;
		private bool n241SobreEEEstado ;
		private bool n243SobreEEACKCFERecGen ;
		private bool n242SobreEEACKSobreRecGen ;
		private bool n244SobreEEACKSobre ;
		private bool n237SobreEEFecha ;
		private bool n308SobreeEENomArch ;
		private bool n310FEFacturaEsExterna ;
		private bool n232FEEstadoEntreEmpresas ;
		private string AV9XML ;
		private string A244SobreEEACKSobre ;
		private string AV19errorMsg ;
		private string A293MailMensajeBodyAttachmentFileN ;
		private string A294MailMensajeBodyAttachmentFileT ;
		private string AV31MailCarpetaEnviosAdjunto ;
		private string AV30Adjunto ;
		private string AV23archivoDelEsquema ;
		private string AV24nameSpace ;
		private string AV13NomSobreOriginal ;
		private string A308SobreeEENomArch ;
		private string AV29FechaStr ;
		private string A207SobreEEMotivo ;
		private string A208SobreEEGlosa ;
		private string A292MailMensajeBodyAttachmentFile ;
		private IGxDataStore dsDefault ;
		private IDataStoreProvider pr_default ;
		/// <summary>
		/// One-element row buffers that pr_default refills on every fetch; the loop copies element
		/// 0 into the matching A or n field.
		/// </summary>
		private long[] P003S2_A282MailMensajeId ;
		private long[] P003S2_A1EmpresaId ;
		private string[] P003S2_A293MailMensajeBodyAttachmentFileN ;
		private string[] P003S2_A294MailMensajeBodyAttachmentFileT ;
		private long[] P003S2_A291MailMensajeBodyAttachmentId ;
		private string[] P003S2_A292MailMensajeBodyAttachmentFile ;
		private short[] P003S3_A360SobreEEExterno ;
		private long[] P003S3_A303SobreEERUTReceptor ;
		private bool[] P003S3_n303SobreEERUTReceptor ;
		private long[] P003S3_A304SobreEERUTEmisor ;
		private bool[] P003S3_n304SobreEERUTEmisor ;
		private long[] P003S3_A236SobreEEId ;
		private bool[] P003S3_n236SobreEEId ;
		private long[] P003S3_A1EmpresaId ;
		private string[] P003S3_A241SobreEEEstado ;
		private bool[] P003S3_n241SobreEEEstado ;
		private short[] P003S3_A243SobreEEACKCFERecGen ;
		private bool[] P003S3_n243SobreEEACKCFERecGen ;
		private short[] P003S3_A242SobreEEACKSobreRecGen ;
		private bool[] P003S3_n242SobreEEACKSobreRecGen ;
		private string[] P003S3_A244SobreEEACKSobre ;
		private bool[] P003S3_n244SobreEEACKSobre ;
		private DateTime[] P003S3_A237SobreEEFecha ;
		private bool[] P003S3_n237SobreEEFecha ;
		private string[] P003S3_A308SobreeEENomArch ;
		private bool[] P003S3_n308SobreeEENomArch ;
		private short[] P003S7_A310FEFacturaEsExterna ;
		private bool[] P003S7_n310FEFacturaEsExterna ;
		private long[] P003S7_A236SobreEEId ;
		private bool[] P003S7_n236SobreEEId ;
		private long[] P003S7_A1EmpresaId ;
		private string[] P003S7_A232FEEstadoEntreEmpresas ;
		private bool[] P003S7_n232FEEstadoEntreEmpresas ;
		private DateTime[] P003S7_A2FEFechaAlta ;
		private long[] P003S7_A3FECabId ;
		private string aP2_errorMsg ;
		private bool aP3_error ;
		private SdtACKSobre AV8ACKSobre ;
		private SdtACKMotivosRechazoCF AV17ACKMotivosRechazoCF ;
	}

	/// <summary>
	/// Defines the SQL and parameter lists for every cursor procesaracksobreee runs, in the index
	/// order that pr_default uses.
	/// </summary>
	public class procesaracksobreee__default : DataStoreHelperBase, IDataStoreHelper
	{
		/// <summary>
		/// The array position is the cursor index passed to pr_default.execute: positions 0, 1 and
		/// 5 are queries read row by row, and the others are data-changing statements.
		/// </summary>
		public ICursor[] getCursors( )
		{
			cursorDefinitions();
			return new Cursor[] {
				new ForEachCursor(def[0])
				,new ForEachCursor(def[1])
				,new UpdateCursor(def[2])
				,new UpdateCursor(def[3])
				,new UpdateCursor(def[4])
				,new ForEachCursor(def[5])
				,new UpdateCursor(def[6])
			};
		}

		/// <summary>
		/// Shared by all instances and built on the first getCursors call; later calls reuse the
		/// same definitions.
		/// </summary>
		private static CursorDef[] def;
		private void cursorDefinitions( )
		{
			if ( def == null )
			{
				Object[] prmP003S2;
				prmP003S2 = new Object[] {
				new ParDef("@AV10empresaID",GXType.Int64,10,0) ,
				new ParDef("@AV18MailMensajeId",GXType.Int64,10,0)
				};
				Object[] prmP003S3;
				prmP003S3 = new Object[] {
				new ParDef("@AV10empresaID",GXType.Int64,10,0) ,
				new ParDef("@AV8ACKSobre__Gxtpr_Caratula__Gxtpr_Idemisor",GXType.Int64,10,0) ,
				new ParDef("@AV27SobreEERUTEmisor",GXType.Int64,12,0) ,
				new ParDef("@AV28SobreEERUTReceptor",GXType.Int64,12,0)
				};
				// Each nullable column appears twice, matching the null-flag and value pair that
				// executePrivate passes for it.
				Object[] prmP003S4;
				prmP003S4 = new Object[] {
				new ParDef("@SobreEEEstado",GXType.VarChar,2,0){Nullable=true} ,
				new ParDef("@SobreEEEstado",GXType.VarChar,2,0){Nullable=true} ,
				new ParDef("@SobreEEACKCFERecGen",GXType.Int16,1,0){Nullable=true} ,
				new ParDef("@SobreEEACKCFERecGen",GXType.Int16,1,0){Nullable=true} ,
				new ParDef("@SobreEEACKSobreRecGen",GXType.Int16,1,0){Nullable=true} ,
				new ParDef("@SobreEEACKSobreRecGen",GXType.Int16,1,0){Nullable=true} ,
				new ParDef("@SobreEEACKSobre",GXType.Byte,1024,8000){Nullable=true} ,
				new ParDef("@SobreEEACKSobre",GXType.Byte,1024,8000){Nullable=true} ,
				new ParDef("@SobreeEENomArch",GXType.VarChar,50,0){Nullable=true} ,
				new ParDef("@SobreeEENomArch",GXType.VarChar,50,0){Nullable=true} ,
				new ParDef("@SobreEEEmpresaId",GXType.Int64,10,0) ,
				new ParDef("@SobreEEId",GXType.Int64,10,0) ,
				new ParDef("@SobreEEId",GXType.Int64,10,0)
				};
				Object[] prmP003S5;
				prmP003S5 = new Object[] {
				new ParDef("@AV10empresaID",GXType.Int64,10,0) ,
				new ParDef("@AV16SobreEEId",GXType.Int64,10,0)
				};
				Object[] prmP003S6;
				prmP003S6 = new Object[] {
				new ParDef("@EmpresaId",GXType.Int64,10,0) ,
				new ParDef("@SobreEEId",GXType.Int64,10,0){Nullable=true} ,
				new ParDef("@SobreEEId",GXType.Int64,10,0){Nullable=true} ,
				new ParDef("@SobreEEMotivo",GXType.VarChar,4,0) ,
				new ParDef("@SobreEEGlosa",GXType.VarChar,500,0)
				};
				Object[] prmP003S7;
				prmP003S7 = new Object[] {
				new ParDef("@AV10empresaID",GXType.Int64,10,0) ,
				new ParDef("@AV16SobreEEId",GXType.Int64,10,0)
				};
				Object[] prmP003S8;
				prmP003S8 = new Object[] {
				new ParDef("@FEEstadoEntreEmpresas",GXType.VarChar,2,0){Nullable=true} ,
				new ParDef("@FEEstadoEntreEmpresas",GXType.VarChar,2,0){Nullable=true} ,
				new ParDef("@FEFacturaEmpresaId",GXType.Int64,10,0) ,
				new ParDef("@FEFacturaFechaAlta",GXType.Date,8,0) ,
				new ParDef("@FEFacturaCFEId",GXType.Int64,10,0)
				};
				// Every data-changing statement is wrapped in a savepoint named gxupdate that is
				// released afterwards. P003S3 fetches one row at a time with FOR UPDATE, and
				// P003S2 and P003S7 fetch 100 rows at a time.
				def= new CursorDef[] {
					new CursorDef("P003S2", "SELECT T1.MailMensajeId, T1.EmpresaId, T2.MailMensajeBodyAttachmentFileN, T2.MailMensajeBodyAttachmentFileT, T2.MailMensajeBodyAttachmentId, T2.MailMensajeBodyAttachmentFile FROM (MailMensajesBody T1 INNER JOIN MailMensajesBodyAttachments T2 ON T2.MailMensajeId = T1.MailMensajeId) WHERE T1.EmpresaId = @AV10empresaID and T1.MailMensajeId = @AV18MailMensajeId ORDER BY T1.EmpresaId, T1.MailMensajeId, T2.MailMensajeBodyAttachmentId ",true, GxErrorMask.GX_NOMASK, false, this,prmP003S2,100, GxCacheFrequency.OFF ,false,false )
					,new CursorDef("P003S3", "SELECT T1.SobreEEExterno, T1.SobreEERUTReceptor, T1.SobreEERUTEmisor, T1.SobreEEId, T1.EmpresaId, T1.SobreEEEstado, T1.SobreEEACKCFERecGen, T1.SobreEEACKSobreRecGen, T1.SobreEEACKSobre, T1.SobreEEFecha, T1.SobreeEENomArch FROM SobreEE T1 WHERE (T1.EmpresaId = @AV10empresaID and ((T1.SobreEEExterno = 1) or (SubString(T1.SobreeEENomArch,1,3) = 'Sob') and (T1.SobreEEExterno = 0))) AND (T1.SobreEEIdEmisor = @AV8ACKSobre__Gxtpr_Caratula__Gxtpr_Idemisor and T1.SobreEERUTReceptor = @AV27SobreEERUTEmisor and T1.SobreEEExterno = 1) AND (T1.SobreEERUTEmisor = @AV28SobreEERUTReceptor) ORDER BY T1.EmpresaId, T1.SobreEERUTEmisor, T1.SobreEERUTReceptor  FOR UPDATE OF T1",true, GxErrorMask.GX_NOMASK, false, this,prmP003S3,1, GxCacheFrequency.OFF ,false,false )
					,new CursorDef("P003S4", "SAVEPOINT gxupdate;UPDATE SobreEE SET SobreEEEstado=@SobreEEEstado, SobreEEACKCFERecGen=@SobreEEACKCFERecGen, SobreEEACKSobreRecGen=@SobreEEACKSobreRecGen, SobreEEACKSobre=@SobreEEACKSobre, SobreeEENomArch=@SobreeEENomArch  WHERE EmpresaId = @SobreEEEmpresaId AND SobreEEId = @SobreEEId;RELEASE gxupdate", GxErrorMask.GX_NOMASK,prmP003S4)
					,new CursorDef("P003S5", "SAVEPOINT gxupdate;DELETE FROM SobreEERechazo  WHERE EmpresaId = @AV10empresaID and SobreEEId = @AV16SobreEEId;RELEASE gxupdate", GxErrorMask.GX_NOMASK,prmP003S5)
					,new CursorDef("P003S6", "SAVEPOINT gxupdate;INSERT INTO SobreEERechazo(EmpresaId, SobreEEId, SobreEEMotivo, SobreEEGlosa) VALUES(@EmpresaId, @SobreEEId, @SobreEEMotivo, @SobreEEGlosa);RELEASE gxupdate", GxErrorMask.GX_NOMASK,prmP003S6)
					,new CursorDef("P003S7", "SELECT FEFacturaEsExterna, SobreEEId, EmpresaId, FEEstadoEntreEmpresas, FEFacturaFechaAlta AS FEFechaAlta, FEFacturaCFEId AS FECabId FROM FEFactura WHERE (EmpresaId = @AV10empresaID and SobreEEId = @AV16SobreEEId) AND (FEFacturaEsExterna = 1) ORDER BY EmpresaId, SobreEEId  FOR UPDATE",true, GxErrorMask.GX_NOMASK, false, this,prmP003S7,100, GxCacheFrequency.OFF ,false,false )
					,new CursorDef("P003S8", "SAVEPOINT gxupdate;UPDATE FEFactura SET FEEstadoEntreEmpresas=@FEEstadoEntreEmpresas  WHERE  (FEEstadoEntreEmpresas <> @FEEstadoEntreEmpresas or FEEstadoEntreEmpresas IS NULL) AND EmpresaId = @FEFacturaEmpresaId AND FEFacturaFechaAlta = @FEFacturaFechaAlta AND FEFacturaCFEId = @FEFacturaCFEId;RELEASE gxupdate", GxErrorMask.GX_NOMASK,prmP003S8)
				};
			}
		}

	}

}
