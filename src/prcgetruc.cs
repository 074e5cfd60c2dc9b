/*
 * Returns the RUC number stored in the Empresa row of a given company, or 0 when no row has that
 * id. execute copies the id in and resets the output to 0, initialize binds the cursor buffers,
 * and executePrivate reads at most one row and copies its RUC into the output.
 */
using System;
using GeneXus.Application;
using GeneXus.Data;
using GeneXus.Data.NTier;
using GeneXus.Procedure;
namespace GeneXus.Programs
{
	public class prcgetruc : GXProcedure
	{
		public prcgetruc( IGxContext context )
		{
			this.context = context;
			IsMain = false;
		}

		public void execute( long aP0_empresaId ,
		                     out long aP1_EmpresaRUC )
		{
			this.AV8empresaId = aP0_empresaId;
			this.AV9EmpresaRUC = 0 ;
			initialize();
			executePrivate();
			aP1_EmpresaRUC=this.AV9EmpresaRUC;
		}

		void executePrivate( )
		{
			/* Using cursor P001C2 */
			pr_default.execute(0, new Object[] {AV8empresaId});
			// The break ends the loop after the first row; with no row the body never runs and the
			// 0 set in execute is returned.
			while ( (pr_default.getStatus(0) != 101) )
			{
				A1EmpresaId = P001C2_A1EmpresaId[0];
				A52EmpresaRUC = P001C2_A52EmpresaRUC[0];
				AV9EmpresaRUC = A52EmpresaRUC;
				if (true) break;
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
			P001C2_A1EmpresaId = new long[1] ;
			P001C2_A52EmpresaRUC = new long[1] ;
			pr_default = new DataStoreProvider(context, new prcgetruc__default(),
				new Object[][] {
					new Object[] {
					P001C2_A1EmpresaId, P001C2_A52EmpresaRUC
					}
				}
			);
			context.Gx_err = 0;
		}

		private long AV8empresaId ;
		private long AV9EmpresaRUC ;
		private long A1EmpresaId ;
		private long A52EmpresaRUC ;
		private IDataStoreProvider pr_default ;
		private long[] P001C2_A1EmpresaId ;
		private long[] P001C2_A52EmpresaRUC ;
	}

	public class prcgetruc__default : DataStoreHelperBase, IDataStoreHelper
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
				Object[] prmP001C2;
				prmP001C2 = new Object[] {
				new ParDef("@AV8empresaId",GXType.Int64,10,0)
				};
				// The RUC column is read into a long buffer, so it is handled as a whole number
				// with no formatting or leading zeros.
				def= new CursorDef[] {
					new CursorDef("P001C2", "SELECT EmpresaId, EmpresaRUC FROM Empresa WHERE EmpresaId = @AV8empresaId ORDER BY EmpresaId LIMIT 1",false, GxErrorMask.GX_NOMASK, false, this,prmP001C2,1, GxCacheFrequency.OFF ,false,true )
				};
			}
		}
	}
}
