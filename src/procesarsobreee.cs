/*
 * Processes one received mail message for a company. It reads the message's attachments with the
 * mail row locked, loads the attached XML envelope from a configured folder and marks the mail as
 * processed. The envelope then runs through a fixed chain of checks (file name, schema and
 * signatures, tag reading, RUC match, CFE count, certificate equality, size limit); each check
 * sets a shared error flag plus glosa and motivo codes, and these stop the later checks. Unless
 * the company already has a SobreEE row with the same file name, a SobreEE row is inserted with
 * state AS or BS and a signed ACKSobre XML, and a rejected envelope also gets a SobreEERechazo
 * row. An accepted envelope is handed to sobreabasededatos or its temp variant, while signing,
 * emitter or load failures roll back the transaction and record the error on the mail instead. All
 * state passes between steps through instance fields, and the helper class at the end defines the
 * five SQL cursors by index.
 */
using System;
using System.Data;
using GeneXus.Application;
using GeneXus.Utils;
using GeneXus.Data;
using GeneXus.Data.NTier;
using GeneXus.Procedure;
using GeneXus.Programs;
using GeneXus.Http;
using System.Xml.Serialization;
using GeneXus.XML;
namespace GeneXus.Programs {
   /// <summary>
   /// Procedure object that holds every intermediate value of one run in fields, so an instance
   /// must be initialized before executePrivate and is meant for a single run.
   /// </summary>
   public class procesarsobreee : GXProcedure
   {
      /// <summary>
      /// Stand-alone entry: builds its own context and data stores and sets IsMain, so cleanup
      /// closes the connections this instance opened.
      /// </summary>
      public procesarsobreee( )
      {
         context = new GxContext( ) ;
         DataStoreUtil.LoadDataStores( context);
			dsDefault = context.GetDataStore("Default");
         IsMain = true;
         context.SetDefaultTheme("Classic");
      }

      /// <summary>
      /// Nested entry: shares the caller's context and transaction, and with IsMain false, cleanup
      /// leaves the caller's connections open.
      /// </summary>
      public procesarsobreee( IGxContext context )
      {
         this.context = context;
         IsMain = false;
         dsDefault = context.GetDataStore("Default");
      }

      public void release( )
      {
      }

      /// <summary>
      /// Synchronous entry. Inputs go into fields and the outputs are reset before initialize, then
      /// copied back after executePrivate. aP2_FEError carries the composed error text and
      /// aP3_error the overall failure flag.
      /// </summary>
      public void execute( long aP0_empresaID ,
                           long aP1_mailMensajeId ,
                           out string aP2_FEError ,
                           out bool aP3_error )
      {
         this.AV76empresaID = aP0_empresaID;
         this.AV94mailMensajeId = aP1_mailMensajeId;
         this.AV84FEError = "" ;
         this.AV78error = false ;
         initialize();
         executePrivate();
         aP2_FEError=this.AV84FEError;
         aP3_error=this.AV78error;
      }

      /// <summary>
      /// Same run as execute, but the error flag is also the return value, so the procedure can be
      /// used as a boolean function.
      /// </summary>
      public bool executeUdp( long aP0_empresaID ,
                              long aP1_mailMensajeId ,
                              out string aP2_FEError )
      {
         this.AV76empresaID = aP0_empresaID;
         this.AV94mailMensajeId = aP1_mailMensajeId;
         this.AV84FEError = "" ;
         this.AV78error = false ;
         initialize();
         executePrivate();
         aP2_FEError=this.AV84FEError;
         aP3_error=this.AV78error;
         return AV78error ;
      }

      /// <summary>
      /// Runs the procedure on a thread pool thread using a fresh instance whose context takes the
      /// caller's submit configuration; the call returns without waiting for that run.
      /// </summary>
      public void executeSubmit( long aP0_empresaID ,
                                 long aP1_mailMensajeId ,
                                 out string aP2_FEError ,
                                 out bool aP3_error )
      {
         procesarsobreee objprocesarsobreee;
         objprocesarsobreee = new procesarsobreee();
         objprocesarsobreee.AV76empresaID = aP0_empresaID;
         objprocesarsobreee.AV94mailMensajeId = aP1_mailMensajeId;
         objprocesarsobreee.AV84FEError = "" ;
         objprocesarsobreee.AV78error = false ;
         objprocesarsobreee.context.SetSubmitInitialConfig(context);
         objprocesarsobreee.initialize();
         System.Threading.ThreadPool.QueueUserWorkItem( new System.Threading.WaitCallback(executePrivateCatch ),objprocesarsobreee);
         aP2_FEError=this.AV84FEError;
         aP3_error=this.AV78error;
      }

      /// <summary>
      /// Thread pool callback. Any exception from the background run is written to the event log
      /// under "Design" and then rethrown.
      /// </summary>
      private void executePrivateCatch( object stateInfo )
      {
         try
         {
            ((procesarsobreee)stateInfo).executePrivate();
         }
         catch ( Exception e )
         {
            GXUtil.SaveToEventLog("Design", e);
            throw;
         }
      }

      /// <summary>
      /// Main flow. It loads and marks the mail, runs the validation subroutines while AV78error is
      /// false, checks for a duplicate file name, inserts the SobreEE row with its signed ACK,
      /// records a rejection or loads the envelope, and finally commits or rolls back. The order
      /// matters because each subroutine reads fields set by the earlier ones.
      /// </summary>
      void executePrivate( )
      {
         AV78error = false;
         new prcdebugfile(context ).execute(  AV127Pgmname,  "Procesando formato de Sobre EE") ;
         AV119salir = false;
         /* Optimized group. */
         /* Using cursor P002O2 */
         pr_default.execute(0, new Object[] {AV76empresaID, AV94mailMensajeId});
         // Status 101 means the cursor has no more rows. The join yields one row per attachment of
         // the mail, so the body runs once per attachment and later rows overwrite the values
         // taken from earlier ones. With no rows, the file name stays empty and VALIDARARCHIVO
         // later rejects it with S01.
         while ( (pr_default.getStatus(0) != 101) )
         {
            A282MailMensajeId = P002O2_A282MailMensajeId[0];
            A1EmpresaId = P002O2_A1EmpresaId[0];
            A293MailMensajeBodyAttachmentFileN = P002O2_A293MailMensajeBodyAttachmentFileN[0];
            A294MailMensajeBodyAttachmentFileT = P002O2_A294MailMensajeBodyAttachmentFileT[0];
            A283MailMensajeFrom = P002O2_A283MailMensajeFrom[0];
            A284MailMensajeTo = P002O2_A284MailMensajeTo[0];
            A286MailMensajeFechaHoraRecepcion = P002O2_A286MailMensajeFechaHoraRecepcion[0];
            A288MailMensajeProcesado = P002O2_A288MailMensajeProcesado[0];
            A307MailMensajeError = P002O2_A307MailMensajeError[0];
            A326MailMensajeErrorBool = P002O2_A326MailMensajeErrorBool[0];
            A291MailMensajeBodyAttachmentId = P002O2_A291MailMensajeBodyAttachmentId[0];
            A292MailMensajeBodyAttachmentFile = P002O2_A292MailMensajeBodyAttachmentFile[0];
            A283MailMensajeFrom = P002O2_A283MailMensajeFrom[0];
            A284MailMensajeTo = P002O2_A284MailMensajeTo[0];
            A286MailMensajeFechaHoraRecepcion = P002O2_A286MailMensajeFechaHoraRecepcion[0];
            A288MailMensajeProcesado = P002O2_A288MailMensajeProcesado[0];
            A307MailMensajeError = P002O2_A307MailMensajeError[0];
            A326MailMensajeErrorBool = P002O2_A326MailMensajeErrorBool[0];
            // The stored attachment name and type are joined with a dot; this name is matched by
            // VALIDARARCHIVO, used for the duplicate check and written into the ACK and the
            // SobreEE row.
            AV86filename = StringUtil.Trim( A293MailMensajeBodyAttachmentFileN) + "." + StringUtil.Trim( A294MailMensajeBodyAttachmentFileT);
            new prcdebugfile(context ).execute(  AV127Pgmname,  A292MailMensajeBodyAttachmentFile) ;
            // An attachment whose file content is blank after right-trimming is not processed. The
            // mail is marked processed with "Archivo Vacio", and AV119salir makes the run commit
            // without validating.
            if ( ! String.IsNullOrEmpty(StringUtil.RTrim( A292MailMensajeBodyAttachmentFile)) )
            {
               // The configured folder path is concatenated directly with the file name, so the
               // parameter value must already end with a path separator. prccrearadjuntospunto is
               // called first, before the file is read from that folder.
               new prcgetparm(context ).execute(  "MAILCARPETAENVIOADJUNTOS", out  AV121MailCarpetaEnviosAdjunto) ;
               new prccrearadjuntospunto(context ).execute(  ref A1EmpresaId,  ref A282MailMensajeId) ;
               AV122Adjunto = AV121MailCarpetaEnviosAdjunto + StringUtil.Trim( A293MailMensajeBodyAttachmentFileN) + "." + StringUtil.Trim( A294MailMensajeBodyAttachmentFileT);
               // prccargararchivo fills the XML text and may set AV84FEError and AV78error. If it
               // fails, every validation below is skipped and the composed message has an empty
               // glosa and motivo.
               new prccargararchivo(context ).execute(  AV122Adjunto, out  AV110xmlEntrada, out  AV84FEError, out  AV78error) ;
               AV103SobreEECorreoOrigen = A283MailMensajeFrom;
               AV102SobreEECorreoDestinatario = A284MailMensajeTo;
               AV83FecHRecibido = A286MailMensajeFechaHoraRecepcion;
               // The mail message id becomes the receptor id in the ACK and the SobreEE row, and
               // later also the ACK response id.
               AV92IdReceptor = A282MailMensajeId;
               A288MailMensajeProcesado = (short)(System.Convert.ToInt16(true));
            }
            else
            {
               A288MailMensajeProcesado = (short)(System.Convert.ToInt16(true));
               A307MailMensajeError = "Archivo Vacio";
               A326MailMensajeErrorBool = 1;
               AV119salir = true;
            }
            /* Using cursor P002O3 */
            pr_default.execute(1, new Object[] {A288MailMensajeProcesado, A307MailMensajeError, A326MailMensajeErrorBool, A1EmpresaId, A282MailMensajeId});
            // P002O3 has just written the processed flag and error fields back to the mail row,
            // once per attachment row. The write stays uncommitted until the end of the run, so a
            // later rollback also undoes it.
            pr_default.close(1);
            dsDefault.SmartCacheProvider.SetUpdated("MailMensaje");
            pr_default.readNext(0);
         }
         pr_default.close(0);
         // The empty-attachment path commits only the mail update. No SobreEE row, ACK or
         // rejection is created.
         if ( AV119salir )
         {
            context.CommitDataStores( "ProcesarSobreEE");
         }
         else
         {
            // Each check below runs only while AV78error is still false, so the first failing
            // check decides the glosa and motivo that are recorded.
            if ( ! ( AV78error ) )
            {
               /* Execute user subroutine: 'VALIDARARCHIVO' */
               S11205 ();
               // returnInSub is checked after every subroutine. When set, the run cleans up and
               // returns without committing or rolling back.
               if ( returnInSub )
               {
                  this.cleanup();
                  if (true) return;
               }
               if ( ! ( AV78error ) )
               {
                  AV116errorEmisor = false;
               }
            }
            // VALIDARFIRMA checks the schema and signatures on the raw XML before LEETAGS reads
            // any tag.
            if ( ! ( AV78error ) )
            {
               /* Execute user subroutine: 'VALIDARFIRMA' */
               S14279 ();
               if ( returnInSub )
               {
                  this.cleanup();
                  if (true) return;
               }
            }
            // LEETAGS fills the certificate and RUC collections, the declared and counted CFE
            // totals, the envelope date and the emitter id that the later checks and the ACK
            // depend on, so it must run before VALIDARRUT.
            if ( ! ( AV78error ) )
            {
               /* Execute user subroutine: 'LEETAGS' */
               S18328 ();
               if ( returnInSub )
               {
                  this.cleanup();
                  if (true) return;
               }
            }
            // VALIDARRUT also loads the company's own RUT (AV77empRutReceptor). When an earlier
            // check fails this is skipped, and the RUT written to SobreEE and the ACK keeps its
            // default of 0.
            if ( ! ( AV78error ) )
            {
               /* Execute user subroutine: 'VALIDARRUT' */
               S12226 ();
               if ( returnInSub )
               {
                  this.cleanup();
                  if (true) return;
               }
            }
            if ( ! ( AV78error ) )
            {
               /* Execute user subroutine: 'VALIDARESQUEMA' */
               S13267 ();
               if ( returnInSub )
               {
                  this.cleanup();
                  if (true) return;
               }
            }
            if ( ! ( AV78error ) )
            {
               /* Execute user subroutine: 'VALIDARCANTCFE' */
               S15296 ();
               if ( returnInSub )
               {
                  this.cleanup();
                  if (true) return;
               }
            }
            if ( ! ( AV78error ) )
            {
               /* Execute user subroutine: 'VALIDARCERTIFICADOSCONTENIDO' */
               S16304 ();
               if ( returnInSub )
               {
                  this.cleanup();
                  if (true) return;
               }
            }
            if ( ! ( AV78error ) )
            {
               /* Execute user subroutine: 'VALIDARCANTIDADADICIONAL' */
               S17318 ();
               if ( returnInSub )
               {
                  this.cleanup();
                  if (true) return;
               }
            }
            // Example: glosa "Formato del archivo no es el indicado", motivo "S01" and an empty
            // FEError give "Glosa : Formato del archivo no es el indicado - Motivo : S01".
            if ( AV78error )
            {
               AV84FEError = "Glosa : " + StringUtil.Trim( AV88Glosa) + " - Motivo : " + StringUtil.Trim( AV95Motivo) + AV84FEError;
               // Cut to the first 1900 characters and trimmed before it is returned or stored.
               AV84FEError = StringUtil.Trim( StringUtil.Substring( AV84FEError, 1, 1900));
            }
            // Current server time, read here and used by FIRMARACKSOBRE as the ACK timestamp.
            AV80FechaHoraActual = DateTimeUtil.ServerNow( context, "DEFAULT");
            AV66ACKSobreVersion = "1.0";
            // AV129GXLvl103 records whether the duplicate lookup found a row; at 0 the insert
            // branch below runs.
            AV129GXLvl103 = 0;
            /* Using cursor P002O4 */
            pr_default.execute(2, new Object[] {AV76empresaID, AV86filename});
            // Any existing SobreEE row of this company with the same file name marks the run as
            // failed with a duplicate message. No new row is inserted and AV104sobreEEid stays 0,
            // which also skips the rejection insert further down.
            while ( (pr_default.getStatus(2) != 101) )
            {
               A1EmpresaId = P002O4_A1EmpresaId[0];
               A308SobreeEENomArch = P002O4_A308SobreeEENomArch[0];
               n308SobreeEENomArch = P002O4_n308SobreeEENomArch[0];
               A236SobreEEId = P002O4_A236SobreEEId[0];
               AV129GXLvl103 = 1;
               AV78error = true;
               AV84FEError = "Sobre ya fue dado de alta en la base de datos";
               pr_default.readNext(2);
            }
            pr_default.close(2);
            if ( AV129GXLvl103 == 0 )
            {
               A1EmpresaId = AV76empresaID;
               GXt_int1 = AV104sobreEEid;
               // The new SobreEE id is obtained from getsobreeeid for this company before the
               // insert.
               new getsobreeeid(context ).execute(  AV76empresaID, out  GXt_int1) ;
               AV104sobreEEid = GXt_int1;
               A236SobreEEId = AV104sobreEEid;
               AV93Idrespuesta = AV92IdReceptor;
               // Fixed flags for an envelope received from outside: marked sent and external, with
               // neither ACK yet sent and the ACK for CFEs not generated.
               A240SobreEEEnviado = 1;
               n240SobreEEEnviado = false;
               A361SobreEEACKCFEEnviado = 0;
               A362SobreEEACKSobreEnviado = 0;
               A360SobreEEExterno = 1;
               A309SobreEEIdEmisor = AV91IdEmisorArchivo;
               n309SobreEEIdEmisor = false;
               A303SobreEERUTReceptor = AV77empRutReceptor;
               n303SobreEERUTReceptor = false;
               A305SobreEECantCFE = (short)(AV68cantCFE);
               n305SobreEECantCFE = false;
               A304SobreEERUTEmisor = AV100RUTEmisorArchivo;
               n304SobreEERUTEmisor = false;
               // With no Fecha tag parsed, AV82FechaSobre stays at DateTime.MinValue. The date is
               // then built from the 8-digit field of the file name, reading characters 1-4 as
               // year, 5-6 as month and 7-8 as day.
               if ( DateTime.MinValue == AV82FechaSobre )
               {
                  A237SobreEEFecha = context.localUtil.YMDToD( (int)(NumberUtil.Val( StringUtil.Substring( AV81FechaReceptorArchivo, 1, 4), ".")), (int)(NumberUtil.Val( StringUtil.Substring( AV81FechaReceptorArchivo, 5, 2), ".")), (int)(NumberUtil.Val( StringUtil.Substring( AV81FechaReceptorArchivo, 7, 2), ".")));
                  n237SobreEEFecha = false;
               }
               else
               {
                  A237SobreEEFecha = context.localUtil.YMDToD( DateTimeUtil.Year( AV82FechaSobre), DateTimeUtil.Month( AV82FechaSobre), DateTimeUtil.Day( AV82FechaSobre));
                  n237SobreEEFecha = false;
               }
               // The full timestamp is stored as parsed, even when it is still DateTime.MinValue.
               A238SobreEEFechaHora = AV82FechaSobre;
               n238SobreEEFechaHora = false;
               A243SobreEEACKCFERecGen = 0;
               n243SobreEEACKCFERecGen = false;
               A242SobreEEACKSobreRecGen = 1;
               n242SobreEEACKSobreRecGen = false;
               A306SobreEECorreoOrigen = AV103SobreEECorreoOrigen;
               n306SobreEECorreoOrigen = false;
               A248SobreEECorreoDestinatario = AV102SobreEECorreoDestinatario;
               n248SobreEECorreoDestinatario = false;
               A239SobreEEIdReceptor = AV92IdReceptor;
               n239SobreEEIdReceptor = false;
               A308SobreeEENomArch = AV86filename;
               n308SobreeEENomArch = false;
               // State AS is written when every check passed and BS when any check failed;
               // FIRMARACKSOBRE uses the same rule for the ACK's estado.
               if ( ! ( AV78error ) )
               {
                  A241SobreEEEstado = "AS";
                  n241SobreEEEstado = false;
               }
               else
               {
                  A241SobreEEEstado = "BS";
                  n241SobreEEEstado = false;
               }
               A245SobreEEACKCFE = "";
               n245SobreEEACKCFE = false;
               A249SobreEEEnvioError = "";
               n249SobreEEEnvioError = false;
               // The received XML is stored unchanged in the new row.
               A196SobreEEXMLGenerado = AV110xmlEntrada;
               n196SobreEEXMLGenerado = false;
               /* Execute user subroutine: 'FIRMARACKSOBRE' */
               S19389 ();
               // FIRMARACKSOBRE has just built, signed and schema-checked the ACKSobre. Its signed
               // XML and its error fields are copied into the row below.
               if ( returnInSub )
               {
                  this.cleanup();
                  if (true) return;
               }
               A244SobreEEACKSobre = AV113XMLFirmado;
               n244SobreEEACKSobre = false;
               // When signing or the ACK schema check failed, the ACK is flagged as not generated
               // and the signing error text is saved as the send error.
               if ( AV79errorFirma )
               {
                  A242SobreEEACKSobreRecGen = 0;
                  n242SobreEEACKSobreRecGen = false;
                  A249SobreEEEnvioError = AV85FEErrorFirma;
                  n249SobreEEEnvioError = false;
               }
               /* Using cursor P002O5 */
               pr_default.execute(3, new Object[] {A1EmpresaId, A236SobreEEId, n237SobreEEFecha, A237SobreEEFecha, n238SobreEEFechaHora, A238SobreEEFechaHora, n196SobreEEXMLGenerado, A196SobreEEXMLGenerado, n239SobreEEIdReceptor, A239SobreEEIdReceptor, n240SobreEEEnviado, A240SobreEEEnviado, n241SobreEEEstado, A241SobreEEEstado, n242SobreEEACKSobreRecGen, A242SobreEEACKSobreRecGen, n243SobreEEACKCFERecGen, A243SobreEEACKCFERecGen, n244SobreEEACKSobre, A244SobreEEACKSobre, n245SobreEEACKCFE, A245SobreEEACKCFE, n248SobreEECorreoDestinatario, A248SobreEECorreoDestinatario, n303SobreEERUTReceptor, A303SobreEERUTReceptor, n304SobreEERUTEmisor, A304SobreEERUTEmisor, n305SobreEECantCFE, A305SobreEECantCFE, n306SobreEECorreoOrigen, A306SobreEECorreoOrigen, n249SobreEEEnvioError, A249SobreEEEnvioError, n308SobreeEENomArch, A308SobreeEENomArch, n309SobreEEIdEmisor, A309SobreEEIdEmisor, A360SobreEEExterno, A361SobreEEACKCFEEnviado, A362SobreEEACKSobreEnviado});
               // P002O5 inserts the SobreEE row in the open transaction. Each nullable column gets
               // its n flag first and then its value, in the order of the parameter list in the
               // helper class.
               pr_default.close(3);
               dsDefault.SmartCacheProvider.SetUpdated("SobreEE");
               // Status 1 after the insert is recorded as a failed write in Gx_err and Gx_emsg;
               // the flow continues in either case.
               if ( (pr_default.getStatus(3) == 1) )
               {
                  context.Gx_err = 1;
                  Gx_emsg = (string)(context.GetMessage( "GXM_noupdate", ""));
               }
               else
               {
                  context.Gx_err = 0;
                  Gx_emsg = "";
               }
            }
            if ( AV78error )
            {
               new prcdebug(context ).execute(  "ERROR NEW MOTIVO") ;
               new prcdebug(context ).execute(  StringUtil.Str( (decimal)(AV76empresaID), 18, 0)) ;
               new prcdebug(context ).execute(  StringUtil.Str( (decimal)(AV104sobreEEid), 10, 0)) ;
               new prcdebug(context ).execute(  AV88Glosa) ;
               // A rejection row is only written when a SobreEE row was inserted in this run; a
               // duplicate file name leaves AV104sobreEEid at 0.
               if ( ! (0==AV104sobreEEid) )
               {
                  A1EmpresaId = AV76empresaID;
                  A236SobreEEId = AV104sobreEEid;
                  A207SobreEEMotivo = AV95Motivo;
                  A208SobreEEGlosa = AV88Glosa;
                  /* Using cursor P002O6 */
                  pr_default.execute(4, new Object[] {A1EmpresaId, A236SobreEEId, A207SobreEEMotivo, A208SobreEEGlosa});
                  // P002O6 has inserted the motivo and glosa into SobreEERechazo under the same
                  // company and SobreEE id.
                  pr_default.close(4);
                  dsDefault.SmartCacheProvider.SetUpdated("SobreEERechazo");
                  if ( (pr_default.getStatus(4) == 1) )
                  {
                     context.Gx_err = 1;
                     Gx_emsg = (string)(context.GetMessage( "GXM_noupdate", ""));
                  }
                  else
                  {
                     context.Gx_err = 0;
                     Gx_emsg = "";
                  }
               }
            }
            else
            {
               new prcdebugfile(context ).execute(  AV127Pgmname,  "Sobre a base") ;
               // The envelope content is loaded only when neither the ACK signing nor the emitter
               // lookup failed.
               if ( ! ( AV79errorFirma || AV116errorEmisor ) )
               {
                  GXt_char2 = AV123sobreTemp;
                  new prcgetparm(context ).execute(  "SobreTemp", out  GXt_char2) ;
                  AV123sobreTemp = GXt_char2;
                  // The SobreTemp parameter picks the loader. Only the exact value "1" selects
                  // sobreabasededatostemp; any other value selects sobreabasededatos. The ref
                  // temporaries are reset to 0 or "" before each call.
                  if ( StringUtil.StrCmp(AV123sobreTemp, "1") == 0 )
                  {
                     GXt_int3 = 0;
                     GXt_char2 = "";
                     GXt_int1 = 0;
                     GXt_char4 = "";
                     new sobreabasededatostemp(context ).execute(  AV76empresaID,  AV104sobreEEid,  AV110xmlEntrada, out  AV120colFecabid, out  AV84FEError, out  AV112errorBase, ref  GXt_int3, ref  GXt_char2, ref  GXt_int1, ref  GXt_char4) ;
                  }
                  else
                  {
                     GXt_int5 = 0;
                     GXt_char6 = "";
                     GXt_int7 = 0;
                     GXt_char8 = "";
                     new sobreabasededatos(context ).execute(  AV76empresaID,  AV104sobreEEid,  AV110xmlEntrada, out  AV120colFecabid, out  AV84FEError, out  AV112errorBase, ref  GXt_int5, ref  GXt_char6, ref  GXt_int7, ref  GXt_char8) ;
                  }
               }
            }
            // Signing, emitter or load failures undo every write of this run, including the
            // SobreEE insert and the mail update. When both signing and emitter failed, the
            // emitter message is the one returned.
            if ( ( AV79errorFirma ) || ( AV116errorEmisor ) || ( AV112errorBase ) )
            {
               if ( AV79errorFirma )
               {
                  AV78error = true;
                  AV84FEError = AV85FEErrorFirma;
               }
               if ( AV116errorEmisor )
               {
                  AV78error = true;
                  AV84FEError = "No existe RUT Emisor en tabla de Emisores";
               }
               if ( AV112errorBase )
               {
                  new prcdebugfile(context ).execute(  AV127Pgmname,  "error base") ;
               }
               context.RollbackDataStores( "ProcesarSobreEE");
               GXt_int5 = 1;
               GXt_int3 = 1;
               // After the rollback, the mail is updated again through prcactualizarmail with two
               // flags of 1 and the error text, and that update is committed on its own.
               new prcactualizarmail(context ).execute( ref  AV76empresaID, ref  AV94mailMensajeId, ref  GXt_int5, ref  GXt_int3, ref  AV84FEError) ;
               new prcdebugfile(context ).execute(  AV127Pgmname,  "MAIL MENSAJE ERROR") ;
               context.CommitDataStores( "ProcesarSobreEE");
            }
            else
            {
               // Validation failures still commit: the BS SobreEE row, its rejection and the mail
               // update are all kept.
               context.CommitDataStores( "ProcesarSobreEE");
            }
         }
         // Reached on every path that did not return early from a subroutine.
         cleanup();
      }

      /// <summary>
      /// VALIDARARCHIVO: checks the upper-cased file name against the envelope name pattern and,
      /// when it matches, extracts the emitter RUT, the 8-digit date field and the emitter id by
      /// fixed character positions. Otherwise it fails with motivo S01.
      /// </summary>
      protected void S11205( )
      {
         /* 'VALIDARARCHIVO' Routine */
         AV87filenameUpper = StringUtil.Trim( StringUtil.Upper( AV86filename));
         // Pattern: "SOB_", 12 digits, "_", 8 digits, "_", any number of digits, then the
         // extension; the name is upper-cased first, so case does not matter.
         AV98RegExpSobreFileName = "^SOB_([0-9]{12})_([0-9]{8})_([0-9]*).XML$$";
         if ( GxRegex.IsMatch(AV87filenameUpper,AV98RegExpSobreFileName) )
         {
            // Positions are 1-based. "SOB_" takes characters 1-4, so characters 5-16 are the
            // 12-digit emitter RUT.
            AV100RUTEmisorArchivo = (long)(NumberUtil.Val( StringUtil.Substring( AV87filenameUpper, 5, 12), "."));
            // Character 17 is the underscore, so characters 18-25 are the 8-digit field used later
            // as a fallback envelope date.
            AV81FechaReceptorArchivo = StringUtil.Trim( StringUtil.Substring( AV87filenameUpper, 18, 8));
            // Character 26 is the second underscore. Up to 12 characters from position 27 onward
            // are parsed as the emitter id with NumberUtil.Val.
            AV91IdEmisorArchivo = (long)(NumberUtil.Val( StringUtil.Substring( AV87filenameUpper, 27, 12), "."));
            new prcdebugfile(context ).execute(  AV127Pgmname,  "Rut emisor y receptor") ;
            new prcdebugfile(context ).execute(  AV127Pgmname,  StringUtil.Str( (decimal)(AV100RUTEmisorArchivo), 12, 0)) ;
            new prcdebugfile(context ).execute(  AV127Pgmname,  AV81FechaReceptorArchivo) ;
            new prcdebugfile(context ).execute(  AV127Pgmname,  "id emisor") ;
            new prcdebugfile(context ).execute(  AV127Pgmname,  StringUtil.Str( (decimal)(AV91IdEmisorArchivo), 16, 0)) ;
            AV78error = false;
         }
         else
         {
            AV78error = true;
            AV88Glosa = "Formato del archivo no es el indicado";
            AV95Motivo = "S01";
         }
      }

      /// <summary>
      /// VALIDARRUT: reads the RUC from the subject of the first collected certificate and requires
      /// it to equal the RUT taken from the file name and every RUCEmisor found in the XML. Any
      /// mismatch fails with motivo S02. It also loads the company's own RUT.
      /// </summary>
      protected void S12226( )
      {
         /* 'VALIDARRUT' Routine */
         AV109x509Certificate = ((string)AV73colX509Certificate.Item(1));
         AV107subject = AV75cryptoUtilsv2.getsubjectfromcertificate(AV75cryptoUtilsv2.getcertificatefromstring( AV109x509Certificate));
         // Example: subject "CN=A, SERIALNUMBER=RUC123456789012, O=B" splits into "CN=A, " and
         // "123456789012, O=B". The second piece's first 12 characters give 123456789012.
         AV106stringCol = GxRegex.Split(AV107subject,"SERIALNUMBER=RUC");
         AV89i = 1;
         AV130GXV1 = 1;
         while ( AV130GXV1 <= AV106stringCol.Count )
         {
            AV105string = AV106stringCol.GetString(AV130GXV1);
            // Only the second piece is used, i.e. the text right after the first
            // "SERIALNUMBER=RUC". Without that marker, AV70CertRucEmisor keeps its previous value.
            if ( AV89i == 2 )
            {
               AV70CertRucEmisor = (long)(NumberUtil.Val( StringUtil.Substring( AV105string, 1, 12), "."));
               if (true) break;
            }
            AV89i = (short)(AV89i+1);
            AV130GXV1 = (int)(AV130GXV1+1);
         }
         // With an empty RucEmisor collection, only the file name check applies.
         if ( AV100RUTEmisorArchivo == AV70CertRucEmisor )
         {
            AV131GXV2 = 1;
            while ( AV131GXV2 <= AV71colRucEmisor.Count )
            {
               AV99RucEmisor = (long)(AV71colRucEmisor.GetNumeric(AV131GXV2));
               if ( AV70CertRucEmisor != AV99RucEmisor )
               {
                  AV78error = true;
                  if (true) break;
               }
               AV131GXV2 = (int)(AV131GXV2+1);
            }
         }
         else
         {
            AV78error = true;
         }
         // The company's RUT comes from prcgetruc and becomes the receptor RUT in the SobreEE row
         // and the ACK.
         GXt_int7 = AV77empRutReceptor;
         new prcgetruc(context ).execute(  AV76empresaID, out  GXt_int7) ;
         AV77empRutReceptor = GXt_int7;
         if ( AV78error )
         {
            AV88Glosa = "No coincide RUC de Sobre, Certificado, envío o CFE";
            AV95Motivo = "S02";
         }
      }

      protected void S13267( )
      {
         /* 'VALIDARESQUEMA' Routine */
         AV69cert = ((string)AV73colX509Certificate.Item(1));
      }

      /// <summary>
      /// VALIDARFIRMA: validates the XML against the XSDSOBREEE schema in the configured schema
      /// folder and namespace, then verifies its signatures. A failure sets motivo S04 and, unless
      /// detailed errors are enabled, replaces the message with a generic one.
      /// </summary>
      protected void S14279( )
      {
         /* 'VALIDARFIRMA' Routine */
         GXt_char8 = AV67archivoDelEsquema;
         new prcgetparm(context ).execute(  "DIRECTORIOESQUEMAS", out  GXt_char8) ;
         AV67archivoDelEsquema = GXt_char8;
         GXt_char8 = AV96nameSpace;
         new prcgetparm(context ).execute(  "NAMESPACECFE", out  GXt_char8) ;
         AV96nameSpace = GXt_char8;
         GXt_char8 = AV67archivoDelEsquema;
         new prcgetparm(context ).execute(  "XSDSOBREEE", out  GXt_char8) ;
         // The schema file path is the trimmed folder parameter followed directly by the trimmed
         // file name parameter.
         AV67archivoDelEsquema = StringUtil.Trim( AV67archivoDelEsquema) + StringUtil.Trim( GXt_char8);
         GXt_boolean9 = AV78error;
         // verificarelesquema overwrites both the error text and the error flag; the value of
         // AV78error passed in through GXt_boolean9 is discarded.
         new verificarelesquema(context ).execute(  AV67archivoDelEsquema,  AV96nameSpace,  AV110xmlEntrada, out  AV84FEError, out  GXt_boolean9) ;
         AV78error = GXt_boolean9;
         // Signatures are only checked after the schema passes, so a schema error is reported in
         // preference to a signature error.
         if ( ! AV78error && ! AV75cryptoUtilsv2.verifysignatures( AV110xmlEntrada,  AV96nameSpace) )
         {
            AV78error = true;
            AV84FEError = "Firma electrónica no es válida";
         }
         if ( AV78error )
         {
            GXt_char8 = AV124detalleDeError;
            new prcgetparm(context ).execute(  "DETALLEERRORPROCESAREE", out  GXt_char8) ;
            AV124detalleDeError = GXt_char8;
            // Only the exact value "S" for DETALLEERRORPROCESAREE keeps the detailed validator
            // text; any other value replaces it with "Error al Verificar el Esquema".
            if ( StringUtil.StrCmp(AV124detalleDeError, "S") != 0 )
            {
               AV84FEError = "Error al Verificar el Esquema";
            }
            new prcdebug(context ).execute(  AV84FEError) ;
            AV88Glosa = "No cumple validaciones según Formato de sobre";
            AV95Motivo = "S04";
         }
      }

      /// <summary>
      /// VALIDARCANTCFE: the CantCFE declared in the XML must equal the number of CFE nodes LEETAGS
      /// counted. For example, a declared 3 with 2 counted fails with S05.
      /// </summary>
      protected void S15296( )
      {
         /* 'VALIDARCANTCFE' Routine */
         if ( AV108SumCantCFE != AV68cantCFE )
         {
            AV78error = true;
            AV88Glosa = "No coinciden cantidad CFE de carátula y contenido";
            AV95Motivo = "S05";
         }
      }

      /// <summary>
      /// VALIDARCERTIFICADOSCONTENIDO: every collected certificate string must equal the first one
      /// exactly. A single certificate always passes; the first difference sets S06 and stops the
      /// loop.
      /// </summary>
      protected void S16304( )
      {
         /* 'VALIDARCERTIFICADOSCONTENIDO' Routine */
         AV97PrinX509Certificate = ((string)AV73colX509Certificate.Item(1));
         AV132GXV3 = 1;
         while ( AV132GXV3 <= AV73colX509Certificate.Count )
         {
            AV109x509Certificate = ((string)AV73colX509Certificate.Item(AV132GXV3));
            if ( StringUtil.StrCmp(AV109x509Certificate, AV97PrinX509Certificate) != 0 )
            {
               AV78error = true;
               AV88Glosa = "No coinciden certificado de sobre y comprobantes";
               AV95Motivo = "S06";
               if (true) break;
            }
            AV132GXV3 = (int)(AV132GXV3+1);
         }
      }

      /// <summary>
      /// VALIDARCANTIDADADICIONAL: more than 250 CFEs fails with S07; for example, 250 passes and
      /// 251 fails.
      /// </summary>
      protected void S17318( )
      {
         /* 'VALIDARCANTIDADADICIONAL' Routine */
         if ( AV68cantCFE > 250 )
         {
            AV78error = true;
            AV88Glosa = "Sobre enviado supera el tamaño máximo admitido";
            AV95Motivo = "S07";
         }
      }

      /// <summary>
      /// LEETAGS: walks every node of the received XML and collects the values the later checks and
      /// the ACK need, then writes them to the debug file.
      /// </summary>
      protected void S18328( )
      {
         /* 'LEETAGS' Routine */
         AV111xmlreader.OpenFromString(AV110xmlEntrada);
         while ( AV111xmlreader.Read() != 0 )
         {
            // Nodes whose NodeType is 2 are skipped, so each counted element is seen once per node
            // the reader reports with another type.
            if ( AV111xmlreader.NodeType != 2 )
            {
               // Names are compared as addprefix(prefix) plus the local name, so an element
               // matches whatever namespace prefix it carries. Certificates are collected in
               // document order, and VALIDARRUT and VALIDARCERTIFICADOSCONTENIDO rely on the first
               // one.
               if ( StringUtil.StrCmp(AV111xmlreader.Name, new addprefix(context).executeUdp(  AV111xmlreader.Prefix)+"X509Certificate") == 0 )
               {
                  AV73colX509Certificate.Add(AV111xmlreader.Value, 0);
               }
               // RutReceptor and DocRecep values go into the same collection.
               if ( ( StringUtil.StrCmp(AV111xmlreader.Name, new addprefix(context).executeUdp(  AV111xmlreader.Prefix)+"RutReceptor") == 0 ) || ( StringUtil.StrCmp(AV111xmlreader.Name, new addprefix(context).executeUdp(  AV111xmlreader.Prefix)+"DocRecep") == 0 ) )
               {
                  AV72colRutReceptor.Add((double)(NumberUtil.Val( AV111xmlreader.Value, ".")), 0);
               }
               if ( StringUtil.StrCmp(AV111xmlreader.Name, new addprefix(context).executeUdp(  AV111xmlreader.Prefix)+"RUCEmisor") == 0 )
               {
                  AV71colRucEmisor.Add((double)(NumberUtil.Val( AV111xmlreader.Value, ".")), 0);
               }
               // Single-valued tags (CantCFE, Fecha, CorreoEmisor, Idemisor) are overwritten on
               // each match, so the last occurrence in the document wins.
               if ( StringUtil.StrCmp(AV111xmlreader.Name, new addprefix(context).executeUdp(  AV111xmlreader.Prefix)+"CantCFE") == 0 )
               {
                  AV68cantCFE = (short)(NumberUtil.Val( AV111xmlreader.Value, "."));
               }
               // prcstringdgiafecha converts the Fecha text into the envelope timestamp that the
               // SobreEE row uses.
               if ( StringUtil.StrCmp(AV111xmlreader.Name, new addprefix(context).executeUdp(  AV111xmlreader.Prefix)+"Fecha") == 0 )
               {
                  GXt_dtime10 = AV82FechaSobre;
                  new prcstringdgiafecha(context ).execute(  AV111xmlreader.Value, out  GXt_dtime10) ;
                  AV82FechaSobre = GXt_dtime10;
               }
               // Each CFE node adds one to the counted total compared in VALIDARCANTCFE.
               if ( StringUtil.StrCmp(AV111xmlreader.Name, new addprefix(context).executeUdp(  AV111xmlreader.Prefix)+"CFE") == 0 )
               {
                  AV108SumCantCFE = (short)(AV108SumCantCFE+1);
               }
               if ( StringUtil.StrCmp(AV111xmlreader.Name, new addprefix(context).executeUdp(  AV111xmlreader.Prefix)+"CorreoEmisor") == 0 )
               {
                  AV74correoEmisor = AV111xmlreader.Value;
               }
               if ( StringUtil.StrCmp(AV111xmlreader.Name, new addprefix(context).executeUdp(  AV111xmlreader.Prefix)+"Idemisor") == 0 )
               {
                  AV90Idemisor = (long)(NumberUtil.Val( AV111xmlreader.Value, "."));
               }
            }
         }
         // Logging only: certificates, receptor and emitter RUTs, both CFE totals, date, emitter
         // mail and id go to the debug file.
         new prcdebugfile(context ).execute(  AV127Pgmname,  "Certificados obtenidos") ;
         AV133GXV4 = 1;
         while ( AV133GXV4 <= AV73colX509Certificate.Count )
         {
            AV109x509Certificate = ((string)AV73colX509Certificate.Item(AV133GXV4));
            new prcdebugfile(context ).execute(  AV127Pgmname,  AV109x509Certificate) ;
            AV133GXV4 = (int)(AV133GXV4+1);
         }
         new prcdebugfile(context ).execute(  AV127Pgmname,  "Rut Receptores : ") ;
         AV134GXV5 = 1;
         while ( AV134GXV5 <= AV72colRutReceptor.Count )
         {
            AV101RutReceptor = (long)(AV72colRutReceptor.GetNumeric(AV134GXV5));
            new prcdebugfile(context ).execute(  AV127Pgmname,  StringUtil.Str( (decimal)(AV101RutReceptor), 12, 0)) ;
            AV134GXV5 = (int)(AV134GXV5+1);
         }
         new prcdebugfile(context ).execute(  AV127Pgmname,  "Ruc Emisores : ") ;
         AV135GXV6 = 1;
         while ( AV135GXV6 <= AV71colRucEmisor.Count )
         {
            AV99RucEmisor = (long)(AV71colRucEmisor.GetNumeric(AV135GXV6));
            new prcdebugfile(context ).execute(  AV127Pgmname,  StringUtil.Str( (decimal)(AV99RucEmisor), 12, 0)) ;
            AV135GXV6 = (int)(AV135GXV6+1);
         }
         new prcdebugfile(context ).execute(  AV127Pgmname,  "Cant CFE Caratula :") ;
         new prcdebugfile(context ).execute(  AV127Pgmname,  StringUtil.Str( (decimal)(AV68cantCFE), 4, 0)) ;
         new prcdebugfile(context ).execute(  AV127Pgmname,  "Cant CFE Calculado :") ;
         new prcdebugfile(context ).execute(  AV127Pgmname,  StringUtil.Str( (decimal)(AV108SumCantCFE), 4, 0)) ;
         new prcdebugfile(context ).execute(  AV127Pgmname,  "Fecha Sobre :") ;
         new prcdebugfile(context ).execute(  AV127Pgmname,  context.localUtil.TToC( AV82FechaSobre, 8, 5, 0, 3, "/", ":", " ")) ;
         new prcdebugfile(context ).execute(  AV127Pgmname,  "Correo Emisor :") ;
         new prcdebugfile(context ).execute(  AV127Pgmname,  AV74correoEmisor) ;
         new prcdebugfile(context ).execute(  AV127Pgmname,  "Id Emisor : ") ;
         new prcdebugfile(context ).execute(  AV127Pgmname,  StringUtil.Str( (decimal)(AV90Idemisor), 16, 0)) ;
      }

      /// <summary>
      /// FIRMARACKSOBRE: fills the ACKSobre carátula from the fields gathered so far, sets estado
      /// AS or BS with a rejection reason when failed, serializes it, signs it with firmarxml and
      /// validates the signed XML against the XSDACKSOBRE schema. AV79errorFirma and
      /// AV85FEErrorFirma report the outcome.
      /// </summary>
      protected void S19389( )
      {
         /* 'FIRMARACKSOBRE' Routine */
         GXt_char8 = "";
         // RUC values are rendered as text through numerica12string before they go into the
         // carátula.
         new numerica12string(context ).execute(  AV100RUTEmisorArchivo, out  GXt_char8) ;
         AV64ACKSobre.gxTpr_Caratula.gxTpr_Rucemisor = GXt_char8;
         AV64ACKSobre.gxTpr_Version = StringUtil.Trim( AV66ACKSobreVersion);
         GXt_char8 = "";
         new numerica12string(context ).execute(  AV77empRutReceptor, out  GXt_char8) ;
         AV64ACKSobre.gxTpr_Caratula.gxTpr_Rucreceptor = GXt_char8;
         // The response id and receptor id are both the mail message id, since AV93Idrespuesta is
         // copied from AV92IdReceptor before this routine runs.
         AV64ACKSobre.gxTpr_Caratula.gxTpr_Idrespuesta = AV93Idrespuesta;
         AV64ACKSobre.gxTpr_Caratula.gxTpr_Nomarch = AV86filename;
         GXt_char8 = "";
         // Fechrecibido is the mail's reception time and Tmst is the server time read before the
         // duplicate check.
         new prcfechahoraastring(context ).execute(  AV83FecHRecibido, out  GXt_char8) ;
         AV64ACKSobre.gxTpr_Caratula.gxTpr_Fechrecibido = StringUtil.Trim( GXt_char8);
         AV64ACKSobre.gxTpr_Caratula.gxTpr_Idreceptor = AV92IdReceptor;
         GXt_char8 = "";
         new prcfechahoraastring(context ).execute(  AV80FechaHoraActual, out  GXt_char8) ;
         AV64ACKSobre.gxTpr_Caratula.gxTpr_Tmst = StringUtil.Trim( GXt_char8);
         AV64ACKSobre.gxTpr_Caratula.gxTpr_Idemisor = AV90Idemisor;
         AV64ACKSobre.gxTpr_Caratula.gxTpr_Cantidadcfe = AV68cantCFE;
         GXt_char8 = "";
         new numerica12string(context ).execute(  AV100RUTEmisorArchivo, out  GXt_char8) ;
         AV64ACKSobre.gxTpr_Caratula.gxTpr_Rucemisor = GXt_char8;
         // The detalle object is a field, so each call adds to the same rejection collection;
         // within one run this routine is called once.
         if ( ! ( AV78error ) )
         {
            AV65ACKSobre_Detalle.gxTpr_Estado = "AS";
         }
         else
         {
            AV65ACKSobre_Detalle.gxTpr_Estado = "BS";
            AV63ACKMotivosRechazoCF.gxTpr_Glosa = AV88Glosa;
            AV63ACKMotivosRechazoCF.gxTpr_Motivo = AV95Motivo;
            // Detailed error text is attached only when FEError is non-empty after right-trimming.
            if ( ! String.IsNullOrEmpty(StringUtil.RTrim( AV84FEError)) )
            {
               AV63ACKMotivosRechazoCF.gxTpr_Detalle = AV84FEError;
            }
            AV65ACKSobre_Detalle.gxTpr_Motivosrechazo.Add(AV63ACKMotivosRechazoCF, 0);
         }
         AV64ACKSobre.gxTpr_Detalle = AV65ACKSobre_Detalle;
         // Serialized with root element "ACKSobre" in the CFE namespace, then written to the debug
         // file before signing.
         AV115Xml = AV64ACKSobre.ToXml(false, true, "ACKSobre", "http://cfe.dgi.gub.uy");
         new prcdebugfile(context ).execute(  AV127Pgmname,  AV115Xml) ;
         // firmarxml signs with the company's settings and sets the signed XML, an error text and
         // an error flag.
         new firmarxml(context ).execute(  AV76empresaID,  AV115Xml,  "ACKSobre",  true, out  AV113XMLFirmado, out  AV85FEErrorFirma, out  AV79errorFirma) ;
         if ( ! AV79errorFirma )
         {
            new prcdebugfile(context ).execute(  AV127Pgmname,  "Verificando esquema ACK Sobre") ;
            GXt_char8 = AV67archivoDelEsquema;
            new prcgetparm(context ).execute(  "DIRECTORIOESQUEMAS", out  GXt_char8) ;
            AV67archivoDelEsquema = StringUtil.Trim( GXt_char8);
            GXt_char8 = AV96nameSpace;
            new prcgetparm(context ).execute(  "NAMESPACECFE", out  GXt_char8) ;
            AV96nameSpace = StringUtil.Trim( GXt_char8);
            GXt_char8 = AV67archivoDelEsquema;
            new prcgetparm(context ).execute(  "XSDACKSOBRE", out  GXt_char8) ;
            AV67archivoDelEsquema = StringUtil.Trim( AV67archivoDelEsquema) + StringUtil.Trim( GXt_char8);
            // The signed ACK is checked against the XSDACKSOBRE schema, and a failure replaces the
            // validator message with a generic one.
            new verificarelesquema(context ).execute(  AV67archivoDelEsquema,  AV96nameSpace,  AV113XMLFirmado, out  AV85FEErrorFirma, out  AV79errorFirma) ;
            if ( AV79errorFirma )
            {
               AV85FEErrorFirma = "Error al verificar el esquema";
            }
         }
         else
         {
            new prcdebugfile(context ).execute(  AV127Pgmname,  "DIO ERROR DE FIRMA") ;
            new prcdebugfile(context ).execute(  AV127Pgmname,  AV85FEErrorFirma) ;
            // On a signing failure the signing error also becomes the run's FEError.
            AV84FEError = AV85FEErrorFirma;
         }
      }

      /// <summary>
      /// Ends the run: closes cursors, closes connections only when this instance created its own
      /// context, and exits.
      /// </summary>
      public void cleanup( )
      {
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
      /// Resets every field and output buffer before a run and builds pr_default with one buffer
      /// set per cursor index. Indexes 0 and 2 read rows into the P002O2 and P002O4 arrays, while
      /// 1, 3 and 4 are writes with no result buffers.
      /// </summary>
      public override void initialize( )
      {
         AV127Pgmname = "";
         scmdbuf = "";
         // One-element arrays act as fetch buffers: each read fills element 0, which the loops
         // copy into the A fields.
         P002O2_A282MailMensajeId = new long[1] ;
         P002O2_A1EmpresaId = new long[1] ;
         P002O2_A293MailMensajeBodyAttachmentFileN = new string[] {""} ;
         P002O2_A294MailMensajeBodyAttachmentFileT = new string[] {""} ;
         P002O2_A283MailMensajeFrom = new string[] {""} ;
         P002O2_A284MailMensajeTo = new string[] {""} ;
         P002O2_A286MailMensajeFechaHoraRecepcion = new DateTime[] {DateTime.MinValue} ;
         P002O2_A288MailMensajeProcesado = new short[1] ;
         P002O2_A307MailMensajeError = new string[] {""} ;
         P002O2_A326MailMensajeErrorBool = new short[1] ;
         P002O2_A291MailMensajeBodyAttachmentId = new long[1] ;
         P002O2_A292MailMensajeBodyAttachmentFile = new string[] {""} ;
         A293MailMensajeBodyAttachmentFileN = "";
         A294MailMensajeBodyAttachmentFileT = "";
         A283MailMensajeFrom = "";
         A284MailMensajeTo = "";
         A286MailMensajeFechaHoraRecepcion = (DateTime)(DateTime.MinValue);
         A307MailMensajeError = "";
         A292MailMensajeBodyAttachmentFile = "";
         AV86filename = "";
         AV121MailCarpetaEnviosAdjunto = "";
         AV122Adjunto = "";
         AV110xmlEntrada = "";
         AV103SobreEECorreoOrigen = "";
         AV102SobreEECorreoDestinatario = "";
         AV83FecHRecibido = (DateTime)(DateTime.MinValue);
         AV88Glosa = "";
         AV95Motivo = "";
         AV80FechaHoraActual = (DateTime)(DateTime.MinValue);
         AV66ACKSobreVersion = "";
         P002O4_A1EmpresaId = new long[1] ;
         P002O4_A308SobreeEENomArch = new string[] {""} ;
         P002O4_n308SobreeEENomArch = new bool[] {false} ;
         P002O4_A236SobreEEId = new long[1] ;
         A308SobreeEENomArch = "";
         AV82FechaSobre = (DateTime)(DateTime.MinValue);
         A237SobreEEFecha = DateTime.MinValue;
         AV81FechaReceptorArchivo = "";
         A238SobreEEFechaHora = (DateTime)(DateTime.MinValue);
         A306SobreEECorreoOrigen = "";
         A248SobreEECorreoDestinatario = "";
         A241SobreEEEstado = "";
         A245SobreEEACKCFE = "";
         A249SobreEEEnvioError = "";
         A196SobreEEXMLGenerado = "";
         A244SobreEEACKSobre = "";
         AV113XMLFirmado = "";
         AV85FEErrorFirma = "";
         Gx_emsg = "";
         A207SobreEEMotivo = "";
         A208SobreEEGlosa = "";
         AV123sobreTemp = "";
         AV120colFecabid = new GxSimpleCollection();
         GXt_char2 = "";
         GXt_char4 = "";
         GXt_char6 = "";
         AV87filenameUpper = "";
         AV98RegExpSobreFileName = "";
         AV109x509Certificate = "";
         AV73colX509Certificate = new GxSimpleCollection();
         AV107subject = "";
         AV75cryptoUtilsv2 = new SdtdsCryptoUtilsv2(context);
         AV106stringCol = new GxSimpleCollection();
         AV105string = "";
         AV71colRucEmisor = new GxSimpleCollection();
         AV69cert = "";
         AV67archivoDelEsquema = "";
         AV96nameSpace = "";
         AV124detalleDeError = "";
         AV97PrinX509Certificate = "";
         AV111xmlreader = new GXXMLReader(context.GetPhysicalPath());
         AV72colRutReceptor = new GxSimpleCollection();
         GXt_dtime10 = (DateTime)(DateTime.MinValue);
         AV74correoEmisor = "";
         AV64ACKSobre = new SdtACKSobre(context);
         AV65ACKSobre_Detalle = new SdtACKSobre_Detalle(context);
         AV63ACKMotivosRechazoCF = new SdtACKMotivosRechazoCF(context);
         AV115Xml = "";
         GXt_char8 = "";
         pr_default = new DataStoreProvider(context, new procesarsobreee__default(),
            new Object[][] {
                new Object[] {
               P002O2_A282MailMensajeId, P002O2_A1EmpresaId, P002O2_A293MailMensajeBodyAttachmentFileN, P002O2_A294MailMensajeBodyAttachmentFileT, P002O2_A283MailMensajeFrom, P002O2_A284MailMensajeTo, P002O2_A286MailMensajeFechaHoraRecepcion, P002O2_A288MailMensajeProcesado, P002O2_A307MailMensajeError, P002O2_A326MailMensajeErrorBool,
               P002O2_A291MailMensajeBodyAttachmentId, P002O2_A292MailMensajeBodyAttachmentFile
               }
               , new Object[] {
               }
               , new Object[] {
               P002O4_A1EmpresaId, P002O4_A308SobreeEENomArch, P002O4_n308SobreeEENomArch, P002O4_A236SobreEEId
               }
               , new Object[] {
               }
               , new Object[] {
               }
            }
         );
         // Program name used as the key for every prcdebugfile call.
         AV127Pgmname = "ProcesarSobreEE";
         context.Gx_err = 0;
      }

      private short A288MailMensajeProcesado ;
      private short A326MailMensajeErrorBool ;
      private long AV92IdReceptor ;
      /// <summary>
      /// Set to 1 when the duplicate file name lookup returns at least one row.
      /// </summary>
      private short AV129GXLvl103 ;
      private short A240SobreEEEnviado ;
      private short A361SobreEEACKCFEEnviado ;
      private short A362SobreEEACKSobreEnviado ;
      private short A360SobreEEExterno ;
      private short A305SobreEECantCFE ;
      /// <summary>
      /// CantCFE as declared in the XML, also stored in SobreEE and the ACK.
      /// </summary>
      private short AV68cantCFE ;
      private short A243SobreEEACKCFERecGen ;
      private short A242SobreEEACKSobreRecGen ;
      private short GXt_int5 ;
      private short GXt_int3 ;
      private short AV89i ;
      /// <summary>
      /// Number of CFE nodes counted by LEETAGS.
      /// </summary>
      private short AV108SumCantCFE ;
      private int GX_INS40 ;
      private int GX_INS41 ;
      private int AV130GXV1 ;
      private int AV131GXV2 ;
      private int AV132GXV3 ;
      private int AV133GXV4 ;
      private int AV134GXV5 ;
      private int AV135GXV6 ;
      private long AV76empresaID ;
      private long AV94mailMensajeId ;
      private long A282MailMensajeId ;
      private long A1EmpresaId ;
      private long A291MailMensajeBodyAttachmentId ;
      private long A236SobreEEId ;
      private long AV104sobreEEid ;
      private long AV93Idrespuesta ;
      private long A309SobreEEIdEmisor ;
      private long AV91IdEmisorArchivo ;
      private long A303SobreEERUTReceptor ;
      private long AV77empRutReceptor ;
      private long A304SobreEERUTEmisor ;
      private long AV100RUTEmisorArchivo ;
      private long A239SobreEEIdReceptor ;
      private long GXt_int1 ;
      private long AV70CertRucEmisor ;
      private long AV99RucEmisor ;
      private long GXt_int7 ;
      private long AV90Idemisor ;
      private long AV101RutReceptor ;
      private string AV127Pgmname ;
      private string scmdbuf ;
      private string A241SobreEEEstado ;
      private string Gx_emsg ;
      private string GXt_char2 ;
      private string GXt_char4 ;
      private string GXt_char6 ;
      private string AV105string ;
      private string GXt_char8 ;
      private DateTime A286MailMensajeFechaHoraRecepcion ;
      private DateTime AV83FecHRecibido ;
      private DateTime AV80FechaHoraActual ;
      private DateTime AV82FechaSobre ;
      private DateTime A238SobreEEFechaHora ;
      private DateTime GXt_dtime10 ;
      private DateTime A237SobreEEFecha ;
      /// <summary>
      /// Shared failure flag: set by loading and by each check, it gates the remaining checks and
      /// chooses state AS or BS.
      /// </summary>
      private bool AV78error ;
      /// <summary>
      /// Set when an attachment has empty file content; the run then commits the mail update and
      /// ends.
      /// </summary>
      private bool AV119salir ;
      /// <summary>
      /// Checked after each subroutine; when true, the run cleans up and returns without committing
      /// or rolling back.
      /// </summary>
      private bool returnInSub ;
      /// <summary>
      /// Reset to false only after VALIDARARCHIVO passes. When true, it blocks the envelope load
      /// and triggers the rollback with the "No existe RUT Emisor" message.
      /// </summary>
      private bool AV116errorEmisor ;
      /// <summary>
      /// n flags are null indicators for nullable SobreEE columns; false means the value beside it
      /// is written instead of NULL.
      /// </summary>
      private bool n308SobreeEENomArch ;
      private bool n240SobreEEEnviado ;
      private bool n309SobreEEIdEmisor ;
      private bool n303SobreEERUTReceptor ;
      private bool n305SobreEECantCFE ;
      private bool n304SobreEERUTEmisor ;
      private bool n237SobreEEFecha ;
      private bool n238SobreEEFechaHora ;
      private bool n243SobreEEACKCFERecGen ;
      private bool n242SobreEEACKSobreRecGen ;
      private bool n306SobreEECorreoOrigen ;
      private bool n248SobreEECorreoDestinatario ;
      private bool n239SobreEEIdReceptor ;
      private bool n241SobreEEEstado ;
      private bool n245SobreEEACKCFE ;
      private bool n249SobreEEEnvioError ;
      private bool n196SobreEEXMLGenerado ;
      private bool n244SobreEEACKSobre ;
      /// <summary>
      /// Set by FIRMARACKSOBRE when signing or the ACK schema check fails; it leads to the rollback
      /// branch.
      /// </summary>
      private bool AV79errorFirma ;
      /// <summary>
      /// Output of the loader procedures; true leads to the rollback branch.
      /// </summary>
      private bool AV112errorBase ;
      private bool GXt_boolean9 ;
      private string AV110xmlEntrada ;
      private string A245SobreEEACKCFE ;
      private string A196SobreEEXMLGenerado ;
      private string A244SobreEEACKSobre ;
      private string AV113XMLFirmado ;
      private string AV109x509Certificate ;
      private string AV69cert ;
      private string AV97PrinX509Certificate ;
      private string AV115Xml ;
      private string A293MailMensajeBodyAttachmentFileN ;
      private string A294MailMensajeBodyAttachmentFileT ;
      private string A283MailMensajeFrom ;
      private string A284MailMensajeTo ;
      private string A307MailMensajeError ;
      private string AV86filename ;
      private string AV121MailCarpetaEnviosAdjunto ;
      private string AV122Adjunto ;
      private string AV84FEError ;
      private string AV103SobreEECorreoOrigen ;
      private string AV102SobreEECorreoDestinatario ;
      private string AV88Glosa ;
      private string AV95Motivo ;
      private string AV66ACKSobreVersion ;
      private string A308SobreeEENomArch ;
      private string AV81FechaReceptorArchivo ;
      private string A306SobreEECorreoOrigen ;
      private string A248SobreEECorreoDestinatario ;
      private string A249SobreEEEnvioError ;
      private string AV85FEErrorFirma ;
      private string A207SobreEEMotivo ;
      private string A208SobreEEGlosa ;
      private string AV123sobreTemp ;
      private string AV87filenameUpper ;
      private string AV98RegExpSobreFileName ;
      private string AV107subject ;
      private string AV67archivoDelEsquema ;
      private string AV96nameSpace ;
      private string AV124detalleDeError ;
      private string AV74correoEmisor ;
      private string A292MailMensajeBodyAttachmentFile ;
      /// <summary>
      /// Certificate strings in document order; index 1 is treated as the envelope's main
      /// certificate.
      /// </summary>
      [ObjectCollection(ItemType=typeof( string ))]
      private IGxCollection AV73colX509Certificate ;
      private SdtdsCryptoUtilsv2 AV75cryptoUtilsv2 ;
      private IGxDataStore dsDefault ;
      private IDataStoreProvider pr_default ;
      private long[] P002O2_A282MailMensajeId ;
      private long[] P002O2_A1EmpresaId ;
      private string[] P002O2_A293MailMensajeBodyAttachmentFileN ;
      private string[] P002O2_A294MailMensajeBodyAttachmentFileT ;
      private string[] P002O2_A283MailMensajeFrom ;
      private string[] P002O2_A284MailMensajeTo ;
      private DateTime[] P002O2_A286MailMensajeFechaHoraRecepcion ;
      private short[] P002O2_A288MailMensajeProcesado ;
      private string[] P002O2_A307MailMensajeError ;
      private short[] P002O2_A326MailMensajeErrorBool ;
      private long[] P002O2_A291MailMensajeBodyAttachmentId ;
      private string[] P002O2_A292MailMensajeBodyAttachmentFile ;
      private long[] P002O4_A1EmpresaId ;
      private string[] P002O4_A308SobreeEENomArch ;
      private bool[] P002O4_n308SobreeEENomArch ;
      private long[] P002O4_A236SobreEEId ;
      private string aP2_FEError ;
      private bool aP3_error ;
      private GXXMLReader AV111xmlreader ;
      [ObjectCollection(ItemType=typeof( double ))]
      private IGxCollection AV120colFecabid ;
      /// <summary>
      /// Every RUCEmisor value found in the XML; each must equal the certificate's RUC.
      /// </summary>
      [ObjectCollection(ItemType=typeof( double ))]
      private IGxCollection AV71colRucEmisor ;
      [ObjectCollection(ItemType=typeof( double ))]
      private IGxCollection AV72colRutReceptor ;
      [ObjectCollection(ItemType=typeof( string ))]
      private IGxCollection AV106stringCol ;
      private SdtACKMotivosRechazoCF AV63ACKMotivosRechazoCF ;
      private SdtACKSobre AV64ACKSobre ;
      private SdtACKSobre_Detalle AV65ACKSobre_Detalle ;
   }

   /// <summary>
   /// SQL definitions for the procedure's five cursors; their array order is the index used in
   /// pr_default calls.
   /// </summary>
   public class procesarsobreee__default : DataStoreHelperBase, IDataStoreHelper
   {
      public ICursor[] getCursors( )
      {
         cursorDefinitions();
         // Index 0 selects mail rows with attachments, 1 updates the mail, 2 looks for duplicates,
         // 3 inserts SobreEE and 4 inserts SobreEERechazo.
         return new Cursor[] {
             new ForEachCursor(def[0])
            ,new UpdateCursor(def[1])
            ,new ForEachCursor(def[2])
            ,new UpdateCursor(def[3])
            ,new UpdateCursor(def[4])
          }
       ;
      }

      private static CursorDef[] def;
      private void cursorDefinitions( )
      {
         // Definitions are built once and held in a static array shared by all instances.
         if ( def == null )
         {
            Object[] prmP002O2;
            // The mail select takes the company and message ids. Its SQL locks the mail body rows
            // with FOR UPDATE OF T1 until the transaction ends.
            prmP002O2 = new Object[] {
            new ParDef("@AV76empresaID",GXType.Int64,10,0) ,
            new ParDef("@AV94mailMensajeId",GXType.Int64,10,0)
            };
            Object[] prmP002O3;
            prmP002O3 = new Object[] {
            new ParDef("@MailMensajeProcesado",GXType.Int16,1,0) ,
            new ParDef("@MailMensajeError",GXType.VarChar,2000,0) ,
            new ParDef("@MailMensajeErrorBool",GXType.Int16,1,0) ,
            new ParDef("@EmpresaId",GXType.Int64,10,0) ,
            new ParDef("@MailMensajeId",GXType.Int64,10,0)
            };
            Object[] prmP002O4;
            prmP002O4 = new Object[] {
            new ParDef("@AV76empresaID",GXType.Int64,10,0) ,
            new ParDef("@AV86filename",GXType.VarChar,50,0)
            };
            // Each nullable column is declared twice, for its null flag and its value, matching
            // the paired arguments passed to execute(3).
            Object[] prmP002O5;
            prmP002O5 = new Object[] {
            new ParDef("@EmpresaId",GXType.Int64,10,0) ,
            new ParDef("@SobreEEId",GXType.Int64,10,0) ,
            new ParDef("@SobreEEFecha",GXType.Date,8,0){Nullable=true} ,
            new ParDef("@SobreEEFecha",GXType.Date,8,0){Nullable=true} ,
            new ParDef("@SobreEEFechaHora",GXType.DateTime,8,5){Nullable=true} ,
            new ParDef("@SobreEEFechaHora",GXType.DateTime,8,5){Nullable=true} ,
            new ParDef("@SobreEEXMLGenerado",GXType.LongVarChar,2097152,0){Nullable=true} ,
            new ParDef("@SobreEEXMLGenerado",GXType.LongVarChar,2097152,0){Nullable=true} ,
            new ParDef("@SobreEEIdReceptor",GXType.Int64,10,0){Nullable=true} ,
            new ParDef("@SobreEEIdReceptor",GXType.Int64,10,0){Nullable=true} ,
            new ParDef("@SobreEEEnviado",GXType.Int16,1,0){Nullable=true} ,
            new ParDef("@SobreEEEnviado",GXType.Int16,1,0){Nullable=true} ,
            new ParDef("@SobreEEEstado",GXType.VarChar,2,0){Nullable=true} ,
            new ParDef("@SobreEEEstado",GXType.VarChar,2,0){Nullable=true} ,
            new ParDef("@SobreEEACKSobreRecGen",GXType.Int16,1,0){Nullable=true} ,
            new ParDef("@SobreEEACKSobreRecGen",GXType.Int16,1,0){Nullable=true} ,
            new ParDef("@SobreEEACKCFERecGen",GXType.Int16,1,0){Nullable=true} ,
            new ParDef("@SobreEEACKCFERecGen",GXType.Int16,1,0){Nullable=true} ,
            new ParDef("@SobreEEACKSobre",GXType.Byte,1024,8000){Nullable=true} ,
            new ParDef("@SobreEEACKSobre",GXType.Byte,1024,8000){Nullable=true} ,
            new ParDef("@SobreEEACKCFE",GXType.Byte,1024,8000){Nullable=true} ,
            new ParDef("@SobreEEACKCFE",GXType.Byte,1024,8000){Nullable=true} ,
            new ParDef("@SobreEECorreoDestinatario",GXType.VarChar,100,0){Nullable=true} ,
            new ParDef("@SobreEECorreoDestinatario",GXType.VarChar,100,0){Nullable=true} ,
            new ParDef("@SobreEERUTReceptor",GXType.Int64,12,0){Nullable=true} ,
            new ParDef("@SobreEERUTReceptor",GXType.Int64,12,0){Nullable=true} ,
            new ParDef("@SobreEERUTEmisor",GXType.Int64,12,0){Nullable=true} ,
            new ParDef("@SobreEERUTEmisor",GXType.Int64,12,0){Nullable=true} ,
            new ParDef("@SobreEECantCFE",GXType.Int16,4,0){Nullable=true} ,
            new ParDef("@SobreEECantCFE",GXType.Int16,4,0){Nullable=true} ,
            new ParDef("@SobreEECorreoOrigen",GXType.VarChar,100,0){Nullable=true} ,
            new ParDef("@SobreEECorreoOrigen",GXType.VarChar,100,0){Nullable=true} ,
            new ParDef("@SobreEEEnvioError",GXType.LongVarChar,2097152,0){Nullable=true} ,
            new ParDef("@SobreEEEnvioError",GXType.LongVarChar,2097152,0){Nullable=true} ,
            new ParDef("@SobreeEENomArch",GXType.VarChar,50,0){Nullable=true} ,
            new ParDef("@SobreeEENomArch",GXType.VarChar,50,0){Nullable=true} ,
            new ParDef("@SobreEEIdEmisor",GXType.Int64,10,0){Nullable=true} ,
            new ParDef("@SobreEEIdEmisor",GXType.Int64,10,0){Nullable=true} ,
            new ParDef("@SobreEEExterno",GXType.Int16,1,0) ,
            new ParDef("@SobreEEACKCFEEnviado",GXType.Int16,1,0) ,
            new ParDef("@SobreEEACKSobreEnviado",GXType.Int16,1,0)
            };
            // Motivo allows 4 characters and glosa 500.
            Object[] prmP002O6;
            prmP002O6 = new Object[] {
            new ParDef("@EmpresaId",GXType.Int64,10,0) ,
            new ParDef("@SobreEEId",GXType.Int64,10,0) ,
            new ParDef("@SobreEEMotivo",GXType.VarChar,4,0) ,
            new ParDef("@SobreEEGlosa",GXType.VarChar,500,0)
            };
            // Every write statement is wrapped in SAVEPOINT gxupdate and RELEASE gxupdate.
            def= new CursorDef[] {
                new CursorDef("P002O2", "SELECT T1.MailMensajeId, T1.EmpresaId, T2.MailMensajeBodyAttachmentFileN, T2.MailMensajeBodyAttachmentFileT, T1.MailMensajeFrom, T1.MailMensajeTo, T1.MailMensajeFechaHoraRecepcion, T1.MailMensajeProcesado, T1.MailMensajeError, T1.MailMensajeErrorBool, T2.MailMensajeBodyAttachmentId, T2.MailMensajeBodyAttachmentFile FROM (MailMensajesBody T1 INNER JOIN MailMensajesBodyAttachments T2 ON T2.MailMensajeId = T1.MailMensajeId) WHERE T1.EmpresaId = @AV76empresaID and T1.MailMensajeId = @AV94mailMensajeId ORDER BY T1.EmpresaId, T1.MailMensajeId, T2.MailMensajeBodyAttachmentId  FOR UPDATE OF T1",true, GxErrorMask.GX_NOMASK, false, this,prmP002O2,100, GxCacheFrequency.OFF ,false,false )
               ,new CursorDef("P002O3", "SAVEPOINT gxupdate;UPDATE MailMensajesBody SET MailMensajeProcesado=@MailMensajeProcesado, MailMensajeError=@MailMensajeError, MailMensajeErrorBool=@MailMensajeErrorBool  WHERE EmpresaId = @EmpresaId AND MailMensajeId = @MailMensajeId;RELEASE gxupdate", GxErrorMask.GX_NOMASK,prmP002O3)
               ,new CursorDef("P002O4", "SELECT EmpresaId, SobreeEENomArch, SobreEEId FROM SobreEE WHERE EmpresaId = @AV76empresaID and SobreeEENomArch = @AV86filename ORDER BY EmpresaId ",true, GxErrorMask.GX_NOMASK, false, this,prmP002O4,100, GxCacheFrequency.OFF ,false,false )
               ,new CursorDef("P002O5", "SAVEPOINT gxupdate;INSERT INTO SobreEE(EmpresaId, SobreEEId, SobreEEFecha, SobreEEFechaHora, SobreEEXMLGenerado, SobreEEIdReceptor, SobreEEEnviado, SobreEEEstado, SobreEEACKSobreRecGen, SobreEEACKCFERecGen, SobreEEACKSobre, SobreEEACKCFE, SobreEECorreoDestinatario, SobreEERUTReceptor, SobreEERUTEmisor, SobreEECantCFE, SobreEECorreoOrigen, SobreEEEnvioError, SobreeEENomArch, SobreEEIdEmisor, SobreEEExterno, SobreEEACKCFEEnviado, SobreEEACKSobreEnviado) VALUES(@EmpresaId, @SobreEEId, @SobreEEFecha, @SobreEEFechaHora, @SobreEEXMLGenerado, @SobreEEIdReceptor, @SobreEEEnviado, @SobreEEEstado, @SobreEEACKSobreRecGen, @SobreEEACKCFERecGen, @SobreEEACKSobre, @SobreEEACKCFE, @SobreEECorreoDestinatario, @SobreEERUTReceptor, @SobreEERUTEmisor, @SobreEECantCFE, @SobreEECorreoOrigen, @SobreEEEnvioError, @SobreeEENomArch, @SobreEEIdEmisor, @SobreEEExterno, @SobreEEACKCFEEnviado, @SobreEEACKSobreEnviado);RELEASE gxupdate", GxErrorMask.GX_NOMASK,prmP002O5)
               ,new CursorDef("P002O6", "SAVEPOINT gxupdate;INSERT INTO SobreEERechazo(EmpresaId, SobreEEId, SobreEEMotivo, SobreEEGlosa) VALUES(@EmpresaId, @SobreEEId, @SobreEEMotivo, @SobreEEGlosa);RELEASE gxupdate", GxErrorMask.GX_NOMASK,prmP002O6)
            };
         }
      }
   }

}
