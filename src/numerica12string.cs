/*
 * Formats a whole number as text of at least twelve digits with leading zeros, using invariant
 * culture: 345 becomes "000000000345", a thirteen-digit number keeps all thirteen digits, and -5
 * becomes "-000000000005".
 */
using System;
using System.Globalization;
using GeneXus.Application;
using GeneXus.Data;
using GeneXus.Procedure;
namespace GeneXus.Programs
{
	public class numerica12string : GXProcedure
	{
		public numerica12string( IGxContext context )
		{
			this.context = context;
			IsMain = false;
		}

		public void execute( long aP0_numero ,
		                     out string aP1_texto )
		{
			this.AV8numero = aP0_numero;
			this.AV9texto = "" ;
			initialize();
			executePrivate();
			aP1_texto=this.AV9texto;
		}

		void executePrivate( )
		{
			AV9texto = AV8numero.ToString( "D12", CultureInfo.InvariantCulture);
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

		private long AV8numero ;
		private string AV9texto ;
	}
}
