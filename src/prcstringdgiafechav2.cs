/*
 * Turns a string laid out as a four-digit year, separator, two-digit month, separator and
 * two-digit day into a DateTime, and posts the raw string and each part to the message list.
 * execute and executeUdp both reset the result to DateTime.MinValue, call initialize and then
 * executePrivate, which reads the input field and writes the result field before cleanup.
 */
using System;
using GeneXus.Application;
using GeneXus.Data;
using GeneXus.Data.NTier;
using GeneXus.Procedure;
using GeneXus.Utils;
namespace GeneXus.Programs
{
	public class prcstringdgiafechav2 : GXProcedure
	{
		/// <summary>
		/// Standalone construction creates its own context and sets IsMain, so cleanup also closes
		/// the connections.
		/// </summary>
		public prcstringdgiafechav2( )
		{
			context = new GxContext( );
			DataStoreUtil.LoadDataStores( context);
			IsMain = true;
			context.SetDefaultTheme("Classic");
		}

		/// <summary>
		/// Runs in the caller's context; IsMain false leaves the connections open for the caller.
		/// </summary>
		public prcstringdgiafechav2( IGxContext context )
		{
			this.context = context;
			IsMain = false;
		}

		public void release( )
		{
		}

		public void execute( string aP0_fechaHoraString ,
		                     out DateTime aP1_FechaHora )
		{
			this.AV8fechaHoraString = aP0_fechaHoraString;
			this.AV9FechaHora = DateTime.MinValue ;
			initialize();
			executePrivate();
			aP1_FechaHora=this.AV9FechaHora;
		}

		public DateTime executeUdp( string aP0_fechaHoraString )
		{
			this.AV8fechaHoraString = aP0_fechaHoraString;
			this.AV9FechaHora = DateTime.MinValue ;
			initialize();
			executePrivate();
			aP1_FechaHora=this.AV9FechaHora;
			return AV9FechaHora ;
		}

		public void executeSubmit( string aP0_fechaHoraString ,
		                           out DateTime aP1_FechaHora )
		{
			prcstringdgiafechav2 objprcstringdgiafechav2;
			objprcstringdgiafechav2 = new prcstringdgiafechav2();
			objprcstringdgiafechav2.AV8fechaHoraString = aP0_fechaHoraString;
			objprcstringdgiafechav2.AV9FechaHora = DateTime.MinValue ;
			objprcstringdgiafechav2.context.SetSubmitInitialConfig(context);
			objprcstringdgiafechav2.initialize();
			// The worker is a separate instance whose context is set up from this one; it runs on
			// a thread-pool thread.
			System.Threading.ThreadPool.QueueUserWorkItem(new System.Threading.WaitCallback(executePrivateCatch), objprcstringdgiafechav2);
			aP1_FechaHora=this.AV9FechaHora;
		}

		private void executePrivateCatch( object stateInfo )
		{
			try
			{
				((prcstringdgiafechav2)stateInfo).executePrivate();
			}
			catch ( Exception e )
			{
				// Exceptions from the queued run are written to the event log under "Design" and
				// then rethrown.
				GXUtil.SaveToEventLog("Design", e);
				throw;
			}
		}

		void executePrivate( )
		{
			GX_msglist.addItem(AV8fechaHoraString);
			// StringUtil.Substring counts from 1, so characters 1–4 give the year, 6–7 the month
			// and 9–10 the day, and positions 5 and 8 are skipped.
			GX_msglist.addItem(StringUtil.Substring( AV8fechaHoraString, 1, 4));
			GX_msglist.addItem(StringUtil.Substring( AV8fechaHoraString, 6, 2));
			GX_msglist.addItem(StringUtil.Substring( AV8fechaHoraString, 9, 2));
			// Each part goes through NumberUtil.Val with a period as the decimal separator and is
			// cast to int before YMDToD builds the date.
			AV9FechaHora = context.localUtil.YMDToD( (int)(NumberUtil.Val( StringUtil.Substring( AV8fechaHoraString, 1, 4), ".")), (int)(NumberUtil.Val( StringUtil.Substring( AV8fechaHoraString, 6, 2), ".")), (int)(NumberUtil.Val( StringUtil.Substring( AV8fechaHoraString, 9, 2), ".")));
			cleanup();
		}

		public void cleanup( )
		{
			CloseOpenCursors();
			if ( IsMain )
			{
				context.CloseConnections();
			}
			exitApplication();
		}

		protected void CloseOpenCursors( )
		{
		}

		public override void initialize( )
		{
			context.Gx_err = 0;
		}

		private DateTime AV9FechaHora ;
		private string AV8fechaHoraString ;
		private DateTime aP1_FechaHora ;
	}

}
