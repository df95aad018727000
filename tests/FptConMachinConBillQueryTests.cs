/*
 * Drives the bill query screen end to end: each test rebuilds the database from Fpt.sql, loads the
 * screen through FptClient.LoadControl, inserts bills and works the controls by name. Every click
 * or selection goes through Answer, which closes message boxes from a timer and returns their
 * texts. Tests run one at a time because they share one database file and the open forms.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Mono.Data.Sqlite;
using Renlera.FPT.Biz;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Renlera.FPT.Tests
{
	/// <summary>
	/// Drives the screen as FptClient.LoadControl creates it, on a database that each test fills.
	/// </summary>
	public class FptConMachinConBillQueryTests : IDisposable
	{
		/// <summary>
		/// The tests expect Own to be the company's own trade code: bills with it on the out side
		/// list under 发货, and bills with neither code never list.
		/// </summary>
		const string Own = "3101940001";
		const string Other = "3102960002";
		static readonly string Today = DateTime.Today.ToString("yyyyMMdd");
		readonly Form form;
		readonly FptBaseCommonControl screen;

		public FptConMachinConBillQueryTests()
		{
			// Deleting the file before Fpt.sql runs gives each test an empty schema; this relies
			// on ConnectionString naming tests.db.
			File.Delete("tests.db");
			Execute(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Fpt.sql")));
			form = FptClient.LoadControl("FptConMachinConBillQuery", "Renlera.FPT.UI.FptConMachinConBillQuery", null);
			screen = (FptBaseCommonControl)form.Controls[0];
		}

		public void Dispose()
		{
			// ToList copies first, since disposing a form takes it out of OpenForms during
			// enumeration.
			foreach (Form window in Application.OpenForms.Cast<Form>().ToList())
				window.Dispose();
		}

		static void Execute(string sql, params object[] values)
		{
			using (SqliteConnection connection = new SqliteConnection(FptClient.ConnectionString))
			{
				connection.Open();
				SqliteCommand command = new SqliteCommand(sql, connection);
				for (int i = 0; i < values.Length; i++)
					command.Parameters.AddWithValue("@p" + i, values[i]);
				command.ExecuteNonQuery();
			}
		}

		static void Bill(string seqNo, string outTradeCode, string inTradeCode, string sort, DateTime collectDate, string status)
		{
			// @p7 appears twice, so collectDate fills two neighbouring columns; the C, A and COP
			// prefixes make S1 show as CS1, AS1 and COPS1.
			Execute("INSERT INTO FPT_CON_BILL VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p7, @p8, @p9)",
				seqNo, "C" + seqNo, "A" + seqNo, outTradeCode, inTradeCode, "COP" + seqNo, sort, collectDate, status, "0");
		}

		T Find<T>(string name) where T : Control
		{
			// Searches nested controls; a missing name throws instead of returning null.
			return (T)screen.Controls.Find(name, true)[0];
		}

		/// <summary>
		/// Runs the action, closes each message box that it shows and returns their texts.
		/// </summary>
		static List<string> Answer(Action action)
		{
			List<string> texts = new List<string>();
			// This timer ticks on the UI thread only while a message loop runs; MessageBox.Show
			// runs a modal loop, so ticks come while action is blocked.
			Timer timer = new Timer();
			timer.Interval = 50;
			timer.Tick += delegate
			{
				foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
				{
					// The box exposes no public text, so its private msgbox_text field is read;
					// only modal forms are closed.
					texts.Add((string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box));
					box.Close();
				}
			};
			timer.Start();
			action();
			timer.Stop();
			return texts;
		}

		List<string> Click(string button)
		{
			return Answer(() => Find<Button>(button).PerformClick());
		}

		void Select(int row)
		{
			// Any box the selection raises is closed; its texts are dropped.
			Answer(() => Find<ListView>("fptListViewDetail").Items[row].Selected = true);
		}

		string[] Row(int index)
		{
			// SubItems starts with the item's own text, so index 0 is the row number.
			return Find<ListView>("fptListViewDetail").Items[index].SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text).ToArray();
		}

		string[] SeqNos()
		{
			// Column 4 is SEQ_NO, as Row(0) shows above.
			return Find<ListView>("fptListViewDetail").Items.Cast<ListViewItem>().Select(i => i.SubItems[4].Text).ToArray();
		}

		[Fact]
		public void OpensWithTheDefaultsOfInit()
		{
			Assert.Equal("收发货单查询", form.Text);
			Assert.Equal("全部", Find<ComboBox>("comboBoxType").Text);
			Assert.Equal("发货", Find<ComboBox>("comboBoxClass").Text);
			Assert.True(Find<RadioButton>("radioButtonDate").Checked);
			Assert.Equal(Today, Find<TextBox>("textBoxFromDate").Text);
			Assert.Equal(Today, Find<TextBox>("textBoxToDate").Text);
			foreach (string box in new[] { "textBoxCon_Bill_No", "textBoxApp_No", "textBoxCop_Bill_No", "textBoxSeq_No" })
				Assert.False(Find<TextBox>(box).Enabled);
		}

		[Fact]
		public void QueryListsTheOwnSideNumberedWithNames()
		{
			Bill("S1", Own, Other, "3", DateTime.Today, OperStat.English.Saved);
			// Nine hours past midnight is still today, so S2 falls in the default range; R1 and X1
			// stay out under 发货.
			Bill("S2", Own, Other, "4", DateTime.Today.AddHours(9), OperStat.English.CusToDcPassed);
			Bill("R1", Other, Own, "4", DateTime.Today, OperStat.English.Declared);
			Bill("X1", Other, "3109999999", "3", DateTime.Today, OperStat.English.Saved);
			Click("buttonQry");
			Assert.Equal(new[] { "1", "COPS1", "AS1", "CS1", "S1", Today, "暂存", "收发货单", "未撤销" }, Row(0));
			Assert.Equal(new[] { "2", "COPS2", "AS2", "CS2", "S2", Today, "海关审批通过", "退货单", "未撤销" }, Row(1));
			Assert.Equal(2, SeqNos().Length);
			Find<ComboBox>("comboBoxClass").SelectedIndex = 1;
			Click("buttonQry");
			Assert.Equal(new[] { "R1" }, SeqNos());
		}

		[Fact]
		public void CheckedCriterionWithAnEmptyBoxShowsItsMessageAndRunsNoQuery()
		{
			Bill("S1", Own, Other, "3", DateTime.Today, OperStat.English.Saved);
			Bill("S2", Own, Other, "3", DateTime.Today, OperStat.English.Saved);
			Find<RadioButton>("radioButtonApp_No").Checked = true;
			Assert.True(Find<TextBox>("textBoxApp_No").Enabled);
			Assert.False(Find<TextBox>("textBoxFromDate").Enabled);
			Assert.Equal(new[] { "请录入[申请表编号]查询条件数据" }, Click("buttonQry"));
			Assert.Empty(SeqNos());
			Find<TextBox>("textBoxApp_No").Text = "AS2";
			Click("buttonQry");
			Assert.Equal(new[] { "S2" }, SeqNos());
		}

		[Fact]
		public void StatusFilterKeepsTheBillsOfItsStatusClass()
		{
			string[] codes = { OperStat.English.Saved, OperStat.English.CusToDcFailed, OperStat.English.CusToDcPassed, OperStat.English.BillCancelSuccess };
			for (int i = 0; i < codes.Length; i++)
				Bill("S" + i, Own, Other, "3", DateTime.Today, codes[i]);
			ComboBox status = Find<ComboBox>("comboBoxType");
			// Status index i keeps class i from GetOperStatus: S gives 0, F gives 1, and both P
			// and C give 2.
			string[][] expected = { new[] { "S0" }, new[] { "S1" }, new[] { "S2", "S3" } };
			for (int i = 0; i < expected.Length; i++)
			{
				status.SelectedIndex = i;
				Click("buttonQry");
				Assert.Equal(expected[i], SeqNos());
			}
			status.SelectedIndex = 3;
			Assert.Equal(new[] { "没有查询到满足条件的收发货单数据" }, Click("buttonQry"));
			Bill("S4", Own, Other, "3", DateTime.Today, OperStat.English.Declared);
			Click("buttonQry");
			Assert.Equal(new[] { "S4" }, SeqNos());
		}

		[Fact]
		public void DateRangeIncludesBothEndDays()
		{
			DateTime from = new DateTime(2026, 3, 10);
			// date(COLLECT_DATE) drops the time, so 23:59 on the 9th falls out, 23:00 on the 12th
			// stays in, and midnight on the 13th falls out.
			Bill("BEFORE", Own, Other, "3", from.AddMinutes(-1), OperStat.English.Saved);
			Bill("FIRST", Own, Other, "3", from, OperStat.English.Saved);
			Bill("LAST", Own, Other, "3", from.AddDays(2).AddHours(23), OperStat.English.Saved);
			Bill("AFTER", Own, Other, "3", from.AddDays(3), OperStat.English.Saved);
			Find<TextBox>("textBoxFromDate").Text = "20260310";
			Find<TextBox>("textBoxToDate").Text = "20260312";
			Click("buttonQry");
			Assert.Equal(new[] { "FIRST", "LAST" }, SeqNos());
		}

		[Fact]
		public void ClearResetsTheForm()
		{
			Bill("S1", Own, Other, "3", DateTime.Today, OperStat.English.Saved);
			Click("buttonQry");
			Find<RadioButton>("radioButtonSeq_No").Checked = true;
			Find<TextBox>("textBoxSeq_No").Text = "S1";
			Find<ComboBox>("comboBoxType").SelectedIndex = 2;
			Find<ComboBox>("comboBoxClass").SelectedIndex = 1;
			Click("buttonClear");
			Assert.True(Find<RadioButton>("radioButtonDate").Checked);
			Assert.False(Find<TextBox>("textBoxSeq_No").Enabled);
			Assert.Equal("", Find<TextBox>("textBoxSeq_No").Text);
			Assert.Equal("", Find<TextBox>("textBoxFromDate").Text);
			Assert.Equal(0, Find<ComboBox>("comboBoxType").SelectedIndex);
			Assert.Equal(0, Find<ComboBox>("comboBoxClass").SelectedIndex);
			Assert.Empty(SeqNos());
		}

		[Fact]
		public void SelectingABillEnablesTheButtonsOfItsStatusClass()
		{
			string[] codes = { OperStat.English.Saved, OperStat.English.CusToDcFailed, OperStat.English.BillCancelSuccess, OperStat.English.Declared };
			// Columns are modify, view and info: S allows modify and view, F view only, C all
			// three, D view and info.
			bool[][] expected = { new[] { true, true, false }, new[] { false, true, false }, new[] { true, true, true }, new[] { false, true, true } };
			for (int i = 0; i < codes.Length; i++)
				Bill("S" + i, Own, Other, "3", DateTime.Today, codes[i]);
			Click("buttonQry");
			for (int i = 0; i < codes.Length; i++)
			{
				Select(i);
				Assert.Equal(expected[i], new[] { Find<Button>("buttonModify").Enabled, Find<Button>("buttonView").Enabled, Find<Button>("buttonInfo").Enabled });
			}
		}

		[Fact]
		public void ViewAndModifyOpenTheInputScreenOfTheBillsSort()
		{
			Bill("S1", Own, Other, "3", DateTime.Today, OperStat.English.CusToDcPassed);
			Bill("S2", Own, Other, "4", DateTime.Today, OperStat.English.Saved);
			Click("buttonQry");
			Select(0);
			Click("buttonView");
			Form input = Application.OpenForms.Cast<Form>().Single(f => f != form);
			// Sort 3 opens FptConMachinConBillInput and sort 4 the GR screen; the label shows the
			// five constructor arguments in order.
			Assert.Equal("FptConMachinConBillInput: AS1, COPS1, View, 0, CUR", input.Controls[0].Controls[0].Text);
			input.Dispose();
			Select(1);
			Click("buttonModify");
			input = Application.OpenForms.Cast<Form>().Single(f => f != form);
			Assert.Equal("FptConMachinConBillGRInput: AS2, COPS2, Modify, 0, PRE", input.Controls[0].Controls[0].Text);
		}

		[Fact]
		public void ReceiptsOfTheBillsSortAreShownElseTheMessage()
		{
			Bill("S1", Own, Other, "3", DateTime.Today, OperStat.English.CusToDcPassed);
			Bill("S2", Own, Other, "4", DateTime.Today, OperStat.English.Declared);
			DateTime notice = new DateTime(2026, 3, 10, 8, 0, 0);
			// S1's type 5 receipts go in out of time order to show the box sorts by NOTICE_DATE;
			// its type 6 row and S2's type 5 row must not appear.
			Execute("INSERT INTO FPT_RESULT VALUES (@p0, @p1, @p2, @p3)", "S1", "5", notice.AddHours(1), "海关审批通过");
			Execute("INSERT INTO FPT_RESULT VALUES (@p0, @p1, @p2, @p3)", "S1", "5", notice, "海关已接收");
			Execute("INSERT INTO FPT_RESULT VALUES (@p0, @p1, @p2, @p3)", "S1", "6", notice, "退货回执");
			Execute("INSERT INTO FPT_RESULT VALUES (@p0, @p1, @p2, @p3)", "S2", "5", notice, "收发货单回执");
			Click("buttonQry");
			Select(0);
			// AppendLine ends every receipt line, the last too, with Environment.NewLine.
			string shown = "2026-03-10 08:00:00  海关已接收" + Environment.NewLine + "2026-03-10 09:00:00  海关审批通过" + Environment.NewLine;
			Assert.Equal(new[] { shown }, Click("buttonInfo"));
			Select(1);
			Assert.Equal(new[] { "没有相应的数据回执信息" }, Click("buttonInfo"));
		}

		[Fact]
		public void AltQInTheWindowRunsTheQueryThroughKeyForm()
		{
			Bill("S1", Own, Other, "3", DateTime.Today, OperStat.English.Saved);
			// OnKeyDown is protected, so reflection invokes it; it raises the form's KeyDown,
			// which LoadControl wired to KeyForm.
			Answer(() => typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { new KeyEventArgs(Keys.Alt | Keys.Q) }));
			Assert.Equal(new[] { "S1" }, SeqNos());
		}
	}
}
