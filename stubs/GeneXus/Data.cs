// Stand-in for the GeneXus runtime (not served here): only the members this program calls.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using GeneXus.Application;
using Npgsql;
using NpgsqlTypes;

namespace GeneXus.Data
{
	public class SmartCacheProvider
	{
		/// <summary>
		/// Does nothing in this stub, whereas the GeneXus runtime marks the table as changed so
		/// cached query results for it are dropped.
		/// </summary>
		public void SetUpdated(string table) { }
	}

	public interface IGxDataStore
	{
		SmartCacheProvider SmartCacheProvider { get; }
	}

	internal class GxDataStore : IGxDataStore
	{
		public SmartCacheProvider SmartCacheProvider { get; } = new SmartCacheProvider();
	}

	public static class DataStoreUtil
	{
		/// <summary>
		/// Empty here; the GeneXus runtime loads the data store definitions from its configuration.
		/// </summary>
		public static void LoadDataStores(IGxContext context) { }
	}
}

namespace GeneXus.Data.NTier
{
	public enum GXType { Int16, Int32, Int64, Number, Decimal, Char, VarChar, LongVarChar, Text, Date, DateTime, DateTime2, Boolean, Byte, Blob }
	public enum GxErrorMask { GX_NOMASK, GX_MASKLOOPLOCK }
	public enum GxCacheFrequency { OFF }

	public class ParDef
	{
		internal readonly string Name;
		internal readonly GXType Type;
		public bool Nullable { get; set; }
		/// <summary>
		/// The length and decimal arguments are ignored here, so parameters carry no size or scale.
		/// </summary>
		public ParDef(string name, GXType type, int len, int dec) { Name = name; Type = type; }
	}

	public class CursorDef
	{
		internal readonly string Sql;
		internal readonly Object[] Parms;
		/// <summary>
		/// Only the SQL text and parameter definitions are kept; the cursor name, error mask, fetch
		/// size and cache settings have no effect in this stub.
		/// </summary>
		public CursorDef(string name, string sql, bool a, GxErrorMask mask, bool b, IDataStoreHelper helper, Object[] parms, int fetchSize, GxCacheFrequency freq, bool c, bool d)
		{ Sql = sql; Parms = parms; }
		public CursorDef(string name, string sql, GxErrorMask mask, Object[] parms) { Sql = sql; Parms = parms; }
	}

	public interface ICursor { }
	public class Cursor : ICursor
	{
		internal readonly CursorDef Def;
		public Cursor(CursorDef def) { Def = def; }
	}
	public class ForEachCursor : Cursor { public ForEachCursor(CursorDef def) : base(def) { } }
	public class UpdateCursor : Cursor { public UpdateCursor(CursorDef def) : base(def) { } }

	public interface IDataStoreHelper { ICursor[] getCursors(); }
	public class DataStoreHelperBase { }

	public interface IDataStoreProvider
	{
		void execute(int cursor, Object[] parms);
		int getStatus(int cursor);
		void readNext(int cursor);
		void close(int cursor);
	}

	public class DataStoreProvider : IDataStoreProvider
	{
		readonly GxContext context;
		readonly ICursor[] cursors;
		readonly Object[][] buffers;
		readonly List<object[]>[] rows;
		readonly int[] pos, status;

		public DataStoreProvider(IGxContext context, IDataStoreHelper helper, Object[][] buffers)
		{
			this.context = (GxContext)context;
			this.buffers = buffers;
			cursors = helper.getCursors();
			rows = new List<object[]>[cursors.Length];
			pos = new int[cursors.Length];
			status = new int[cursors.Length];
		}

		public void execute(int cursor, Object[] parms)
		{
			var def = ((Cursor)cursors[cursor]).Def;
			var tx = context.Transaction();
			using var cmd = new NpgsqlCommand(def.Sql, tx.Connection, tx);
			for (int k = 0; k < def.Parms.Length; k++)
			{
				var p = (ParDef)def.Parms[k];
				object val = parms[k];
				if (k + 1 < def.Parms.Length && ((ParDef)def.Parms[k + 1]).Name == p.Name)
					val = (bool)parms[k] ? DBNull.Value : parms[++k];
				string name = p.Name.TrimStart('@');
				if (cmd.Parameters.Contains(name)) continue;
				var np = new NpgsqlParameter(name, val ?? DBNull.Value);
				if (p.Type == GXType.Date) np.NpgsqlDbType = NpgsqlDbType.Date;
				else if (p.Type == GXType.DateTime || p.Type == GXType.DateTime2)
				{
					np.NpgsqlDbType = NpgsqlDbType.Timestamp;
					if (val is DateTime dt) np.Value = DateTime.SpecifyKind(dt, DateTimeKind.Unspecified);
				}
				cmd.Parameters.Add(np);
			}
			if (cursors[cursor] is ForEachCursor)
			{
				var list = new List<object[]>();
				using (var rd = cmd.ExecuteReader())
					while (rd.Read())
					{
						var row = new object[rd.FieldCount];
						rd.GetValues(row);
						list.Add(row);
					}
				rows[cursor] = list;
				pos[cursor] = -1;
				readNext(cursor);
				return;
			}
			try
			{
				cmd.ExecuteNonQuery();
				status[cursor] = 0;
			}
			catch (PostgresException e) when (e.SqlState == PostgresErrorCodes.UniqueViolation)
			{
				using var rb = new NpgsqlCommand("ROLLBACK TO SAVEPOINT gxupdate", tx.Connection, tx);
				rb.ExecuteNonQuery();
				status[cursor] = 1;
			}
		}

		public int getStatus(int cursor) => status[cursor];

		public void readNext(int cursor)
		{
			var list = rows[cursor];
			if (list == null || ++pos[cursor] >= list.Count) { status[cursor] = 101; return; }
			status[cursor] = 0;
			var row = list[pos[cursor]];
			var buf = buffers[cursor];
			for (int k = 0, c = 0; k < buf.Length && c < row.Length; k++, c++)
			{
				var arr = (Array)buf[k];
				var t = arr.GetType().GetElementType();
				object v = row[c];
				bool isNull = v == null || v is DBNull;
				if (isNull) v = t == typeof(string) ? "" : Activator.CreateInstance(t);
				else if (v is byte[] bytes && t == typeof(string))
				{
					string path = "";
					if (bytes.Length > 0) { path = Path.GetTempFileName(); File.WriteAllBytes(path, bytes); }
					v = path;
				}
				else v = Convert.ChangeType(v is DateOnly d ? d.ToDateTime(TimeOnly.MinValue) : v, t, CultureInfo.InvariantCulture);
				arr.SetValue(v, 0);
				if (k + 1 < buf.Length && buf[k + 1] is bool[] flag && buf.Length - k - 1 > row.Length - c - 1)
				{ flag[0] = isNull; k++; }
			}
		}

		public void close(int cursor) => rows[cursor] = null;
	}
}
