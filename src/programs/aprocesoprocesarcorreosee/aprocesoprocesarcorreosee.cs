/*
 * Batch entry point that handles every unprocessed received mail message: for each one it reads
 * the root element of its first attachment and hands the message to the matching procedure. Main
 * builds the program, whose constructor creates its own context and loads the data stores, so
 * cleanup also closes the connections. The three known root names go to procesaracksobreee,
 * procesarackcfeee or procesaranuladosdgiee, anything else goes to procesarsobreee, and a summary
 * line is printed per message.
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
	public class aprocesoprocesarcorreosee : GXProcedure
	{
		public static int Main( string[] args )
		{
			new aprocesoprocesarcorreosee().execute();
			return 0 ;
		}

		public aprocesoprocesarcorreosee( )
		{
			context = new GxContext( );
			DataStoreUtil.LoadDataStores( context);
			IsMain = true;
			context.SetDefaultTheme("Classic");
		}

		public void execute( )
		{
			initialize();
			executePrivate();
		}

		void executePrivate( )
		{
			/* Using cursor P004F2 */
			pr_default.execute(0, new Object[] {});
			while ( (pr_default.getStatus(0) != 101) )
			{
				A1EmpresaId = P004F2_A1EmpresaId[0];
				A282MailMensajeId = P004F2_A282MailMensajeId[0];
				A292MailMensajeBodyAttachmentFile = P004F2_A292MailMensajeBodyAttachmentFile[0];
				// The root is reset for each message, so a failed read never reuses the previous
				// message's root name.
				AV8Raiz = "";
				try
				{
					// Only the root element is read, not the whole file; an unreadable or non-XML
					// attachment is swallowed by the empty catch, leaving the root empty so the
					// message goes to procesarsobreee.
					using ( XmlReader AV9reader = XmlReader.Create( A292MailMensajeBodyAttachmentFile) )
					{
						AV9reader.MoveToContent();
						AV8Raiz = AV9reader.LocalName;
					}
				}
				catch ( Exception )
				{
				}
				AV10Pgm = "procesarsobreee";
				if ( StringUtil.StrCmp(AV8Raiz, "ACKSobre") == 0 )
				{
					AV10Pgm = "procesaracksobreee";
					new procesaracksobreee(context ).execute(  A1EmpresaId,  A282MailMensajeId, out  AV11errorMsg, out  AV12error) ;
				}
				else if ( StringUtil.StrCmp(AV8Raiz, "ACKCFE") == 0 )
				{
					AV10Pgm = "procesarackcfeee";
					new procesarackcfeee(context ).execute(  A1EmpresaId,  A282MailMensajeId, out  AV11errorMsg, out  AV12error) ;
				}
				else if ( StringUtil.StrCmp(AV8Raiz, "CFEs_Anulados_x_RechazoDGI") == 0 )
				{
					AV10Pgm = "procesaranuladosdgiee";
					new procesaranuladosdgiee(context ).execute(  A1EmpresaId,  A282MailMensajeId, out  AV11errorMsg, out  AV12error) ;
				}
				else
				{
					new procesarsobreee(context ).execute(  A1EmpresaId,  A282MailMensajeId, out  AV11errorMsg, out  AV12error) ;
				}
				// Only the three named-root paths mark the message processed here, with the error
				// flag taken from the handler's result and its message stored; messages sent to
				// procesarsobreee are not marked by this loop.
				if ( StringUtil.StrCmp(AV10Pgm, "procesarsobreee") != 0 )
				{
					GXt_int1 = 1;
					GXt_int2 = (short)(AV12error ? 1 : 0);
					new prcactualizarmail(context ).execute( ref  A1EmpresaId, ref  A282MailMensajeId, ref  GXt_int1, ref  GXt_int2, ref  AV11errorMsg) ;
					// Committing after each message keeps the earlier updates even if a later
					// message fails.
					context.CommitDataStores("aprocesoprocesarcorreosee");
				}
				// The printed line holds company id, message id, the chosen program name and the
				// trimmed error text, separated by spaces.
				Console.WriteLine( StringUtil.Trim( StringUtil.Str( (decimal)(A1EmpresaId), 10, 0))+" "+StringUtil.Trim( StringUtil.Str( (decimal)(A282MailMensajeId), 10, 0))+" "+AV10Pgm+" "+StringUtil.Trim( AV11errorMsg));
				pr_default.readNext(0);
			}
			pr_default.close(0);
			cleanup();
		}

		public void cleanup( )
		{
			context.CommitDataStores("aprocesoprocesarcorreosee");
			if ( IsMain )
			{
				context.CloseConnections();
			}
			exitApplication();
		}

		public override void initialize( )
		{
			P004F2_A1EmpresaId = new long[1] ;
			P004F2_A282MailMensajeId = new long[1] ;
			P004F2_A292MailMensajeBodyAttachmentFile = new string[] {""} ;
			pr_default = new DataStoreProvider(context, new aprocesoprocesarcorreosee__default(),
				new Object[][] {
					new Object[] {
					P004F2_A1EmpresaId, P004F2_A282MailMensajeId, P004F2_A292MailMensajeBodyAttachmentFile
					}
				}
			);
			context.Gx_err = 0;
		}

		private short GXt_int1 ;
		private short GXt_int2 ;
		private long A1EmpresaId ;
		private long A282MailMensajeId ;
		private bool AV12error ;
		private string AV8Raiz ;
		private string AV10Pgm ;
		private string AV11errorMsg ;
		private string A292MailMensajeBodyAttachmentFile ;
		private IDataStoreProvider pr_default ;
		private long[] P004F2_A1EmpresaId ;
		private long[] P004F2_A282MailMensajeId ;
		private string[] P004F2_A292MailMensajeBodyAttachmentFile ;
	}

	public class aprocesoprocesarcorreosee__default : DataStoreHelperBase, IDataStoreHelper
	{
		public ICursor[] getCursors( )
		{
			cursorDefinitions();
			return new Cursor[] {
				new ForEachCursor(def[0])
			};
		}

		private static CursorDef[] def;
		private void cursorDefinitions( )
		{
			if ( def == null )
			{
				Object[] prmP004F2;
				prmP004F2 = new Object[] {
				};
				// DISTINCT ON with this ORDER BY keeps one row per company and message, the one
				// with the lowest attachment id, so a message with several attachments is
				// dispatched once, based on its first.
				def= new CursorDef[] {
					new CursorDef("P004F2", "SELECT DISTINCT ON (T1.EmpresaId, T1.MailMensajeId) T1.EmpresaId, T1.MailMensajeId, T2.MailMensajeBodyAttachmentFile FROM (MailMensajesBody T1 INNER JOIN MailMensajesBodyAttachments T2 ON T2.MailMensajeId = T1.MailMensajeId) WHERE T1.MailMensajeProcesado = 0 ORDER BY T1.EmpresaId, T1.MailMensajeId, T2.MailMensajeBodyAttachmentId ",true, GxErrorMask.GX_NOMASK, false, this,prmP004F2,100, GxCacheFrequency.OFF ,false,false )
				};
			}
		}

	}

}
