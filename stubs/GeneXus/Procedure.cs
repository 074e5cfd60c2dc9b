// Stand-in for the GeneXus runtime (not served here): only the members this program calls.
using GeneXus.Application;

namespace GeneXus.Procedure
{
	public class GXMessageList
	{
		public void addItem(string text) => System.Diagnostics.Debug.WriteLine(text);
	}

	public abstract class GXProcedure
	{
		public IGxContext context;
		protected bool IsMain;
		protected GXMessageList GX_msglist = new GXMessageList();
		public virtual void initialize() { }
		protected void exitApplication() { }
	}
}
