/*
 * Formats a date-time as year-month-day, a literal T, 24-hour time to the second and a signed
 * hours:minutes UTC offset, using invariant culture; prcstringdgiafecha reads back the first 19
 * characters of this layout.
 */
using System;
using System.Globalization;
using GeneXus.Application;
using GeneXus.Data;
using GeneXus.Procedure;
namespace GeneXus.Programs
{
	public class prcfechahoraastring : GXProcedure
	{
		public prcfechahoraastring( IGxContext context )
		{
			this.context = context;
			IsMain = false;
		}

		public void execute( DateTime aP0_FechaHora ,
		                     out string aP1_fechaHoraString )
		{
			this.AV8FechaHora = aP0_FechaHora;
			this.AV9fechaHoraString = "" ;
			initialize();
			executePrivate();
			aP1_fechaHoraString=this.AV9fechaHoraString;
		}

		void executePrivate( )
		{
			// For a DateTime, zzz writes the offset of the local system's time zone rather than
			// one stored in the value.
			AV9fechaHoraString = AV8FechaHora.ToString( "yyyy-MM-ddTHH:mm:sszzz", CultureInfo.InvariantCulture);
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

		private DateTime AV8FechaHora ;
		private string AV9fechaHoraString ;
	}
}
