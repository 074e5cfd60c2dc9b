/*
 * Declares XML-serializable types for a CFEs_Anulados_x_RechazoDGI document. It has a Caratula
 * with numeric RUCs, a count and an IdComunicacion, followed by a collection of SdtCFEAnulado
 * entries. Each entry identifies a document by TipoCFE, Serie and NroCFE, with a date and a Motivo
 * code and text.
 */
using GeneXus.Application;
using GeneXus.Utils;
using System.Xml.Serialization;

namespace GeneXus.Programs
{
   [XmlRoot("CFEs_Anulados_x_RechazoDGI", Namespace = "http://cfe.dgi.gub.uy"), XmlType(Namespace = "http://cfe.dgi.gub.uy")]
   public class SdtCFEs_Anulados_x_RechazoDGI : GxUserType
   {
      public SdtCFEs_Anulados_x_RechazoDGI() { }
      public SdtCFEs_Anulados_x_RechazoDGI(IGxContext context) : base(context) { }
      [XmlElement("Caratula")] public SdtCFEs_Anulados_x_RechazoDGI_Caratula gxTpr_Caratula { get; set; } = new SdtCFEs_Anulados_x_RechazoDGI_Caratula();
      [XmlElement("CFEAnulado")] public GXBaseCollection<SdtCFEAnulado> gxTpr_Cfeanulado { get; set; } = new GXBaseCollection<SdtCFEAnulado>();
   }

   [XmlType(Namespace = "http://cfe.dgi.gub.uy")]
   public class SdtCFEs_Anulados_x_RechazoDGI_Caratula : GxUserType
   {
      public SdtCFEs_Anulados_x_RechazoDGI_Caratula() { }
      public SdtCFEs_Anulados_x_RechazoDGI_Caratula(IGxContext context) : base(context) { }
      /// <summary>
      /// Both RUCs are longs here, so leading zeros are dropped on a round trip, unlike the string
      /// RUCs of the ACK types.
      /// </summary>
      [XmlElement("RUCEmisor")] public long gxTpr_Rucemisor { get; set; }
      [XmlElement("RUCReceptor")] public long gxTpr_Rucreceptor { get; set; }
      /// <summary>
      /// Set independently of the collection below, and nothing in this type keeps it equal to the
      /// item count.
      /// </summary>
      [XmlElement("CantCFEAnulados")] public short gxTpr_Cantcfeanulados { get; set; }
      [XmlElement("IdComunicacion")] public long gxTpr_Idcomunicacion { get; set; }
   }

   [XmlType(Namespace = "http://cfe.dgi.gub.uy")]
   public class SdtCFEAnulado : GxUserType
   {
      public SdtCFEAnulado() { }
      public SdtCFEAnulado(IGxContext context) : base(context) { }
      [XmlElement("TipoCFE")] public short gxTpr_Tipocfe { get; set; }
      [XmlElement("Serie")] public string gxTpr_Serie { get; set; } = "";
      [XmlElement("NroCFE")] public int gxTpr_Nrocfe { get; set; }
      /// <summary>
      /// Left as text, so whatever date format the XML uses passes through unchanged.
      /// </summary>
      [XmlElement("FechaCFE")] public string gxTpr_Fechacfe { get; set; } = "";
      [XmlElement("Motivo_Cod")] public string gxTpr_Motivo_cod { get; set; } = "";
      [XmlElement("Motivo_Glosa")] public string gxTpr_Motivo_glosa { get; set; } = "";
   }
}
