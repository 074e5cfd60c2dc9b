// Stand-in for the GeneXus runtime (not served here): only the members this program calls.
using GeneXus.Application;

namespace GeneXus.Http
{
	public class GXHttpHandler
	{
		public IGxContext context;
		protected GeneXus.Procedure.GXMessageList GX_msglist = new GeneXus.Procedure.GXMessageList();
	}
}

namespace GeneXus.Http.Server { internal class Placeholder { } }
namespace GeneXus.Metadata { internal class Placeholder { } }
namespace GeneXus.Encryption { internal class Placeholder { } }
namespace GeneXus.Mail { internal class Placeholder { } }
