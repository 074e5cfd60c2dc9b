/*
 * Computes the next RechazosDGIEE id for a company: one more than the highest id already stored
 * for it, or 1 when the company has none. execute copies the company id in, initialize binds the
 * cursor's result buffers, and executePrivate runs a descending one-row query and returns the
 * result through the out parameter.
 */
using System;
using GeneXus.Application;
using GeneXus.Data;
using GeneXus.Data.NTier;
using GeneXus.Procedure;
namespace GeneXus.Programs
{
	public class getrechazosdgieeid : GXProcedure
	{
		public getrechazosdgieeid( IGxContext context )
		{
			this.context = context;
			IsMain = false;
		}

		public void execute( long aP0_empresaId ,
		                     out long aP1_RechazosDGIEEId )
		{
			this.AV8empresaId = aP0_empresaId;
			this.AV9RechazosDGIEEId = 0 ;
			initialize();
			executePrivate();
			aP1_RechazosDGIEEId=this.AV9RechazosDGIEEId;
		}

		void executePrivate( )
		{
			// This default of 1 stands when the cursor yields no row, so a company's first record
			// gets id 1.
			AV9RechazosDGIEEId = 1;
			/* Using cursor P001F2 */
			pr_default.execute(0, new Object[] {AV8empresaId});
			// The break at the end of the body makes this loop read at most one row.
			while ( (pr_default.getStatus(0) != 101) )
			{
				A1EmpresaId = P001F2_A1EmpresaId[0];
				A363RechazosDGIEEId = P001F2_A363RechazosDGIEEId[0];
				// The query sorts ids descending with LIMIT 1, so the single row read holds the
				// maximum; a highest id of 41 gives 42.
				AV9RechazosDGIEEId = (long)(A363RechazosDGIEEId+1);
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
			P001F2_A1EmpresaId = new long[1] ;
			P001F2_A363RechazosDGIEEId = new long[1] ;
			pr_default = new DataStoreProvider(context, new getrechazosdgieeid__default(),
				new Object[][] {
					new Object[] {
					P001F2_A1EmpresaId, P001F2_A363RechazosDGIEEId
					}
				}
			);
			context.Gx_err = 0;
		}

		private long AV8empresaId ;
		private long AV9RechazosDGIEEId ;
		private long A1EmpresaId ;
		private long A363RechazosDGIEEId ;
		private IDataStoreProvider pr_default ;
		private long[] P001F2_A1EmpresaId ;
		private long[] P001F2_A363RechazosDGIEEId ;
	}

	public class getrechazosdgieeid__default : DataStoreHelperBase, IDataStoreHelper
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
				Object[] prmP001F2;
				prmP001F2 = new Object[] {
				new ParDef("@AV8empresaId",GXType.Int64,10,0)
				};
				def= new CursorDef[] {
					new CursorDef("P001F2", "SELECT EmpresaId, RechazosDGIEEId FROM RechazosDGIEE WHERE EmpresaId = @AV8empresaId ORDER BY EmpresaId DESC, RechazosDGIEEId DESC LIMIT 1",false, GxErrorMask.GX_NOMASK, false, this,prmP001F2,1, GxCacheFrequency.OFF ,false,true )
				};
			}
		}
	}
}
