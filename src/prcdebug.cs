/*
 * Writes the given text as one line to standard output; it touches no data store, and cleanup
 * closes connections only when run as a main program.
 */
using System;
using GeneXus.Application;
using GeneXus.Data;
using GeneXus.Procedure;
namespace GeneXus.Programs
{
	public class prcdebug : GXProcedure
	{
		public prcdebug( IGxContext context )
		{
			this.context = context;
			IsMain = false;
		}

		public void execute( string aP0_texto )
		{
			this.AV8texto = aP0_texto;
			initialize();
			executePrivate();
		}

		void executePrivate( )
		{
			Console.WriteLine( AV8texto);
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

		private string AV8texto ;
	}
}
