using GeneXus.Application;
using GeneXus.Utils;
using System.Xml.Serialization;

namespace GeneXus.Programs
{
   [XmlRoot("ACKCFE", Namespace = "http://cfe.dgi.gub.uy"), XmlType(Namespace = "http://cfe.dgi.gub.uy")]
   public class SdtACKCFE : GxUserType
   {
      public SdtACKCFE() { }
      public SdtACKCFE(IGxContext context) : base(context) { }
      /// <summary>
      /// Created eagerly, like the collection below, so a new instance can be filled without null
      /// checks.
      /// </summary>
      [XmlElement("Caratula")] public SdtACKCFE_Caratula gxTpr_Caratula { get; set; } = new SdtACKCFE_Caratula();
      [XmlElement("ACKCFE_Det")] public GXBaseCollection<SdtACKCFE_Det> gxTpr_Ackcfe_det { get; set; } = new GXBaseCollection<SdtACKCFE_Det>();
   }

   [XmlType(Namespace = "http://cfe.dgi.gub.uy")]
   public class SdtACKCFE_Caratula : GxUserType
   {
      public SdtACKCFE_Caratula() { }
      public SdtACKCFE_Caratula(IGxContext context) : base(context) { }
      /// <summary>
      /// Kept as a string, unlike the long RUC fields in SdtCFEs_Anulados_x_RechazoDGI_Caratula, so
      /// leading zeros survive a round trip.
      /// </summary>
      [XmlElement("RUCReceptor")] public string gxTpr_Rucreceptor { get; set; } = "";
      [XmlElement("RUCEmisor")] public string gxTpr_Rucemisor { get; set; } = "";
      [XmlElement("IDEmisor")] public long gxTpr_Idemisor { get; set; }
      [XmlElement("NomArch")] public string gxTpr_Nomarch { get; set; } = "";
   }

   [XmlType(Namespace = "http://cfe.dgi.gub.uy")]
   public class SdtACKCFE_Det : GxUserType
   {
      public SdtACKCFE_Det() { }
      public SdtACKCFE_Det(IGxContext context) : base(context) { }
      /// <summary>
      /// A short, so an ordinal above 32767 cannot be held.
      /// </summary>
      [XmlElement("Nro_ordinal")] public short gxTpr_Nro_ordinal { get; set; }
      [XmlElement("Estado")] public string gxTpr_Estado { get; set; } = "";
      [XmlElement("MotivosRechazoCF")] public GXBaseCollection<SdtACKMotivosRechazoCF> gxTpr_Motivosrechazocf { get; set; } = new GXBaseCollection<SdtACKMotivosRechazoCF>();
   }
}
