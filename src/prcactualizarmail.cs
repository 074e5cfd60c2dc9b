/*
 * Records the outcome of handling one mail message by updating the processed flag, error flag and
 * error text of the MailMensajesBody row identified by company and message id. execute takes all
 * five values by reference and copies them back unchanged, executePrivate runs a single UPDATE
 * through the cursor defined in prcactualizarmail__default, and cleanup commits the data stores
 * before closing connections, the latter only when run as a main program.
 */
using System;
using GeneXus.Application;
using GeneXus.Data;
using GeneXus.Data.NTier;
using GeneXus.Procedure;
namespace GeneXus.Programs
{
	public class prcactualizarmail : GXProcedure
	{
		public prcactualizarmail( IGxContext context )
		{
			this.context = context;
			IsMain = false;
			// The Default data store is fetched here so its smart cache can be told after the
			// update that the table changed.
			dsDefault = context.GetDataStore("Default");
		}

		public void execute( ref long aP0_empresaId ,
		                     ref long aP1_MailMensajeId ,
		                     ref short aP2_MailMensajeProcesado ,
		                     ref short aP3_MailMensajeErrorBool ,
		                     ref string aP4_MailMensajeError )
		{
			this.AV8empresaId = aP0_empresaId;
			this.AV9MailMensajeId = aP1_MailMensajeId;
			this.AV10MailMensajeProcesado = aP2_MailMensajeProcesado;
			this.AV11MailMensajeErrorBool = aP3_MailMensajeErrorBool;
			this.AV12MailMensajeError = aP4_MailMensajeError;
			initialize();
			executePrivate();
			aP0_empresaId=this.AV8empresaId;
			aP1_MailMensajeId=this.AV9MailMensajeId;
			aP2_MailMensajeProcesado=this.AV10MailMensajeProcesado;
			aP3_MailMensajeErrorBool=this.AV11MailMensajeErrorBool;
			aP4_MailMensajeError=this.AV12MailMensajeError;
		}

		void executePrivate( )
		{
			/* Optimized UPDATE. */
			/* Using cursor P001D2 */
			pr_default.execute(0, new Object[] {AV10MailMensajeProcesado, AV11MailMensajeErrorBool, AV12MailMensajeError, AV8empresaId, AV9MailMensajeId});
			pr_default.close(0);
			// Marking MailMensajesBody as updated keeps cached reads of that table from returning
			// the values from before this update.
			dsDefault.SmartCacheProvider.SetUpdated("MailMensajesBody");
			/* End optimized UPDATE. */
			cleanup();
		}

		public void cleanup( )
		{
			// The commit happens in cleanup, so the update is committed even when this procedure
			// is called from another one; if no row matches the two ids, nothing changes and the
			// UPDATE raises no error.
			context.CommitDataStores("prcactualizarmail");
			if ( IsMain )
			{
				context.CloseConnections();
			}
			exitApplication();
		}

		public override void initialize( )
		{
			pr_default = new DataStoreProvider(context, new prcactualizarmail__default(),
				new Object[][] {
					new Object[] {
					}
				}
			);
			context.Gx_err = 0;
		}

		private short AV10MailMensajeProcesado ;
		private short AV11MailMensajeErrorBool ;
		private long AV8empresaId ;
		private long AV9MailMensajeId ;
		private string AV12MailMensajeError ;
		private IGxDataStore dsDefault ;
		private IDataStoreProvider pr_default ;
	}

	public class prcactualizarmail__default : DataStoreHelperBase, IDataStoreHelper
	{
		public ICursor[] getCursors( )
		{
			cursorDefinitions();
			return new Cursor[] {
				new UpdateCursor(def[0])
			};
		}

		private static CursorDef[] def;
		private void cursorDefinitions( )
		{
			if ( def == null )
			{
				Object[] prmP001D2;
				prmP001D2 = new Object[] {
				new ParDef("@MailMensajeProcesado",GXType.Int16,1,0) ,
				new ParDef("@MailMensajeErrorBool",GXType.Int16,1,0) ,
				new ParDef("@MailMensajeError",GXType.VarChar,2000,0) ,
				new ParDef("@AV8empresaId",GXType.Int64,10,0) ,
				new ParDef("@AV9MailMensajeId",GXType.Int64,10,0)
				};
				// The UPDATE runs between a savepoint and its release; the flags are bound as
				// one-digit Int16 values and the error text as VarChar declared with length 2000.
				def= new CursorDef[] {
					new CursorDef("P001D2", "SAVEPOINT gxupdate;UPDATE MailMensajesBody SET MailMensajeProcesado=@MailMensajeProcesado, MailMensajeErrorBool=@MailMensajeErrorBool, MailMensajeError=@MailMensajeError  WHERE (EmpresaId = @AV8empresaId and MailMensajeId = @AV9MailMensajeId);RELEASE gxupdate", GxErrorMask.GX_NOMASK,prmP001D2)
				};
			}
		}
	}
}
