/*
 * Converts a date to an eight-character digit string, four-digit year then two-digit month and day
 * with no separators, using invariant culture so the result does not depend on the machine's
 * locale; any time of day is dropped.
 */
using System;
using System.Globalization;
using GeneXus.Application;
using GeneXus.Data;
using GeneXus.Procedure;
namespace GeneXus.Programs
{
	public class prcconvertirfechadateastringnum : GXProcedure
	{
		public prcconvertirfechadateastringnum( IGxContext context )
		{
			this.context = context;
			IsMain = false;
		}

		public void execute( DateTime aP0_Fecha ,
		                     out string aP1_FechaStr )
		{
			this.AV8Fecha = aP0_Fecha;
			this.AV9FechaStr = "" ;
			initialize();
			executePrivate();
			aP1_FechaStr=this.AV9FechaStr;
		}

		void executePrivate( )
		{
			AV9FechaStr = AV8Fecha.ToString( "yyyyMMdd", CultureInfo.InvariantCulture);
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
			context.Gx_err = 0;
		}

		private DateTime AV8Fecha ;
		private string AV9FechaStr ;
	}
}
