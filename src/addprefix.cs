/*
 * Turns a prefix into its colon-terminated form: a null or blank prefix yields an empty string,
 * and anything else is trimmed and followed by a colon.
 */
using System;
using GeneXus.Application;
using GeneXus.Data;
using GeneXus.Procedure;
using GeneXus.Utils;
namespace GeneXus.Programs
{
	public class addprefix : GXProcedure
	{
		public addprefix( IGxContext context )
		{
			this.context = context;
			IsMain = false;
		}

		public string executeUdp( string aP0_prefix )
		{
			this.AV8prefix = aP0_prefix;
			this.AV9prefixConPuntos = "" ;
			initialize();
			executePrivate();
			return AV9prefixConPuntos ;
		}

		void executePrivate( )
		{
			// RTrim before the emptiness check makes an all-blank prefix count as empty, so "   "
			// returns "" rather than ":", while " ns " becomes "ns:".
			if ( ! String.IsNullOrEmpty(StringUtil.RTrim( AV8prefix)) )
			{
				AV9prefixConPuntos = StringUtil.Trim( AV8prefix) + ":";
			}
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

		private string AV8prefix ;
		private string AV9prefixConPuntos ;
	}
}
