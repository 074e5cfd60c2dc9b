/*
 * Holds one Motivo, Glosa and Detalle text entry, and is the item type of the reason collections
 * in SdtACKCFE_Det and SdtACKSobre_Detalle.
 */
using GeneXus.Application;
using GeneXus.Utils;
using System.Xml.Serialization;

namespace GeneXus.Programs
{
   [XmlType(Namespace = "http://cfe.dgi.gub.uy")]
   public class SdtACKMotivosRechazoCF : GxUserType
   {
      public SdtACKMotivosRechazoCF() { }
      public SdtACKMotivosRechazoCF(IGxContext context) : base(context) { }
      /// <summary>
      /// Starts as "" rather than null, so the serializer writes an empty element instead of
      /// omitting it.
      /// </summary>
      [XmlElement("Motivo")] public string gxTpr_Motivo { get; set; } = "";
      [XmlElement("Glosa")] public string gxTpr_Glosa { get; set; } = "";
      [XmlElement("Detalle")] public string gxTpr_Detalle { get; set; } = "";
   }
}
