/*
 * Fills a ListView from a DataTable, one item per row, turning dates into DateFormat text and
 * codes into names through code tables read from FptCode.xml. The code tables load on first need
 * into a static DataSet that every list shares. With AutoBinding on, a selection change moves the
 * FptBindingManager kept in CurrencyManager for the current table to the selected index.
 */
namespace Renlera.FPT
{
	using System;
	using System.Collections;
	using System.Data;
	using System.IO;
	using System.Windows.Forms;

	public class FptListView : ListView
	{
		static DataSet codes;
		DataTable dataSource;
		public bool AutoBinding { get; set; }
		public int BindingStart { get; set; }
		public bool ColumnSort { get; set; }
		public string SelectPrompt { get; set; }
		public string DateFormat { get; set; }
		public string[] DataMember { get; set; }
		public string[] CodeMember { get; set; }
		/// <summary>
		/// Maps a data source to its FptBindingManager.
		/// </summary>
		public Hashtable CurrencyManager { get; set; }

		/// <summary>
		/// One item a row, column i from DataMember[i], translated through the code table named
		/// by CodeMember[i]; null empties the list.
		/// </summary>
		public DataTable DataSource
		{
			get { return dataSource; }
			set
			{
				dataSource = value;
				Items.Clear();
				if (value == null)
					return;
				BeginUpdate();
				foreach (DataRow row in value.Rows)
				{
					string[] texts = new string[DataMember.Length];
					for (int i = 0; i < DataMember.Length; i++)
						texts[i] = GetText(row[DataMember[i]], CodeMember[i]);
					Items.Add(new ListViewItem(texts));
				}
				EndUpdate();
			}
		}

		string GetText(object value, string codeTable)
		{
			if (value is DateTime)
				return ((DateTime)value).ToString(DateFormat);
			string text = value.ToString();
			if (string.IsNullOrEmpty(codeTable))
				return text;
			if (codes == null)
			{
				codes = new DataSet();
				codes.ReadXml(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "FptCode.xml"));
			}
			foreach (DataRow code in codes.Tables[codeTable].Rows)
				if (code["CODE"].ToString() == text)
					return code["NAME"].ToString();
			// A code with no match in its table shows as it is.
			return text;
		}

		protected override void OnSelectedIndexChanged(EventArgs e)
		{
			if (AutoBinding && dataSource != null && CurrencyManager != null && CurrencyManager[dataSource] != null)
				((FptBindingManager)CurrencyManager[dataSource]).Position = SelectedIndices.Count == 0 ? -1 : SelectedIndices[0];
			base.OnSelectedIndexChanged(e);
		}
	}

	public class FptBindingManager
	{
		public FptBindingManager(int position)
		{
			Position = position;
		}

		public int Position { get; set; }
	}
}
