// Stand-in for the GeneXus runtime (not served here): only the members this program calls.
using System;
using GeneXus.Data;
using Npgsql;

namespace GeneXus.Application
{
	public interface IGxContext
	{
		int Gx_err { get; set; }
		LocalUtil localUtil { get; }
		IGxDataStore GetDataStore(string name);
		void SetDefaultTheme(string theme);
		void SetSubmitInitialConfig(IGxContext context);
		void CommitDataStores(string name);
		void CommitDataStores();
		void RollbackDataStores(string name);
		void RollbackDataStores();
		void CloseConnections();
		string GetMessage(string code, string arg);
		string GetPhysicalPath();
	}

	public class LocalUtil
	{
		public DateTime YMDToD(int y, int m, int d)
		{
			if (y < 1 || y > 9999 || m < 1 || m > 12 || d < 1 || d > DateTime.DaysInMonth(y, m)) return DateTime.MinValue;
			return new DateTime(y, m, d);
		}

		public string TToC(DateTime dt, int len, int declen, int a, int b, string dsep, string tsep, string sep)
		{
			if (dt == DateTime.MinValue) return "";
			return $"{dt.Year:0000}{dsep}{dt.Month:00}{dsep}{dt.Day:00}{sep}{dt.Hour:00}{tsep}{dt.Minute:00}{tsep}{dt.Second:00}";
		}
	}

	public class GxContext : IGxContext
	{
		NpgsqlConnection conn;
		NpgsqlTransaction tx;
		readonly GxDataStore ds = new GxDataStore();

		public int Gx_err { get; set; }
		public LocalUtil localUtil { get; } = new LocalUtil();
		public IGxDataStore GetDataStore(string name) => ds;
		/// <summary>
		/// An empty body in this stub; the GeneXus runtime applies the named theme.
		/// </summary>
		public void SetDefaultTheme(string theme) { }
		public void SetSubmitInitialConfig(IGxContext context) { }
		/// <summary>
		/// Returns the code unchanged and ignores the second argument; the GeneXus runtime looks
		/// the code up in its message texts.
		/// </summary>
		public string GetMessage(string code, string arg) => code;
		public string GetPhysicalPath() => AppContext.BaseDirectory;

		internal NpgsqlTransaction Transaction()
		{
			if (conn == null)
			{
				conn = new NpgsqlConnection(Environment.GetEnvironmentVariable("GX_CONNECTION_DEFAULT"));
				conn.Open();
				tx = conn.BeginTransaction();
			}
			return tx;
		}

		public void CommitDataStores(string name) => CommitDataStores();
		public void CommitDataStores()
		{
			if (conn == null) return;
			tx.Commit();
			tx = conn.BeginTransaction();
		}

		public void RollbackDataStores(string name) => RollbackDataStores();
		public void RollbackDataStores()
		{
			if (conn == null) return;
			tx.Rollback();
			tx = conn.BeginTransaction();
		}

		public void CloseConnections()
		{
			conn?.Dispose();
			conn = null;
			tx = null;
		}
	}
}
