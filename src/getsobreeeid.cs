/*
 * Returns the next SobreEE id for a company, computed as the largest SobreEEId already stored for
 * that company plus one, or 1 when it has none. execute hands the company id to executePrivate,
 * which reads a single row from the descending query built in getsobreeeid__default.
 */
using System;
using GeneXus.Application;
using GeneXus.Data;
using GeneXus.Data.NTier;
using GeneXus.Procedure;
namespace GeneXus.Programs
{
	public class getsobreeeid : GXProcedure
	{
		public getsobreeeid( IGxContext context )
		{
			this.context = context;
			IsMain = false;
		}

		public void execute( long aP0_empresaId ,
		                     out long aP1_SobreEEId )
		{
			this.AV8empresaId = aP0_empresaId;
			this.AV9SobreEEId = 0 ;
			initialize();
			executePrivate();
			aP1_SobreEEId=this.AV9SobreEEId;
		}

		void executePrivate( )
		{
			// 1 is the value returned when the loop below reads no row.
			AV9SobreEEId = 1;
			/* Using cursor P001E2 */
			pr_default.execute(0, new Object[] {AV8empresaId});
			while ( (pr_default.getStatus(0) != 101) )
			{
				A1EmpresaId = P001E2_A1EmpresaId[0];
				A236SobreEEId = P001E2_A236SobreEEId[0];
				// Only the first row is read and ids are sorted descending, so this is the maximum
				// plus one: a company holding ids 1 to 7 gets 8.
				AV9SobreEEId = (long)(A236SobreEEId+1);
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
			P001E2_A1EmpresaId = new long[1] ;
			P001E2_A236SobreEEId = new long[1] ;
			pr_default = new DataStoreProvider(context, new getsobreeeid__default(),
				new Object[][] {
					new Object[] {
					P001E2_A1EmpresaId, P001E2_A236SobreEEId
					}
				}
			);
			context.Gx_err = 0;
		}

		private long AV8empresaId ;
		private long AV9SobreEEId ;
		private long A1EmpresaId ;
		private long A236SobreEEId ;
		private IDataStoreProvider pr_default ;
		private long[] P001E2_A1EmpresaId ;
		private long[] P001E2_A236SobreEEId ;
	}

	public class getsobreeeid__default : DataStoreHelperBase, IDataStoreHelper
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
				Object[] prmP001E2;
				prmP001E2 = new Object[] {
				new ParDef("@AV8empresaId",GXType.Int64,10,0)
				};
				def= new CursorDef[] {
					new CursorDef("P001E2", "SELECT EmpresaId, SobreEEId FROM SobreEE WHERE EmpresaId = @AV8empresaId ORDER BY EmpresaId DESC, SobreEEId DESC LIMIT 1",false, GxErrorMask.GX_NOMASK, false, this,prmP001E2,1, GxCacheFrequency.OFF ,false,true )
				};
			}
		}
	}
}
