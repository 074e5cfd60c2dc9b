/*
 * Copies every stored attachment of one mail message into the folder named by the
 * MAILCARPETAENVIOADJUNTOS parameter, renaming each copy from its stored name and type.
 * executePrivate first reads the folder through prcgetparm, then walks the join of
 * MailMensajesBody and MailMensajesBodyAttachments for the given company and message in attachment
 * id order, advancing with readNext until the cursor ends. The company and message ids are passed
 * by reference and copied back unchanged.
 */
using System;
using GeneXus.Application;
using GeneXus.Data;
using GeneXus.Data.NTier;
using GeneXus.Procedure;
using GeneXus.Utils;
namespace GeneXus.Programs
{
	public class prccrearadjuntospunto : GXProcedure
	{
		public prccrearadjuntospunto( IGxContext context )
		{
			this.context = context;
			IsMain = false;
		}

		public void execute( ref long aP0_empresaId ,
		                     ref long aP1_MailMensajeId )
		{
			this.AV8empresaId = aP0_empresaId;
			this.AV9MailMensajeId = aP1_MailMensajeId;
			initialize();
			executePrivate();
			aP0_empresaId=this.AV8empresaId;
			aP1_MailMensajeId=this.AV9MailMensajeId;
		}

		void executePrivate( )
		{
			// The folder value is concatenated directly with the file name, so it must end with a
			// path separator: folder "/salida/", name "factura" and type "xml" give
			// "/salida/factura.xml". If the parameter is missing, prcgetparm returns an empty
			// string and the copy path becomes relative to the working directory.
			new prcgetparm(context ).execute(  "MAILCARPETAENVIOADJUNTOS", out  AV10MailCarpetaEnviosAdjunto) ;
			/* Using cursor P001B2 */
			pr_default.execute(0, new Object[] {AV8empresaId, AV9MailMensajeId});
			while ( (pr_default.getStatus(0) != 101) )
			{
				A282MailMensajeId = P001B2_A282MailMensajeId[0];
				A1EmpresaId = P001B2_A1EmpresaId[0];
				A293MailMensajeBodyAttachmentFileN = P001B2_A293MailMensajeBodyAttachmentFileN[0];
				A294MailMensajeBodyAttachmentFileT = P001B2_A294MailMensajeBodyAttachmentFileT[0];
				A291MailMensajeBodyAttachmentId = P001B2_A291MailMensajeBodyAttachmentId[0];
				A292MailMensajeBodyAttachmentFile = P001B2_A292MailMensajeBodyAttachmentFile[0];
				// Attachments whose stored file path is blank are skipped without an error.
				if ( ! String.IsNullOrEmpty(StringUtil.RTrim( A292MailMensajeBodyAttachmentFile)) )
				{
					AV11Adjunto = AV10MailCarpetaEnviosAdjunto + StringUtil.Trim( A293MailMensajeBodyAttachmentFileN) + "." + StringUtil.Trim( A294MailMensajeBodyAttachmentFileT);
					// The target directory and any missing parents are created first, because
					// File.Copy does not create folders; an existing directory is left as it is.
					System.IO.Directory.CreateDirectory( System.IO.Path.GetDirectoryName( System.IO.Path.GetFullPath( AV11Adjunto)));
					// Overwrite is allowed, so two attachments sharing name and type leave only
					// the copy of the later one by attachment id.
					System.IO.File.Copy( A292MailMensajeBodyAttachmentFile, AV11Adjunto, true);
				}
				// Unlike the single-row lookups elsewhere in this program, this loop moves to the
				// next row and keeps going until the cursor reports status 101.
				pr_default.readNext(0);
			}
			pr_default.close(0);
			cleanup();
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
			AV10MailCarpetaEnviosAdjunto = "";
			P001B2_A282MailMensajeId = new long[1] ;
			P001B2_A1EmpresaId = new long[1] ;
			P001B2_A293MailMensajeBodyAttachmentFileN = new string[] {""} ;
			P001B2_A294MailMensajeBodyAttachmentFileT = new string[] {""} ;
			P001B2_A291MailMensajeBodyAttachmentId = new long[1] ;
			P001B2_A292MailMensajeBodyAttachmentFile = new string[] {""} ;
			A293MailMensajeBodyAttachmentFileN = "";
			A294MailMensajeBodyAttachmentFileT = "";
			A292MailMensajeBodyAttachmentFile = "";
			AV11Adjunto = "";
			pr_default = new DataStoreProvider(context, new prccrearadjuntospunto__default(),
				new Object[][] {
					new Object[] {
					P001B2_A282MailMensajeId, P001B2_A1EmpresaId, P001B2_A293MailMensajeBodyAttachmentFileN, P001B2_A294MailMensajeBodyAttachmentFileT, P001B2_A291MailMensajeBodyAttachmentId, P001B2_A292MailMensajeBodyAttachmentFile
					}
				}
			);
			context.Gx_err = 0;
		}

		private long AV8empresaId ;
		private long AV9MailMensajeId ;
		private long A282MailMensajeId ;
		private long A1EmpresaId ;
		private long A291MailMensajeBodyAttachmentId ;
		private string AV10MailCarpetaEnviosAdjunto ;
		private string AV11Adjunto ;
		private string A293MailMensajeBodyAttachmentFileN ;
		private string A294MailMensajeBodyAttachmentFileT ;
		private string A292MailMensajeBodyAttachmentFile ;
		private IDataStoreProvider pr_default ;
		private long[] P001B2_A282MailMensajeId ;
		private long[] P001B2_A1EmpresaId ;
		private string[] P001B2_A293MailMensajeBodyAttachmentFileN ;
		private string[] P001B2_A294MailMensajeBodyAttachmentFileT ;
		private long[] P001B2_A291MailMensajeBodyAttachmentId ;
		private string[] P001B2_A292MailMensajeBodyAttachmentFile ;
	}

	public class prccrearadjuntospunto__default : DataStoreHelperBase, IDataStoreHelper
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
				Object[] prmP001B2;
				prmP001B2 = new Object[] {
				new ParDef("@AV8empresaId",GXType.Int64,10,0) ,
				new ParDef("@AV9MailMensajeId",GXType.Int64,10,0)
				};
				def= new CursorDef[] {
					new CursorDef("P001B2", "SELECT T1.MailMensajeId, T1.EmpresaId, T2.MailMensajeBodyAttachmentFileN, T2.MailMensajeBodyAttachmentFileT, T2.MailMensajeBodyAttachmentId, T2.MailMensajeBodyAttachmentFile FROM (MailMensajesBody T1 INNER JOIN MailMensajesBodyAttachments T2 ON T2.MailMensajeId = T1.MailMensajeId) WHERE T1.EmpresaId = @AV8empresaId and T1.MailMensajeId = @AV9MailMensajeId ORDER BY T1.EmpresaId, T1.MailMensajeId, T2.MailMensajeBodyAttachmentId ",true, GxErrorMask.GX_NOMASK, false, this,prmP001B2,100, GxCacheFrequency.OFF ,false,false )
				};
			}
		}
	}
}
