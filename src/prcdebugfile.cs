/*
 * Appends the given text, followed by the platform's newline, to a file in the system temporary
 * folder named after the given program name with a .log extension.
 */
using System;
using GeneXus.Application;
using GeneXus.Data;
using GeneXus.Procedure;
namespace GeneXus.Programs
{
	public class prcdebugfile : GXProcedure
	{
		public prcdebugfile( IGxContext context )
		{
			this.context = context;
			IsMain = false;
		}

		public void execute( string aP0_Pgmname ,
		                     string aP1_texto )
		{
			this.AV8Pgmname = aP0_Pgmname;
			this.AV9texto = aP1_texto;
			initialize();
			executePrivate();
		}

		void executePrivate( )
		{
			AV10archivo = System.IO.Path.Combine( System.IO.Path.GetTempPath(), AV8Pgmname+".log");
			// AppendAllText creates the file when it does not exist and otherwise adds to its end,
			// so repeated calls accumulate one line each.
			System.IO.File.AppendAllText( AV10archivo, AV9texto+Environment.NewLine);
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
			AV10archivo = "";
			context.Gx_err = 0;
		}

		private string AV8Pgmname ;
		private string AV9texto ;
		private string AV10archivo ;
	}
}
