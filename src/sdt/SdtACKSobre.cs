/*
 * Declares XML-serializable types for an ACKSobre document. The root carries a version attribute,
 * a Caratula header with identifiers, a count and timestamps, and a Detalle with an Estado and a
 * collection of SdtACKMotivosRechazoCF items. Unlike SdtACKCFE, the detail here is a single
 * element rather than a collection.
 */
using GeneXus.Application;
using GeneXus.Utils;
using System.Xml.Serialization;

namespace GeneXus.Programs
{
   [XmlRoot("ACKSobre", Namespace = "http://cfe.dgi.gub.uy"), XmlType(Namespace = "http://cfe.dgi.gub.uy")]
   public class SdtACKSobre : GxUserType
   {
      public SdtACKSobre() { }
      public SdtACKSobre(IGxContext context) : base(context) { }
      /// <summary>
      /// Serialized as an attribute of the root element, not as a child element.
      /// </summary>
      [XmlAttribute("version")] public string gxTpr_Version { get; set; } = "";
      [XmlElement("Caratula")] public SdtACKSobre_Caratula gxTpr_Caratula { get; set; } = new SdtACKSobre_Caratula();
      [XmlElement("Detalle")] public SdtACKSobre_Detalle gxTpr_Detalle { get; set; } = new SdtACKSobre_Detalle();
   }

   [XmlType(Namespace = "http://cfe.dgi.gub.uy")]
   public class SdtACKSobre_Caratula : GxUserType
   {
      public SdtACKSobre_Caratula() { }
      public SdtACKSobre_Caratula(IGxContext context) : base(context) { }
      [XmlElement("RUCReceptor")] public string gxTpr_Rucreceptor { get; set; } = "";
      [XmlElement("RUCEmisor")] public string gxTpr_Rucemisor { get; set; } = "";
      [XmlElement("IDRespuesta")] public long gxTpr_Idrespuesta { get; set; }
      [XmlElement("NomArch")] public string gxTpr_Nomarch { get; set; } = "";
      /// <summary>
      /// This timestamp and Tmst stay as raw text, and no parsing happens in this type.
      /// </summary>
      [XmlElement("FecHRecibido")] public string gxTpr_Fechrecibido { get; set; } = "";
      [XmlElement("IDEmisor")] public long gxTpr_Idemisor { get; set; }
      [XmlElement("IDReceptor")] public long gxTpr_Idreceptor { get; set; }
      /// <summary>
      /// A short, so a count above 32767 cannot be held.
      /// </summary>
      [XmlElement("CantidadCFE")] public short gxTpr_Cantidadcfe { get; set; }
      [XmlElement("Tmst")] public string gxTpr_Tmst { get; set; } = "";
   }

   [XmlType(Namespace = "http://cfe.dgi.gub.uy")]
   public class SdtACKSobre_Detalle : GxUserType
   {
      public SdtACKSobre_Detalle() { }
      public SdtACKSobre_Detalle(IGxContext context) : base(context) { }
      [XmlElement("Estado")] public string gxTpr_Estado { get; set; } = "";
      /// <summary>
      /// Uses the same item type as the reason list of SdtACKCFE_Det.
      /// </summary>
      [XmlElement("MotivosRechazo")] public GXBaseCollection<SdtACKMotivosRechazoCF> gxTpr_Motivosrechazo { get; set; } = new GXBaseCollection<SdtACKMotivosRechazoCF>();
   }
}
