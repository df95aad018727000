namespace Renlera.FPT.Biz
{
	using System;
	using System.Configuration;
	using System.Reflection;
	using System.Text;
	using System.Windows.Forms;
	using Mono.Data.Sqlite;

	public static class FptClient
	{
		/// <summary>
		/// The company settings: the company info, comma-separated, and the database.
		/// </summary>
		public static readonly string[] Cop_Info = ConfigurationManager.AppSettings["Cop_Info"].Split(',');
		public static readonly string ConnectionString = ConfigurationManager.AppSettings["ConnectionString"];

		/// <summary>
		/// Creates the type from the named assembly with initParams as constructor arguments and
		/// shows it in a new window, which it returns.
		/// </summary>
		public static Form LoadControl(string asmName, string typeName, object[] initParams)
		{
			Control control = (Control)Activator.CreateInstance(Assembly.Load(asmName).GetType(typeName, true), initParams);
			Form form = new HostForm();
			form.ClientSize = control.Size;
			form.Controls.Add(control);
			FptBaseCommonControl baseControl = control as FptBaseCommonControl;
			if (baseControl != null)
			{
				baseControl.Init();
				form.Text = baseControl.Title;
				form.KeyPreview = true;
				form.KeyDown += new KeyEventHandler(baseControl.KeyForm);
			}
			form.Show();
			return form;
		}

		/// <summary>
		/// A screen's window: KeyForm takes the Alt keys, so the buttons' mnemonics must not
		/// click a second time.
		/// </summary>
		class HostForm : Form
		{
			protected override bool ProcessMnemonic(char charCode)
			{
				return (KeyPreview && (ModifierKeys & Keys.Alt) == Keys.Alt) || base.ProcessMnemonic(charCode);
			}
		}

		/// <summary>
		/// Shows the bill's receipts of that type in one message box; false when there are none.
		/// </summary>
		public static bool ShowResult(string seqNo, string infoFlag)
		{
			StringBuilder text = new StringBuilder();
			using (SqliteConnection connection = new SqliteConnection(ConnectionString))
			{
				connection.Open();
				SqliteCommand command = new SqliteCommand("SELECT NOTICE_DATE, CHECK_INFO FROM FPT_RESULT WHERE SEQ_NO = @SEQ_NO AND INFO_TYPE = @INFO_TYPE ORDER BY NOTICE_DATE", connection);
				command.Parameters.AddWithValue("@SEQ_NO", seqNo);
				command.Parameters.AddWithValue("@INFO_TYPE", infoFlag);
				using (SqliteDataReader reader = command.ExecuteReader())
					while (reader.Read())
						text.AppendLine(reader.GetDateTime(0).ToString("yyyy-MM-dd HH:mm:ss") + "  " + reader["CHECK_INFO"]);
			}
			if (text.Length == 0)
				return false;
			MessageBox.Show(text.ToString(), "回执信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
			return true;
		}
	}
}
