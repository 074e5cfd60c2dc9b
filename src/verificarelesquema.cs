/*
 * Checks an XML string against an XSD schema file under the application base directory and reports
 * the outcome as an error flag and message rather than an exception. execute stores the arguments,
 * initialize builds fresh reader settings, and executePrivate reads the whole document. Any
 * exception, whether from a missing schema file, malformed XML or a schema violation, sets the
 * flag and the message.
 */
using System;
using System.Xml;
using System.Xml.Schema;
using GeneXus.Application;
using GeneXus.Data;
using GeneXus.Procedure;
namespace GeneXus.Programs
{
	public class verificarelesquema : GXProcedure
	{
		public verificarelesquema( IGxContext context )
		{
			this.context = context;
			IsMain = false;
		}

		public void execute( string aP0_archivoDelEsquema ,
		                     string aP1_nameSpace ,
		                     string aP2_xml ,
		                     out string aP3_errorMsg ,
		                     out bool aP4_error )
		{
			this.AV8archivoDelEsquema = aP0_archivoDelEsquema;
			this.AV9nameSpace = aP1_nameSpace;
			this.AV10xml = aP2_xml;
			this.AV11errorMsg = "" ;
			this.AV12error = false ;
			initialize();
			executePrivate();
			aP3_errorMsg=this.AV11errorMsg;
			aP4_error=this.AV12error;
		}

		void executePrivate( )
		{
			try
			{
				AV13settings.Schemas.Add( AV9nameSpace, System.IO.Path.Combine( AppContext.BaseDirectory, AV8archivoDelEsquema));
				AV13settings.ValidationType = ValidationType.Schema;
				AV13settings.ValidationFlags |= XmlSchemaValidationFlags.ReportValidationWarnings;
				// Warnings as well as errors are rethrown here, so the first one ends the read and
				// lands in the catch below.
				AV13settings.ValidationEventHandler += (sender, e) => throw e.Exception;
				using ( XmlReader AV14reader = XmlReader.Create( new System.IO.StringReader( AV10xml), AV13settings) )
				{
					// The empty loop just reads to the end, which is what makes the reader
					// validate every node.
					while ( AV14reader.Read() )
					{
					}
				}
			}
			catch ( Exception e )
			{
				AV12error = true;
				AV11errorMsg = "Error al validar contra " + AV8archivoDelEsquema + ": " + e.Message;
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
			AV13settings = new XmlReaderSettings();
			context.Gx_err = 0;
		}

		private string AV8archivoDelEsquema ;
		private string AV9nameSpace ;
		private string AV10xml ;
		private string AV11errorMsg ;
		private bool AV12error ;
		private XmlReaderSettings AV13settings ;
	}
}
