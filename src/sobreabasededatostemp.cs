/*
 * Passes every argument unchanged to a new sobreabasededatos procedure built on the same context.
 * The out values (collection, error message, error flag) and the four ref values come back to the
 * caller exactly as that procedure leaves them.
 */
using System;
using GeneXus.Application;
using GeneXus.Data;
using GeneXus.Procedure;
using GeneXus.Utils;
namespace GeneXus.Programs
{
	public class sobreabasededatostemp : GXProcedure
	{
		public sobreabasededatostemp( IGxContext context )
		{
			this.context = context;
			IsMain = false;
		}

		public void execute( long aP0_empresaId ,
		                     long aP1_sobreEEId ,
		                     string aP2_xml ,
		                     out IGxCollection aP3_colFecabid ,
		                     out string aP4_errorMsg ,
		                     out bool aP5_errorBase ,
		                     ref short aP6_p1 ,
		                     ref string aP7_p2 ,
		                     ref long aP8_p3 ,
		                     ref string aP9_p4 )
		{
			new sobreabasededatos(context ).execute(  aP0_empresaId,  aP1_sobreEEId,  aP2_xml, out  aP3_colFecabid, out  aP4_errorMsg, out  aP5_errorBase, ref  aP6_p1, ref  aP7_p2, ref  aP8_p3, ref  aP9_p4) ;
		}

	}

}
