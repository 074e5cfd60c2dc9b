/*
 * Reads a whole text file as UTF-8 and returns its content, or, if reading fails, an empty text
 * with error set to true and a message naming the file and the exception.
 */
using System;
using GeneXus.Application;
using GeneXus.Data;
using GeneXus.Procedure;
namespace GeneXus.Programs
{
	public class prccargararchivo : GXProcedure
	{
		public prccargararchivo( IGxContext context )
		{
			this.context = context;
			IsMain = false;
		}

		public void execute( string aP0_archivo ,
		                     out string aP1_texto ,
		                     out string aP2_errorMsg ,
		                     out bool aP3_error )
		{
			this.AV8archivo = aP0_archivo;
			this.AV9texto = "" ;
			this.AV10errorMsg = "" ;
			this.AV11error = false ;
			initialize();
			executePrivate();
			aP1_texto=this.AV9texto;
			aP2_errorMsg=this.AV10errorMsg;
			aP3_error=this.AV11error;
		}

		void executePrivate( )
		{
			try
			{
				// Any exception from the read, such as a missing file or denied access, is caught
				// below, so callers must check the error flag rather than expect an exception.
				AV9texto = System.IO.File.ReadAllText( AV8archivo, System.Text.Encoding.UTF8);
			}
			catch ( Exception e )
			{
				AV11error = true;
				AV10errorMsg = "No se pudo leer el archivo " + AV8archivo + ": " + e.Message;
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

		private string AV8archivo ;
		private string AV9texto ;
		private string AV10errorMsg ;
		private bool AV11error ;
	}
}
