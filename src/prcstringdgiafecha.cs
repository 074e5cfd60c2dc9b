/*
 * Parses a date-time string of the form yyyy-MM-ddTHH:mm:ss into a DateTime, ignoring anything
 * after the nineteenth character, such as a UTC offset.
 */
using System;
using System.Globalization;
using GeneXus.Application;
using GeneXus.Data;
using GeneXus.Procedure;
using GeneXus.Utils;
namespace GeneXus.Programs
{
	public class prcstringdgiafecha : GXProcedure
	{
		public prcstringdgiafecha( IGxContext context )
		{
			this.context = context;
			IsMain = false;
		}

		public void execute( string aP0_fechaHoraString ,
		                     out DateTime aP1_FechaHora )
		{
			this.AV8fechaHoraString = aP0_fechaHoraString;
			this.AV9FechaHora = DateTime.MinValue ;
			initialize();
			executePrivate();
			aP1_FechaHora=this.AV9FechaHora;
		}

		void executePrivate( )
		{
			// The result of TryParseExact is ignored, so input that does not match the pattern
			// yields DateTime.MinValue instead of an error, and the parsed value carries no offset
			// or time zone.
			DateTime.TryParseExact( StringUtil.Substring( StringUtil.Trim( AV8fechaHoraString), 1, 19), "yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture, DateTimeStyles.None, out AV9FechaHora);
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

		private string AV8fechaHoraString ;
		private DateTime AV9FechaHora ;
	}
}
