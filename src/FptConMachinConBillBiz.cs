namespace Renlera.FPT.Biz
{
	using System;
	using System.Collections;
	using System.Data;
	using System.Text;
	using Mono.Data.Sqlite;

	public class FptConMachinConBillBiz
	{
		/// <summary>
		/// Each key of qryExp is a column compared with "=", but COLLECT_DATE and END_DATE, the
		/// first and last day of the collect date. Status 0 to 3 keeps the rows of that status
		/// class, 4 keeps all. On a database error it returns null with the error in msg.
		/// </summary>
		public DataTable ConBillQuery(Hashtable qryExp, int status, out string msg)
		{
			msg = string.Empty;
			StringBuilder sql = new StringBuilder("SELECT '' AS ROWNUM, SEQ_NO, CON_BILL_NO, APP_NO, OUT_COP_BILL_NO, CON_BILL_SORT, DECLA_DATE, OUT_STATUS, CANCEL_FLAG FROM FPT_CON_BILL WHERE 1 = 1");
			SqliteCommand command = new SqliteCommand();
			foreach (DictionaryEntry entry in qryExp)
			{
				string key = entry.Key.ToString();
				object value = entry.Value;
				if (key == "COLLECT_DATE")
					sql.Append(" AND date(COLLECT_DATE) >= @COLLECT_DATE");
				else if (key == "END_DATE")
					sql.Append(" AND date(COLLECT_DATE) <= @END_DATE");
				else
					sql.Append(" AND " + key + " = @" + key);
				if (value is DateTime)
					value = ((DateTime)value).ToString("yyyy-MM-dd");
				command.Parameters.AddWithValue("@" + key, value);
			}
			sql.Append(" ORDER BY COLLECT_DATE, SEQ_NO");
			DataTable table = new DataTable();
			try
			{
				using (SqliteConnection connection = new SqliteConnection(FptClient.ConnectionString))
				{
					command.Connection = connection;
					command.CommandText = sql.ToString();
					new SqliteDataAdapter(command).Fill(table);
				}
			}
			catch (SqliteException exp)
			{
				msg = exp.Message;
				return null;
			}
			if (status != 4)
				foreach (DataRow row in table.Select())
					if (CommMethod.GetOperStatus(row["OUT_STATUS"].ToString()) != status)
						table.Rows.Remove(row);
			return table;
		}
	}
}
