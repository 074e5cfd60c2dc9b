/*
 * Looks up one configuration value in the Parametros table by its id and returns it, or an empty
 * string when no row has that id. execute copies the id in, initialize prepares the buffers and
 * cursor, and executePrivate reads at most one row; prccrearadjuntospunto uses it to obtain a
 * folder path.
 */
using System;
using GeneXus.Application;
using GeneXus.Data;
using GeneXus.Data.NTier;
using GeneXus.Procedure;
using GeneXus.Utils;
namespace GeneXus.Programs
{
	public class prcgetparm : GXProcedure
	{
		public prcgetparm( IGxContext context )
		{
			this.context = context;
			IsMain = false;
		}

		public void execute( string aP0_ParametroId ,
		                     out string aP1_ParametroValor )
		{
			this.AV8ParametroId = aP0_ParametroId;
			this.AV9ParametroValor = "" ;
			initialize();
			executePrivate();
			aP1_ParametroValor=this.AV9ParametroValor;
		}

		void executePrivate( )
		{
			/* Using cursor P001A2 */
			pr_default.execute(0, new Object[] {AV8ParametroId});
			// The break stops after the first row; since AV9ParametroValor was reset to empty in
			// execute and initialize, a missing id leaves the output empty.
			while ( (pr_default.getStatus(0) != 101) )
			{
				A58ParametroId = P001A2_A58ParametroId[0];
				A59ParametroValor = P001A2_A59ParametroValor[0];
				AV9ParametroValor = A59ParametroValor;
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
			AV9ParametroValor = "";
			P001A2_A58ParametroId = new string[] {""} ;
			P001A2_A59ParametroValor = new string[] {""} ;
			A58ParametroId = "";
			A59ParametroValor = "";
			// The two arrays receive the ParametroId and ParametroValor columns of the fetched
			// row, in the order of the SELECT.
			pr_default = new DataStoreProvider(context, new prcgetparm__default(),
				new Object[][] {
					new Object[] {
					P001A2_A58ParametroId, P001A2_A59ParametroValor
					}
				}
			);
			context.Gx_err = 0;
		}

		private string AV8ParametroId ;
		private string A58ParametroId ;
		private string AV9ParametroValor ;
		private string A59ParametroValor ;
		private IDataStoreProvider pr_default ;
		private string[] P001A2_A58ParametroId ;
		private string[] P001A2_A59ParametroValor ;
	}

	public class prcgetparm__default : DataStoreHelperBase, IDataStoreHelper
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
				Object[] prmP001A2;
				// The id is bound as a VarChar parameter declared with length 40, and the query is
				// limited to one row.
				prmP001A2 = new Object[] {
				new ParDef("@AV8ParametroId",GXType.VarChar,40,0)
				};
				def= new CursorDef[] {
					new CursorDef("P001A2", "SELECT ParametroId, ParametroValor FROM Parametros WHERE ParametroId = @AV8ParametroId ORDER BY ParametroId LIMIT 1",false, GxErrorMask.GX_NOMASK, false, this,prmP001A2,1, GxCacheFrequency.OFF ,false,true )
				};
			}
		}
	}
}
