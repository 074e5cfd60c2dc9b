/*
 * Processes an acknowledgement file that arrived as a mail attachment for one company and one mail
 * message, and records the result against a stored envelope and its invoices. The P003T2 cursor
 * walks the message's attachments. For each attachment with content, the code builds a file path
 * from a configured folder and loads the file. It checks the XML against a configured XSD and
 * namespace, then parses it into an SdtACKCFE. It then locates and updates the matching SobreEE
 * row, sets each referenced FEFactura's inter-company state, and inserts one rejection row per
 * reason. All row state lives in instance fields shared between the loops, and cleanup commits
 * everything in one transaction at the end.
 */
using GeneXus.Application;
using GeneXus.Data;
using GeneXus.Data.NTier;
using GeneXus.Metadata;
using GeneXus.Procedure;
using GeneXus.Utils;
using System;
namespace GeneXus.Programs {
/// <summary>
/// GeneXus procedure object; one instance runs once through execute or executeSubmit, and the
/// nested cursor loops communicate through the A-, n- and AV-prefixed fields declared at the
/// bottom.
/// </summary>
public class procesarackcfeee : GXProcedure
{
   /// <summary>
   /// Standalone entry: creates its own context and data stores, and sets IsMain so cleanup also
   /// closes the connections it opened.
   /// </summary>
   public procesarackcfeee( )
   {
      context = new GxContext( );
      DataStoreUtil.LoadDataStores( context);
      dsDefault = context.GetDataStore("Default");
      IsMain = true;
      context.SetDefaultTheme("Classic");
   }

   /// <summary>
   /// Nested entry: reuses the caller's context, so its transaction and connections belong to the
   /// caller and cleanup leaves the connections open.
   /// </summary>
   public procesarackcfeee( IGxContext context )
   {
      this.context = context;
      IsMain = false;
      dsDefault = context.GetDataStore("Default");
   }

   public void release( )
   {
   }

   /// <summary>
   /// Copies the inputs into fields and resets the outputs, allocates buffers through initialize,
   /// and runs the work synchronously; the outputs are read back from the fields after cleanup has
   /// committed.
   /// </summary>
   public void execute( long aP0_empresaID ,
                        long aP1_MailMensajeId ,
                        out string aP2_errorMsg ,
                        out bool aP3_error )
   {
      this.AV10empresaID = aP0_empresaID;
      this.AV17MailMensajeId = aP1_MailMensajeId;
      this.AV18errorMsg = "" ;
      this.AV11error = false ;
      initialize();
      executePrivate();
      aP2_errorMsg=this.AV18errorMsg;
      aP3_error=this.AV11error;
   }

   /// <summary>
   /// Variant returning the error flag directly; the flag's out copy goes into the aP3_error field.
   /// </summary>
   public bool executeUdp( long aP0_empresaID ,
                           long aP1_MailMensajeId ,
                           out string aP2_errorMsg )
   {
      execute(aP0_empresaID, aP1_MailMensajeId, out aP2_errorMsg, out aP3_error);
      return AV11error ;
   }

   /// <summary>
   /// Runs the work on a thread-pool thread using a fresh instance whose context takes the submit
   /// configuration from this one; the out parameters are copied from this instance at queue time,
   /// not from the background run.
   /// </summary>
   public void executeSubmit( long aP0_empresaID ,
                              long aP1_MailMensajeId ,
                              out string aP2_errorMsg ,
                              out bool aP3_error )
   {
      procesarackcfeee objprocesarackcfeee;
      objprocesarackcfeee = new procesarackcfeee();
      objprocesarackcfeee.AV10empresaID = aP0_empresaID;
      objprocesarackcfeee.AV17MailMensajeId = aP1_MailMensajeId;
      objprocesarackcfeee.AV18errorMsg = "" ;
      objprocesarackcfeee.AV11error = false ;
      objprocesarackcfeee.context.SetSubmitInitialConfig(context);
      objprocesarackcfeee.initialize();
      System.Threading.ThreadPool.QueueUserWorkItem(new System.Threading.WaitCallback( executePrivateCatch ),objprocesarackcfeee);
      aP2_errorMsg=this.AV18errorMsg;
      aP3_error=this.AV11error;
   }

   /// <summary>
   /// Thread-pool callback: logs any exception from the background run to the event log under
   /// "Design" before rethrowing it.
   /// </summary>
   private void executePrivateCatch( object stateInfo )
   {
      try
      {
         ((procesarackcfeee)stateInfo).executePrivate();
      }
      catch ( Exception e )
      {
         GXUtil.SaveToEventLog("Design", e);
         throw e;
      }
   }

   /// <summary>
   /// Main flow; every early stop is expressed by AV11error, which is never reset between
   /// attachments, so after one attachment fails, later ones skip schema checking and processing.
   /// </summary>
   void executePrivate( )
   {
      AV18errorMsg = "";
      /* Using cursor P003T2 */
      pr_default.execute(0, new Object[] {AV10empresaID, AV17MailMensajeId});
      // Loops until the cursor reports status 101; each pass copies the current row out of the
      // one-element buffers.
      while ( (pr_default.getStatus(0) != 101) )
      {
         A282MailMensajeId = P003T2_A282MailMensajeId[0];
         A1EmpresaId = P003T2_A1EmpresaId[0];
         A293MailMensajeBodyAttachmentFileN = P003T2_A293MailMensajeBodyAttachmentFileN[0];
         A294MailMensajeBodyAttachmentFileT = P003T2_A294MailMensajeBodyAttachmentFileT[0];
         A291MailMensajeBodyAttachmentId = P003T2_A291MailMensajeBodyAttachmentId[0];
         A292MailMensajeBodyAttachmentFile = P003T2_A292MailMensajeBodyAttachmentFile[0];
         // Saves the company id because the inner cursors and the by-ref call below overwrite
         // A1EmpresaId; it is restored before reading the next attachment.
         W1EmpresaId = A1EmpresaId ;
         new prcdebugfile(context ).execute(  AV35Pgmname,  A292MailMensajeBodyAttachmentFile) ;
         // Only attachments whose stored file content is not blank after right-trimming are
         // processed.
         if ( ! String.IsNullOrEmpty(StringUtil.RTrim( A292MailMensajeBodyAttachmentFile)) )
         {
            new prcgetparm(context ).execute(  "MAILCARPETAENVIOADJUNTOS", out  AV30MailCarpetaEnviosAdjunto) ;
            // A1EmpresaId and A282MailMensajeId are passed by ref, so the callee may change them
            // before they are used later.
            new prccrearadjuntospunto(context ).execute( ref  A1EmpresaId, ref  A282MailMensajeId) ;
            // Path is folder + trimmed name + "." + trimmed type, e.g. folder "/in/", name "ack",
            // type "xml" gives "/in/ack.xml"; the folder value is not trimmed, so it must carry
            // its own trailing separator.
            AV31Adjunto = AV30MailCarpetaEnviosAdjunto + StringUtil.Trim( A293MailMensajeBodyAttachmentFileN) + "." + StringUtil.Trim( A294MailMensajeBodyAttachmentFileT) ;
            // Loads the file text into AV9XML; this call may set AV11error and AV18errorMsg, which
            // gates the next steps.
            new prccargararchivo(context ).execute(  AV31Adjunto, out  AV9XML, out  AV18errorMsg, out  AV11error) ;
            // GXt_char1 is a shared scratch output; each preset is overwritten by the following
            // prcgetparm call.
            GXt_char1 = AV19archivoDelEsquema;
            new prcgetparm(context ).execute(  "DIRECTORIOESQUEMAS", out  GXt_char1) ;
            AV19archivoDelEsquema = StringUtil.Trim( GXt_char1);
            GXt_char1 = AV20nameSpace;
            new prcgetparm(context ).execute(  "NAMESPACECFE", out  GXt_char1) ;
            AV20nameSpace = StringUtil.Trim( GXt_char1);
            GXt_char1 = AV19archivoDelEsquema;
            new prcgetparm(context ).execute(  "XSDACKCFEEE", out  GXt_char1) ;
            // Schema file = trimmed DIRECTORIOESQUEMAS value followed by trimmed XSDACKCFEEE
            // value; both parameters are read even when loading failed.
            AV19archivoDelEsquema = StringUtil.Trim( AV19archivoDelEsquema) + StringUtil.Trim( GXt_char1);
            // Schema validation runs only if the file loaded; it can turn the error flag on and
            // replace the message.
            if ( ! AV11error )
            {
               GXt_boolean2 = AV11error;
               new verificarelesquema(context ).execute(  AV19archivoDelEsquema,  AV20nameSpace,  AV9XML, out  AV18errorMsg, out  GXt_boolean2) ;
               AV11error = GXt_boolean2;
            }
            // From here on the XML is known to match the schema, so the parse below can assume the
            // expected structure.
            if ( ! AV11error )
            {
               new prcdebugfile(context ).execute(  AV35Pgmname,  "XML") ;
               AV21ACKCFE.FromXml(AV9XML, "");
               new prcdebugfile(context ).execute(  AV35Pgmname,  "ACKCFE:") ;
               // Echoes the parsed acknowledgement back to the message list as XML.
               GX_msglist.addItem(AV21ACKCFE.ToXml(false, true, "ACKCFE", "http://cfe.dgi.gub.uy"));
               AV12NomSobreOriginal = StringUtil.Trim( AV21ACKCFE.gxTpr_Caratula.gxTpr_Nomarch);
               // Derives the part of the envelope file name after its first underscore, e.g.
               // "Sob_123" has "_" at 4, so desde = 5, largo = 7 - 5 + 1 = 3, giving "123" in
               // upper case.
               AV13desde = (short)(StringUtil.StringSearch( AV12NomSobreOriginal, "_", 1)+1);
               AV14largo = (short)(StringUtil.Len( AV12NomSobreOriginal)-AV13desde+1);
               AV12NomSobreOriginal = StringUtil.Upper( StringUtil.Substring( AV12NomSobreOriginal, AV13desde, AV14largo));
               // Sender and receiver codes are text in the acknowledgement; they are parsed with
               // "." as the decimal separator and truncated to long for the lookup.
               AV25SobreEERUTEmisor = (long)(NumberUtil.Val( AV21ACKCFE.gxTpr_Caratula.gxTpr_Rucemisor, "."));
               AV26SobreEERUTReceptor = (long)(NumberUtil.Val( AV21ACKCFE.gxTpr_Caratula.gxTpr_Rucreceptor, "."));
               // Pairs of prcdebugfile and GX_msglist calls trace a label and then a value; they
               // do not affect the data written.
               new prcdebugfile(context ).execute(  AV35Pgmname,  "empresa") ;
               GX_msglist.addItem(StringUtil.Str( (decimal)(AV10empresaID), 18, 0));
               new prcdebugfile(context ).execute(  AV35Pgmname,  "SObreEEId") ;
               GX_msglist.addItem(StringUtil.Str( (decimal)(AV21ACKCFE.gxTpr_Caratula.gxTpr_Idemisor), 10, 0));
               new prcdebugfile(context ).execute(  AV35Pgmname,  "SobreEERutEmisor") ;
               GX_msglist.addItem(StringUtil.Str( (decimal)(AV25SobreEERUTEmisor), 12, 0));
               new prcdebugfile(context ).execute(  AV35Pgmname,  "SobreEERutReceptor") ;
               GX_msglist.addItem(StringUtil.Str( (decimal)(AV26SobreEERUTReceptor), 12, 0));
               /* Using cursor P003T3 */
               pr_default.execute(1, new Object[] {AV10empresaID, AV21ACKCFE.gxTpr_Caratula.gxTpr_Idemisor, AV25SobreEERUTEmisor, AV26SobreEERUTReceptor});
               // Found flag and found id are reset so that a miss leaves AV15SobreEEId at 0, which
               // skips all detail processing below.
               AV36GXLvl48 = 0;
               AV15SobreEEId = 0;
               // At most one envelope is used: the loop body updates the first row and then
               // breaks.
               while ( (pr_default.getStatus(1) != 101) )
               {
                  A360SobreEEExterno = P003T3_A360SobreEEExterno[0];
                  A303SobreEERUTReceptor = P003T3_A303SobreEERUTReceptor[0];
                  n303SobreEERUTReceptor = P003T3_n303SobreEERUTReceptor[0];
                  A304SobreEERUTEmisor = P003T3_A304SobreEERUTEmisor[0];
                  n304SobreEERUTEmisor = P003T3_n304SobreEERUTEmisor[0];
                  A236SobreEEId = P003T3_A236SobreEEId[0];
                  n236SobreEEId = P003T3_n236SobreEEId[0];
                  A1EmpresaId = P003T3_A1EmpresaId[0];
                  A243SobreEEACKCFERecGen = P003T3_A243SobreEEACKCFERecGen[0];
                  n243SobreEEACKCFERecGen = P003T3_n243SobreEEACKCFERecGen[0];
                  A245SobreEEACKCFE = P003T3_A245SobreEEACKCFE[0];
                  n245SobreEEACKCFE = P003T3_n245SobreEEACKCFE[0];
                  A237SobreEEFecha = P003T3_A237SobreEEFecha[0];
                  n237SobreEEFecha = P003T3_n237SobreEEFecha[0];
                  A308SobreeEENomArch = P003T3_A308SobreeEENomArch[0];
                  n308SobreeEENomArch = P003T3_n308SobreeEENomArch[0];
                  AV36GXLvl48 = 1;
                  new prcdebugfile(context ).execute(  AV35Pgmname,  "Encontro") ;
                  // Marks the acknowledgement as received and stores the whole XML text on the
                  // envelope; clearing the n-flags makes the update write values instead of NULL.
                  A243SobreEEACKCFERecGen = 1;
                  n243SobreEEACKCFERecGen = false;
                  A245SobreEEACKCFE = AV9XML;
                  n245SobreEEACKCFE = false;
                  GXt_char1 = AV27FechaStr;
                  new prcconvertirfechadateastringnum(context ).execute(  A237SobreEEFecha, out  GXt_char1) ;
                  AV27FechaStr = GXt_char1;
                  GXt_char1 = A308SobreeEENomArch;
                  new numerica12string(context ).execute(  A304SobreEERUTEmisor, out  GXt_char1) ;
                  // Rebuilds the envelope file name as "Sob_" + emitter string + "_" + date string
                  // + "_" + id; Str pads the id to 10 characters, so Trim is needed, e.g. id 45
                  // gives "..._45".
                  A308SobreeEENomArch = "Sob_" + StringUtil.Trim( GXt_char1) + "_" + StringUtil.Trim( AV27FechaStr) + "_" + StringUtil.Trim( StringUtil.Str( (decimal)(A236SobreEEId), 10, 0));
                  n308SobreeEENomArch = false;
                  AV15SobreEEId = A236SobreEEId;
                  /* Using cursor P003T4 */
                  pr_default.execute(2, new Object[] {n243SobreEEACKCFERecGen, A243SobreEEACKCFERecGen, n245SobreEEACKCFE, A245SobreEEACKCFE, n308SobreeEENomArch, A308SobreeEENomArch, A1EmpresaId, n236SobreEEId, A236SobreEEId});
                  pr_default.close(2);
                  // Marks the SobreEE table as changed so cached queries on it are refreshed.
                  dsDefault.SmartCacheProvider.SetUpdated("SobreEE");
                  break;
               }
               pr_default.close(1);
               // No envelope matched the crossed RUT and id filter: the run reports an error, but
               // the attachment loop continues.
               if ( AV36GXLvl48 == 0 )
               {
                  AV11error = true;
                  AV18errorMsg = "No se encontro el sobre";
               }
               if ( ! (0==AV15SobreEEId) )
               {
                  // With no detail entries, AV22ACKCFE_Det keeps its previous value, which on the
                  // first attachment is the empty object built in initialize.
                  if ( AV21ACKCFE.gxTpr_Ackcfe_det.Count >= 1 )
                  {
                     AV22ACKCFE_Det = ((SdtACKCFE_Det)AV21ACKCFE.gxTpr_Ackcfe_det.Item(1));
                  }
                  // Without any rejection reason, an empty reason object is used so the code
                  // comparison below still has a value to test.
                  if ( AV22ACKCFE_Det.gxTpr_Motivosrechazocf.Count >= 1 )
                  {
                     AV16ACKMotivosRechazoCF = ((SdtACKMotivosRechazoCF)AV22ACKCFE_Det.gxTpr_Motivosrechazocf.Item(1));
                  }
                  else
                  {
                     AV16ACKMotivosRechazoCF = new SdtACKMotivosRechazoCF(context);
                  }
                  // When the first reason of the first detail has code "E02", no invoice state or
                  // rejection row is written for any detail.
                  if ( StringUtil.StrCmp(AV16ACKMotivosRechazoCF.gxTpr_Motivo, "E02") != 0 )
                  {
                     AV37GXV1 = 1;
                     // Collection items are 1-based, so the index runs from 1 to Count inclusive.
                     while ( AV37GXV1 <= AV21ACKCFE.gxTpr_Ackcfe_det.Count )
                     {
                        AV22ACKCFE_Det = ((SdtACKCFE_Det)AV21ACKCFE.gxTpr_Ackcfe_det.Item(AV37GXV1));
                        new prcdebugfile(context ).execute(  AV35Pgmname,  "En ACKCFE_DET") ;
                        new prcdebugfile(context ).execute(  AV35Pgmname,  "empresaID") ;
                        GX_msglist.addItem(StringUtil.Str( (decimal)(AV10empresaID), 18, 0));
                        new prcdebugfile(context ).execute(  AV35Pgmname,  "SobreEEId") ;
                        GX_msglist.addItem(StringUtil.Str( (decimal)(AV15SobreEEId), 10, 0));
                        new prcdebugfile(context ).execute(  AV35Pgmname,  "Nro_Ordinal") ;
                        GX_msglist.addItem(StringUtil.Str( (decimal)(AV22ACKCFE_Det.gxTpr_Nro_ordinal), 3, 0));
                        /* Using cursor P003T5 */
                        pr_default.execute(3, new Object[] {AV10empresaID, AV15SobreEEId, AV22ACKCFE_Det.gxTpr_Nro_ordinal});
                        AV38GXLvl85 = 0;
                        while ( (pr_default.getStatus(3) != 101) )
                        {
                           A310FEFacturaEsExterna = P003T5_A310FEFacturaEsExterna[0];
                           n310FEFacturaEsExterna = P003T5_n310FEFacturaEsExterna[0];
                           A341FENroOrdIdEE = P003T5_A341FENroOrdIdEE[0];
                           n341FENroOrdIdEE = P003T5_n341FENroOrdIdEE[0];
                           A236SobreEEId = P003T5_A236SobreEEId[0];
                           n236SobreEEId = P003T5_n236SobreEEId[0];
                           A1EmpresaId = P003T5_A1EmpresaId[0];
                           A232FEEstadoEntreEmpresas = P003T5_A232FEEstadoEntreEmpresas[0];
                           n232FEEstadoEntreEmpresas = P003T5_n232FEEstadoEntreEmpresas[0];
                           A3FECabId = P003T5_A3FECabId[0];
                           A2FEFechaAlta = P003T5_A2FEFechaAlta[0];
                           AV38GXLvl85 = 1;
                           new prcdebugfile(context ).execute(  AV35Pgmname,  "Encontro CFE") ;
                           new prcdebugfile(context ).execute(  AV35Pgmname,  "Estado : ") ;
                           GX_msglist.addItem(AV22ACKCFE_Det.gxTpr_Estado);
                           // Only "AE" and "BE" change the state; any other value leaves the state
                           // read from the row, and the guarded update below then changes nothing.
                           if ( StringUtil.StrCmp(AV22ACKCFE_Det.gxTpr_Estado, "AE") == 0 )
                           {
                              new prcdebugfile(context ).execute(  AV35Pgmname,  "Aceptado") ;
                              A232FEEstadoEntreEmpresas = "AE";
                              n232FEEstadoEntreEmpresas = false;
                           }
                           if ( StringUtil.StrCmp(AV22ACKCFE_Det.gxTpr_Estado, "BE") == 0 )
                           {
                              A232FEEstadoEntreEmpresas = "BE";
                              n232FEEstadoEntreEmpresas = false;
                           }
                           // Keeps the key of the last matched invoice; the rejection inserts
                           // below attach to this key.
                           AV23FECabId = A3FECabId;
                           AV24FEFechaAlta = A2FEFechaAlta;
                           /* Using cursor P003T6 */
                           pr_default.execute(4, new Object[] {n232FEEstadoEntreEmpresas, A232FEEstadoEntreEmpresas, A1EmpresaId, A2FEFechaAlta, A3FECabId});
                           pr_default.close(4);
                           dsDefault.SmartCacheProvider.SetUpdated("FEFactura");
                           /* End For */
                           pr_default.readNext(3);
                        }
                        pr_default.close(3);
                        // No invoice for this ordinal: the key is cleared and the error flag is
                        // set; since the flag stays set, later details still update states but
                        // insert no rejection rows.
                        if ( AV38GXLvl85 == 0 )
                        {
                           AV23FECabId = 0;
                           AV11error = true;
                           AV18errorMsg = "No se encontro el comprobante";
                        }
                        if ( ! AV11error )
                        {
                           AV39GXV2 = 1;
                           // Inserts one rejection row per reason of this detail, keyed by the
                           // requested company and the last matched invoice's date and id.
                           while ( AV39GXV2 <= AV22ACKCFE_Det.gxTpr_Motivosrechazocf.Count )
                           {
                              AV16ACKMotivosRechazoCF = ((SdtACKMotivosRechazoCF)AV22ACKCFE_Det.gxTpr_Motivosrechazocf.Item(AV39GXV2));
                              // A1EmpresaId is swapped to the requested company for the insert and
                              // restored afterwards, so the outer restore logic keeps working.
                              W1EmpresaId = A1EmpresaId ;
                              A1EmpresaId = AV10empresaID;
                              A3FECabId = AV23FECabId;
                              A2FEFechaAlta = AV24FEFechaAlta;
                              A302FERechazoEEDescripcion = AV16ACKMotivosRechazoCF.gxTpr_Detalle;
                              n302FERechazoEEDescripcion = false;
                              A247FERechazoEEGlosa = AV16ACKMotivosRechazoCF.gxTpr_Glosa;
                              n247FERechazoEEGlosa = false;
                              A246FERechazoEEMotivo = AV16ACKMotivosRechazoCF.gxTpr_Motivo;
                              /* Using cursor P003T7 */
                              pr_default.execute(5, new Object[] {A1EmpresaId, A2FEFechaAlta, A3FECabId, A246FERechazoEEMotivo, n247FERechazoEEGlosa, A247FERechazoEEGlosa, n302FERechazoEEDescripcion, A302FERechazoEEDescripcion});
                              pr_default.close(5);
                              dsDefault.SmartCacheProvider.SetUpdated("FacturaElectronicaMotivoDeRecE");
                              // Status 1 from the insert sets Gx_err and the GXM_noupdate message;
                              // any other status clears them, and the loop goes on either way.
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
                              A1EmpresaId = W1EmpresaId ;
                              AV39GXV2 = (int)(AV39GXV2+1);
                           }
                        }
                        AV37GXV1 = (int)(AV37GXV1+1);
                     }
                  }
               }
            }
         }
         // Restores the company id saved at the top of this pass before advancing the attachment
         // cursor.
         A1EmpresaId = W1EmpresaId ;
         pr_default.readNext(0);
      }
      pr_default.close(0);
      // cleanup runs inside executePrivate, so a caller must not call it again.
      cleanup();
   }

   /// <summary>
   /// Commits every update and insert from the run together; connections are closed only by a
   /// standalone instance, and exitApplication ends the procedure.
   /// </summary>
   public void cleanup( )
   {
      context.CommitDataStores("ProcesarACKCFEEE");
      CloseOpenCursors();
      if ( IsMain )
      {
         context.CloseConnections() ;
      }
      exitApplication();
   }

   protected void CloseOpenCursors( )
   {
   }

   /// <summary>
   /// Resets all fields to empty defaults, allocates the one-element buffers that each SELECT
   /// cursor fills per row, and registers them with the data store provider.
   /// </summary>
   public override void initialize( )
   {
      scmdbuf = "" ;
      P003T2_A282MailMensajeId = new long[1] ;
      P003T2_A1EmpresaId = new long[1] ;
      P003T2_A293MailMensajeBodyAttachmentFileN = new string[] {""} ;
      P003T2_A294MailMensajeBodyAttachmentFileT = new string[] {""} ;
      P003T2_A291MailMensajeBodyAttachmentId = new long[1] ;
      P003T2_A292MailMensajeBodyAttachmentFile = new string[] {""} ;
      A293MailMensajeBodyAttachmentFileN = "";
      A294MailMensajeBodyAttachmentFileT = "";
      A292MailMensajeBodyAttachmentFile = "";
      AV35Pgmname = "";
      AV30MailCarpetaEnviosAdjunto = "";
      AV31Adjunto = "";
      AV9XML = "";
      AV19archivoDelEsquema = "";
      AV20nameSpace = "";
      AV21ACKCFE = new SdtACKCFE(context);
      AV12NomSobreOriginal = "";
      P003T3_A360SobreEEExterno = new short[1] ;
      P003T3_A303SobreEERUTReceptor = new long[1] ;
      P003T3_n303SobreEERUTReceptor = new bool[] {false} ;
      P003T3_A304SobreEERUTEmisor = new long[1] ;
      P003T3_n304SobreEERUTEmisor = new bool[] {false} ;
      P003T3_A236SobreEEId = new long[1] ;
      P003T3_n236SobreEEId = new bool[] {false} ;
      P003T3_A1EmpresaId = new long[1] ;
      P003T3_A243SobreEEACKCFERecGen = new short[1] ;
      P003T3_n243SobreEEACKCFERecGen = new bool[] {false} ;
      P003T3_A245SobreEEACKCFE = new string[] {""} ;
      P003T3_n245SobreEEACKCFE = new bool[] {false} ;
      P003T3_A237SobreEEFecha = new DateTime[] {DateTime.MinValue} ;
      P003T3_n237SobreEEFecha = new bool[] {false} ;
      P003T3_A308SobreeEENomArch = new string[] {""} ;
      P003T3_n308SobreeEENomArch = new bool[] {false} ;
      A245SobreEEACKCFE = "";
      A237SobreEEFecha = DateTime.MinValue;
      A308SobreeEENomArch = "";
      AV27FechaStr = "";
      GXt_char1 = "";
      AV22ACKCFE_Det = new SdtACKCFE_Det(context);
      AV16ACKMotivosRechazoCF = new SdtACKMotivosRechazoCF(context);
      P003T5_A310FEFacturaEsExterna = new short[1] ;
      P003T5_n310FEFacturaEsExterna = new bool[] {false} ;
      P003T5_A341FENroOrdIdEE = new short[1] ;
      P003T5_n341FENroOrdIdEE = new bool[] {false} ;
      P003T5_A236SobreEEId = new long[1] ;
      P003T5_n236SobreEEId = new bool[] {false} ;
      P003T5_A1EmpresaId = new long[1] ;
      P003T5_A232FEEstadoEntreEmpresas = new string[] {""} ;
      P003T5_n232FEEstadoEntreEmpresas = new bool[] {false} ;
      P003T5_A3FECabId = new long[1] ;
      P003T5_A2FEFechaAlta = new DateTime[] {DateTime.MinValue} ;
      A232FEEstadoEntreEmpresas = "";
      A2FEFechaAlta = DateTime.MinValue;
      AV24FEFechaAlta = DateTime.MinValue;
      A302FERechazoEEDescripcion = "";
      A247FERechazoEEGlosa = "";
      A246FERechazoEEMotivo = "";
      Gx_emsg = "";
      // The outer array is indexed like the cursor numbers used in execute (0 to 5); within each
      // entry, buffers must follow the SELECT column order, and the update and insert cursors get
      // empty entries.
      pr_default = new DataStoreProvider(context, new procesarackcfeee__default(),
         new Object[][] {
             new Object[] {
            P003T2_A282MailMensajeId, P003T2_A1EmpresaId, P003T2_A293MailMensajeBodyAttachmentFileN, P003T2_A294MailMensajeBodyAttachmentFileT, P003T2_A291MailMensajeBodyAttachmentId, P003T2_A292MailMensajeBodyAttachmentFile
            }
            , new Object[] {
            P003T3_A360SobreEEExterno, P003T3_A303SobreEERUTReceptor, P003T3_n303SobreEERUTReceptor, P003T3_A304SobreEERUTEmisor, P003T3_n304SobreEERUTEmisor, P003T3_A236SobreEEId, P003T3_A1EmpresaId, P003T3_A243SobreEEACKCFERecGen, P003T3_n243SobreEEACKCFERecGen, P003T3_A245SobreEEACKCFE,
            P003T3_n245SobreEEACKCFE, P003T3_A237SobreEEFecha, P003T3_n237SobreEEFecha, P003T3_A308SobreeEENomArch, P003T3_n308SobreeEENomArch
            }
            , new Object[] {
            }
            , new Object[] {
            P003T5_A310FEFacturaEsExterna, P003T5_n310FEFacturaEsExterna, P003T5_A341FENroOrdIdEE, P003T5_n341FENroOrdIdEE, P003T5_A236SobreEEId, P003T5_n236SobreEEId, P003T5_A1EmpresaId, P003T5_A232FEEstadoEntreEmpresas, P003T5_n232FEEstadoEntreEmpresas, P003T5_A3FECabId,
            P003T5_A2FEFechaAlta
            }
            , new Object[] {
            }
            , new Object[] {
            }
         }
      );
      // AV35Pgmname is the label passed to every prcdebugfile trace call.
      AV35Pgmname = "ProcesarACKCFEEE";
      /* GeneXus formulas. */
      AV35Pgmname = "ProcesarACKCFEEE";
      // Starts with no pending error code for the context.
      context.Gx_err = 0;
   }

   /// <summary>
   /// Start position and length used to cut the envelope file name after its first underscore.
   /// </summary>
   private short AV13desde ;
   private short AV14largo ;
   /// <summary>
   /// Set to 1 when the envelope lookup returns a row; 0 means no envelope matched.
   /// </summary>
   private short AV36GXLvl48 ;
   private short A360SobreEEExterno ;
   private short A243SobreEEACKCFERecGen ;
   /// <summary>
   /// Set to 1 when at least one invoice matches the current detail's ordinal.
   /// </summary>
   private short AV38GXLvl85 ;
   private short A310FEFacturaEsExterna ;
   private short A341FENroOrdIdEE ;
   /// <summary>
   /// 1-based loop indexes over the acknowledgement details and over one detail's rejection
   /// reasons.
   /// </summary>
   private int AV37GXV1 ;
   private int AV39GXV2 ;
   private int GX_INS86 ;
   /// <summary>
   /// Input company and mail message ids; they filter the attachment, envelope, invoice and
   /// rejection statements.
   /// </summary>
   private long AV10empresaID ;
   private long AV17MailMensajeId ;
   private long A282MailMensajeId ;
   private long A1EmpresaId ;
   private long A291MailMensajeBodyAttachmentId ;
   /// <summary>
   /// Holds the attachment row's company id while the inner cursors and the insert overwrite
   /// A1EmpresaId.
   /// </summary>
   private long W1EmpresaId ;
   private long AV25SobreEERUTEmisor ;
   private long AV26SobreEERUTReceptor ;
   private long A303SobreEERUTReceptor ;
   private long A304SobreEERUTEmisor ;
   private long A236SobreEEId ;
   /// <summary>
   /// Id of the updated envelope; 0 means none was found and detail processing is skipped.
   /// </summary>
   private long AV15SobreEEId ;
   private long A3FECabId ;
   /// <summary>
   /// Key of the last matched invoice, used for the rejection inserts; cleared to 0 when no invoice
   /// matches.
   /// </summary>
   private long AV23FECabId ;
   private string scmdbuf ;
   private string AV35Pgmname ;
   private string GXt_char1 ;
   private string A232FEEstadoEntreEmpresas ;
   private string Gx_emsg ;
   private DateTime A237SobreEEFecha ;
   private DateTime A2FEFechaAlta ;
   private DateTime AV24FEFechaAlta ;
   /// <summary>
   /// Run-wide failure flag, returned to the caller; once true it stays true for the rest of the
   /// run.
   /// </summary>
   private bool AV11error ;
   private bool GXt_boolean2 ;
   /// <summary>
   /// Null indicators paired with the same-named columns; false means the column holds a value, and
   /// each is passed before its value to nullable parameters.
   /// </summary>
   private bool n303SobreEERUTReceptor ;
   private bool n304SobreEERUTEmisor ;
   private bool n236SobreEEId ;
   private bool n243SobreEEACKCFERecGen ;
   private bool n245SobreEEACKCFE ;
   private bool n237SobreEEFecha ;
   private bool n308SobreeEENomArch ;
   private bool n310FEFacturaEsExterna ;
   private bool n341FENroOrdIdEE ;
   private bool n232FEEstadoEntreEmpresas ;
   private bool n302FERechazoEEDescripcion ;
   private bool n247FERechazoEEGlosa ;
   /// <summary>
   /// Raw acknowledgement XML as loaded from the attachment file; it is validated, parsed and
   /// stored on the envelope.
   /// </summary>
   private string AV9XML ;
   private string A245SobreEEACKCFE ;
   /// <summary>
   /// Message returned with the error flag; it is reset at start and overwritten by the load, the
   /// validation or the not-found cases.
   /// </summary>
   private string AV18errorMsg ;
   private string A293MailMensajeBodyAttachmentFileN ;
   private string A294MailMensajeBodyAttachmentFileT ;
   private string AV30MailCarpetaEnviosAdjunto ;
   private string AV31Adjunto ;
   private string AV19archivoDelEsquema ;
   private string AV20nameSpace ;
   private string AV12NomSobreOriginal ;
   private string A308SobreeEENomArch ;
   private string AV27FechaStr ;
   private string A302FERechazoEEDescripcion ;
   private string A247FERechazoEEGlosa ;
   private string A246FERechazoEEMotivo ;
   private string A292MailMensajeBodyAttachmentFile ;
   /// <summary>
   /// Default data store whose smart cache is told which tables were modified.
   /// </summary>
   private IGxDataStore dsDefault ;
   private IDataStoreProvider pr_default ;
   /// <summary>
   /// One-element row buffers filled by the provider on each fetch, named by cursor; executePrivate
   /// copies them into the A- fields.
   /// </summary>
   private long[] P003T2_A282MailMensajeId ;
   private long[] P003T2_A1EmpresaId ;
   private string[] P003T2_A293MailMensajeBodyAttachmentFileN ;
   private string[] P003T2_A294MailMensajeBodyAttachmentFileT ;
   private long[] P003T2_A291MailMensajeBodyAttachmentId ;
   private string[] P003T2_A292MailMensajeBodyAttachmentFile ;
   private short[] P003T3_A360SobreEEExterno ;
   private long[] P003T3_A303SobreEERUTReceptor ;
   private bool[] P003T3_n303SobreEERUTReceptor ;
   private long[] P003T3_A304SobreEERUTEmisor ;
   private bool[] P003T3_n304SobreEERUTEmisor ;
   private long[] P003T3_A236SobreEEId ;
   private bool[] P003T3_n236SobreEEId ;
   private long[] P003T3_A1EmpresaId ;
   private short[] P003T3_A243SobreEEACKCFERecGen ;
   private bool[] P003T3_n243SobreEEACKCFERecGen ;
   private string[] P003T3_A245SobreEEACKCFE ;
   private bool[] P003T3_n245SobreEEACKCFE ;
   private DateTime[] P003T3_A237SobreEEFecha ;
   private bool[] P003T3_n237SobreEEFecha ;
   private string[] P003T3_A308SobreeEENomArch ;
   private bool[] P003T3_n308SobreeEENomArch ;
   private short[] P003T5_A310FEFacturaEsExterna ;
   private bool[] P003T5_n310FEFacturaEsExterna ;
   private short[] P003T5_A341FENroOrdIdEE ;
   private bool[] P003T5_n341FENroOrdIdEE ;
   private long[] P003T5_A236SobreEEId ;
   private bool[] P003T5_n236SobreEEId ;
   private long[] P003T5_A1EmpresaId ;
   private string[] P003T5_A232FEEstadoEntreEmpresas ;
   private bool[] P003T5_n232FEEstadoEntreEmpresas ;
   private long[] P003T5_A3FECabId ;
   private DateTime[] P003T5_A2FEFechaAlta ;
   private string aP2_errorMsg ;
   private bool aP3_error ;
   /// <summary>
   /// Parsed acknowledgement, the current detail entry and the current rejection reason being
   /// processed.
   /// </summary>
   private SdtACKMotivosRechazoCF AV16ACKMotivosRechazoCF ;
   private SdtACKCFE AV21ACKCFE ;
   private SdtACKCFE_Det AV22ACKCFE_Det ;
}

/// <summary>
/// Holds the SQL and parameter layouts for the six statements the procedure runs by index through
/// pr_default.
/// </summary>
public class procesarackcfeee__default : DataStoreHelperBase, IDataStoreHelper
{
   /// <summary>
   /// Returned cursor positions must match the indices used in executePrivate: SELECTs become
   /// ForEachCursor, the UPDATE and INSERT statements become UpdateCursor.
   /// </summary>
   public ICursor[] getCursors( )
   {
      cursorDefinitions();
      return new Cursor[] {
          new ForEachCursor(def[0])
         ,new ForEachCursor(def[1])
         ,new UpdateCursor(def[2])
         ,new ForEachCursor(def[3])
         ,new UpdateCursor(def[4])
         ,new UpdateCursor(def[5])
       }
    ;
 }

 /// <summary>
 /// Static and built lazily on first use, so every instance shares one set of definitions.
 /// </summary>
 private static CursorDef[] def;
 private void cursorDefinitions( )
 {
    if ( def == null )
    {
       Object[] prmP003T2;
       prmP003T2 = new Object[] {
       new ParDef("@AV10empresaID",GXType.Int64,10,0) ,
       new ParDef("@AV17MailMensajeId",GXType.Int64,10,0)
       };
       Object[] prmP003T3;
       prmP003T3 = new Object[] {
       new ParDef("@AV10empresaID",GXType.Int64,10,0) ,
       new ParDef("@AV21ACKCFE__Gxtpr_Caratula__Gxtpr_Idemisor",GXType.Int64,10,0) ,
       new ParDef("@AV25SobreEERUTEmisor",GXType.Int64,10,0) ,
       new ParDef("@AV26SobreEERUTReceptor",GXType.Int64,10,0)
       };
       Object[] prmP003T4;
       // Each nullable column appears twice because the caller passes its null flag and then its
       // value; the statement still names each parameter once.
       prmP003T4 = new Object[] {
       new ParDef("@SobreEEACKCFERecGen",GXType.Int16,1,0){Nullable=true} ,
       new ParDef("@SobreEEACKCFERecGen",GXType.Int16,1,0){Nullable=true} ,
       new ParDef("@SobreEEACKCFE",GXType.Byte,1024,8000){Nullable=true} ,
       new ParDef("@SobreEEACKCFE",GXType.Byte,1024,8000){Nullable=true} ,
       new ParDef("@SobreeEENomArch",GXType.VarChar,50,0){Nullable=true} ,
       new ParDef("@SobreeEENomArch",GXType.VarChar,50,0){Nullable=true} ,
       new ParDef("@SobreEEEmpresaId",GXType.Int64,10,0) ,
       new ParDef("@SobreEEId",GXType.Int64,10,0) ,
       new ParDef("@SobreEEId",GXType.Int64,10,0)
       };
       Object[] prmP003T5;
       prmP003T5 = new Object[] {
       new ParDef("@AV10empresaID",GXType.Int64,10,0) ,
       new ParDef("@AV15SobreEEId",GXType.Int64,10,0) ,
       new ParDef("@AV22ACKCFE_Det__Gxtpr_Nro_ordinal",GXType.Int16,4,0)
       };
       Object[] prmP003T6;
       prmP003T6 = new Object[] {
       new ParDef("@FEEstadoEntreEmpresas",GXType.VarChar,2,0){Nullable=true} ,
       new ParDef("@FEEstadoEntreEmpresas",GXType.VarChar,2,0){Nullable=true} ,
       new ParDef("@FEFacturaEmpresaId",GXType.Int64,10,0) ,
       new ParDef("@FEFacturaFechaAlta",GXType.Date,8,5) ,
       new ParDef("@FEFacturaCFEId",GXType.Int64,10,0)
       };
       Object[] prmP003T7;
       prmP003T7 = new Object[] {
       new ParDef("@FERechazoEEEmpresaId",GXType.Int64,10,0) ,
       new ParDef("@FERechazoEEFechaAlta",GXType.Date,8,5) ,
       new ParDef("@FERechazoEECFEId",GXType.Int64,10,0) ,
       new ParDef("@FERechazoEEMotivo",GXType.VarChar,4,0) ,
       new ParDef("@FERechazoEEGlosa",GXType.VarChar,500,0){Nullable=true} ,
       new ParDef("@FERechazoEEGlosa",GXType.VarChar,500,0){Nullable=true} ,
       new ParDef("@FERechazoEEDescripcion",GXType.VarChar,500,0){Nullable=true} ,
       new ParDef("@FERechazoEEDescripcion",GXType.VarChar,500,0){Nullable=true}
       };
       // Statements use @-named parameters bound in ParDef order; the third CursorDef argument
       // marks the SELECTs, and the number after the parameters is the fetch buffer size (100 for
       // attachments, 1 for locked lookups).
       def= new CursorDef[] {
           new CursorDef("P003T2", "SELECT T1.MailMensajeId, T1.EmpresaId, T2.MailMensajeBodyAttachmentFileN, T2.MailMensajeBodyAttachmentFileT, T2.MailMensajeBodyAttachmentId, T2.MailMensajeBodyAttachmentFile FROM (MailMensajesBody T1 INNER JOIN MailMensajesBodyAttachments T2 ON T2.MailMensajeId = T1.MailMensajeId) WHERE T1.EmpresaId = @AV10empresaID and T1.MailMensajeId = @AV17MailMensajeId ORDER BY T1.EmpresaId, T1.MailMensajeId, T2.MailMensajeBodyAttachmentId ",true, GxErrorMask.GX_NOMASK, false, this,prmP003T2,100, GxCacheFrequency.OFF ,false,false )
          ,new CursorDef("P003T3", "SELECT T1.SobreEEExterno, T1.SobreEERUTReceptor, T1.SobreEERUTEmisor, T1.SobreEEId, T1.EmpresaId, T1.SobreEEACKCFERecGen, T1.SobreEEACKCFE, T1.SobreEEFecha, T1.SobreeEENomArch FROM SobreEE T1 WHERE (T1.EmpresaId = @AV10empresaID and ((T1.SobreEEExterno = 1) or (SubString(T1.SobreeEENomArch,1,3) = 'Sob') and (T1.SobreEEExterno = 0))) AND (T1.SobreEEIdEmisor = @AV21ACKCFE__Gxtpr_Caratula__Gxtpr_Idemisor and T1.SobreEERUTReceptor = @AV25SobreEERUTEmisor and T1.SobreEEExterno = 1) AND (T1.SobreEERUTEmisor = @AV26SobreEERUTReceptor) ORDER BY T1.EmpresaId, T1.SobreEERUTEmisor, T1.SobreEERUTReceptor  FOR UPDATE OF T1",true, GxErrorMask.GX_NOMASK, false, this,prmP003T3,1, GxCacheFrequency.OFF ,false,false )
          ,new CursorDef("P003T4", "SAVEPOINT gxupdate;UPDATE SobreEE SET SobreEEACKCFERecGen=@SobreEEACKCFERecGen, SobreEEACKCFE=@SobreEEACKCFE, SobreeEENomArch=@SobreeEENomArch  WHERE EmpresaId = @SobreEEEmpresaId AND SobreEEId = @SobreEEId;RELEASE gxupdate", GxErrorMask.GX_NOMASK,prmP003T4)
          ,new CursorDef("P003T5", "SELECT T1.FEFacturaEsExterna, T1.FENroOrdIdEE, T1.SobreEEId, T2.EmpresaId, T2.FEEstadoEntreEmpresas, T2.FEFacturaCFEId AS FECabId, T2.FEFacturaFechaAlta AS FEFechaAlta FROM SobreEEDetalle T1, FEFactura T2 WHERE (T1.FEFacturaEsExterna = 1) AND (T2.EmpresaId = T1.EmpresaId AND T2.FEFacturaFechaAlta = T1.FEFacturaFechaAlta AND T2.FEFacturaCFEId = T1.FEFacturaCFEId) AND (T1.EmpresaId = @AV10empresaID and T1.SobreEEId = @AV15SobreEEId and T1.FENroOrdIdEE = @AV22ACKCFE_Det__Gxtpr_Nro_ordinal) ORDER BY T1.FENroOrdIdEE, T1.SobreEEId, T1.EmpresaId  FOR UPDATE OF T2",true, GxErrorMask.GX_NOMASK, false, this,prmP003T5,1, GxCacheFrequency.OFF ,false,false )
          ,new CursorDef("P003T6", "SAVEPOINT gxupdate;UPDATE FEFactura SET FEEstadoEntreEmpresas=@FEEstadoEntreEmpresas  WHERE  (FEEstadoEntreEmpresas <> @FEEstadoEntreEmpresas or FEEstadoEntreEmpresas IS NULL) AND EmpresaId = @FEFacturaEmpresaId AND FEFacturaFechaAlta = @FEFacturaFechaAlta AND FEFacturaCFEId = @FEFacturaCFEId;RELEASE gxupdate", GxErrorMask.GX_NOMASK,prmP003T6)
          ,new CursorDef("P003T7", "SAVEPOINT gxupdate;INSERT INTO FacturaElectronicaMotivoDeRecE(FERechazoEEEmpresaId, FERechazoEEFechaAlta, FERechazoEECFEId, FERechazoEEMotivo, FERechazoEEGlosa, FERechazoEEDescripcion) VALUES (@FERechazoEEEmpresaId, @FERechazoEEFechaAlta, @FERechazoEECFEId, @FERechazoEEMotivo, @FERechazoEEGlosa, @FERechazoEEDescripcion);RELEASE gxupdate",GxErrorMask.GX_NOMASK,prmP003T7)
       };
    }
 }

}
}
