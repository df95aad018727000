/*
 * Provides a query screen for receipt and delivery bills (收发货单): the user picks a bill class (发货
 * or 收货), a status and one criterion, and the matching rows are listed with buttons to modify,
 * view or read the receipt. buttonQry_Click builds a Hashtable of criteria through OutCondition or
 * InCondition, passes it with the status index to FptConMachinConBillBiz.ConBillQuery, numbers the
 * rows and binds them to the list view. Row selection and the action buttons share state: the
 * result table is kept in dataTableResult, and the FptBindingManager registered for it supplies
 * the selected Position. The status of the selected row decides which buttons are enabled, and the
 * bill sort decides which input control is opened.
 */
namespace Renlera.FPT.UI
{
	using Renlera.FPT.Biz;
	using System;
	using System.ComponentModel;
	using System.Data;
	using System.Drawing;
	using System.Collections;
	using System.Windows.Forms;

	public class FptConMachinConBillQuery : Renlera.FPT.FptBaseCommonControl
	{
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.ColumnHeader cop_bill_no;
		private System.Windows.Forms.GroupBox groupBoxExp;
		private System.Windows.Forms.Button buttonQry;
		private Common.SmartControl.scDateTextBox textBoxToDate;
		private System.Windows.Forms.Label label3;
		private Common.SmartControl.scDateTextBox textBoxFromDate;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.RadioButton radioButtonDate;
		private Common.SmartControl.scTextBox textBoxSeq_No;
		private System.Windows.Forms.RadioButton radioButtonSeq_No;
		private Common.SmartControl.scTextBox textBoxCop_Bill_No;
		private System.Windows.Forms.RadioButton radioButtonCop_Bill_No;
		private Common.SmartControl.scTextBox textBoxApp_No;
		private System.Windows.Forms.RadioButton radioButtonApp_No;
		private Common.SmartControl.scTextBox textBoxCon_Bill_No;
		private System.Windows.Forms.RadioButton radioButtonCon_Bill_No;
		private System.Windows.Forms.ComboBox comboBoxClass;
		private System.Windows.Forms.Label labelClass;
		private System.Windows.Forms.ComboBox comboBoxType;
		private System.Windows.Forms.Label labelStat;
		private System.Windows.Forms.ColumnHeader seq_no;
		private System.Windows.Forms.ColumnHeader decla_date;
		private System.Windows.Forms.ColumnHeader cancel_flag;
		private System.Windows.Forms.ColumnHeader con_bill_no;
		private System.Windows.Forms.ColumnHeader con_bill_sort;
		private System.Windows.Forms.ColumnHeader out_status;
		private System.Windows.Forms.ColumnHeader app_no;
		private System.Windows.Forms.ColumnHeader list_no;
		private System.Windows.Forms.GroupBox groupBoxResult;
		private System.Windows.Forms.Button buttonInfo;
		private System.Windows.Forms.Button buttonView;
		private System.Windows.Forms.Button buttonModify;
		/// <summary>
		/// Trade code read from Cop_Info[5] in Init; it is sent with every query as OUT_TRADE_CODE
		/// or IN_TRADE_CODE.
		/// </summary>
		string tradeCode = string.Empty;
		/// <summary>
		/// Last query result; DealButtonClick and buttonInfo_Click index into it with the binding
		/// Position.
		/// </summary>
		DataTable dataTableResult = null;
		FptConMachinConBillBiz fptConBillBiz = new FptConMachinConBillBiz();
		private Renlera.FPT.FptListView fptListViewDetail;
		private System.Windows.Forms.Button buttonClear;
		/// <summary>
		/// Assembly name passed to FptClient.LoadControl for both input controls; the two type
		/// names below are chosen by bill sort in DealButtonClick.
		/// </summary>
		static readonly string FPT_CON_BILL_INPUT_ASMNAME = "FptConMachinConBillInput";
		static readonly string FPT_CON_BILL_INPUT_TYPENAME = "Renlera.FPT.UI.FptConMachinConBillInput";
		static readonly string FPT_CON_BILL_GR_INPUT_TYPENAME = "Renlera.FPT.UI.FptConMachinConBillGRInput";
		public FptConMachinConBillQuery()
		{
			// 该调用是 Windows.Forms 窗体设计器所必需的。
			//
			InitializeComponent();
			base.Init();
			Title = "收发货单查询";
			// InitializeComponent sets CurrencyManager to null, so it is replaced here;
			// buttonQry_Click calls Clear on it and would fail on null.
			fptListViewDetail.CurrencyManager = new Hashtable();
		}

		public override void Init()
		{
			// Cop_Info needs at least six entries; otherwise tradeCode stays empty.
			if (Cop_Info != null && Cop_Info.Length > 5)
				tradeCode = Cop_Info[5];
			// Clear sets the status combo to index 0 and empties the from date, so the defaults
			// below must come after it.
			Clear();
			DisableButton();	
			// Clear only unchecks the number radios, so the four number boxes are disabled here
			// explicitly.
			DisableTextBox();
			textBoxFromDate.Value = DateTime.Now.Date.ToString();
			// Index 4 is the last status item, 全部, so the first query covers every status.
			comboBoxType.SelectedIndex = 4;
			textBoxToDate.Value =  DateTime.Now.ToString();
		}
		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region 窗体设计器生成的代码
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			cop_bill_no = new System.Windows.Forms.ColumnHeader();
			groupBoxExp = new System.Windows.Forms.GroupBox();
			buttonClear = new System.Windows.Forms.Button();
			buttonQry = new System.Windows.Forms.Button();
			textBoxToDate = new Common.SmartControl.scDateTextBox();
			label3 = new System.Windows.Forms.Label();
			textBoxFromDate = new Common.SmartControl.scDateTextBox();
			label2 = new System.Windows.Forms.Label();
			radioButtonDate = new System.Windows.Forms.RadioButton();
			textBoxSeq_No = new Common.SmartControl.scTextBox();
			radioButtonSeq_No = new System.Windows.Forms.RadioButton();
			textBoxCop_Bill_No = new Common.SmartControl.scTextBox();
			radioButtonCop_Bill_No = new System.Windows.Forms.RadioButton();
			textBoxApp_No = new Common.SmartControl.scTextBox();
			radioButtonApp_No = new System.Windows.Forms.RadioButton();
			textBoxCon_Bill_No = new Common.SmartControl.scTextBox();
			radioButtonCon_Bill_No = new System.Windows.Forms.RadioButton();
			comboBoxClass = new System.Windows.Forms.ComboBox();
			labelClass = new System.Windows.Forms.Label();
			comboBoxType = new System.Windows.Forms.ComboBox();
			labelStat = new System.Windows.Forms.Label();
			seq_no = new System.Windows.Forms.ColumnHeader();
			decla_date = new System.Windows.Forms.ColumnHeader();
			cancel_flag = new System.Windows.Forms.ColumnHeader();
			con_bill_no = new System.Windows.Forms.ColumnHeader();
			con_bill_sort = new System.Windows.Forms.ColumnHeader();
			out_status = new System.Windows.Forms.ColumnHeader();
			app_no = new System.Windows.Forms.ColumnHeader();
			list_no = new System.Windows.Forms.ColumnHeader();
			groupBoxResult = new System.Windows.Forms.GroupBox();
			buttonInfo = new System.Windows.Forms.Button();
			buttonView = new System.Windows.Forms.Button();
			buttonModify = new System.Windows.Forms.Button();
			fptListViewDetail = new Renlera.FPT.FptListView();
			groupBoxExp.SuspendLayout();
			groupBoxResult.SuspendLayout();
			this.SuspendLayout();
			// 
			// cop_bill_no
			// 
			cop_bill_no.Text = "企业内部编号";
			cop_bill_no.Width = 90;
			// 
			// groupBoxExp
			// 
			groupBoxExp.Controls.Add(buttonClear);
			groupBoxExp.Controls.Add(buttonQry);
			groupBoxExp.Controls.Add(textBoxToDate);
			groupBoxExp.Controls.Add(label3);
			groupBoxExp.Controls.Add(textBoxFromDate);
			groupBoxExp.Controls.Add(label2);
			groupBoxExp.Controls.Add(radioButtonDate);
			groupBoxExp.Controls.Add(textBoxSeq_No);
			groupBoxExp.Controls.Add(radioButtonSeq_No);
			groupBoxExp.Controls.Add(textBoxCop_Bill_No);
			groupBoxExp.Controls.Add(radioButtonCop_Bill_No);
			groupBoxExp.Controls.Add(textBoxApp_No);
			groupBoxExp.Controls.Add(radioButtonApp_No);
			groupBoxExp.Controls.Add(textBoxCon_Bill_No);
			groupBoxExp.Controls.Add(radioButtonCon_Bill_No);
			groupBoxExp.Controls.Add(comboBoxClass);
			groupBoxExp.Controls.Add(labelClass);
			groupBoxExp.Controls.Add(comboBoxType);
			groupBoxExp.Controls.Add(labelStat);

			groupBoxExp.Font = new System.Drawing.Font("SimSun", 10.5F);
			groupBoxExp.Location = new System.Drawing.Point(12, 16);
			groupBoxExp.Name = "groupBoxExp";
			groupBoxExp.Size = new System.Drawing.Size(772, 152);
			groupBoxExp.TabIndex = 2;
			groupBoxExp.TabStop = false;
			groupBoxExp.Text = "查询条件";

			buttonClear.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			buttonClear.Location = new System.Drawing.Point(648, 112);
			buttonClear.Name = "buttonClear";
			buttonClear.Size = new System.Drawing.Size(95, 27);
			buttonClear.TabIndex = 19;
			buttonClear.Text = "清空(&C)";
			buttonClear.Click += new System.EventHandler(this.buttonClear_Click);
			// 
			// buttonQry
			// 
			buttonQry.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			buttonQry.Location = new System.Drawing.Point(648, 72);
			buttonQry.Name = "buttonQry";
			buttonQry.Size = new System.Drawing.Size(95, 27);
			buttonQry.TabIndex = 17;
			buttonQry.Text = "查询(&Q)"; 
			buttonQry.Click += new System.EventHandler(this.buttonQry_Click);
			// 
			// textBoxToDate
			// 
			textBoxToDate.BackColor = System.Drawing.SystemColors.Window;
			textBoxToDate.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			textBoxToDate.Caption = "";
			textBoxToDate.Comment = "";
			textBoxToDate.EnterChangeFocus = true;
			textBoxToDate.ErrorBackColor = System.Drawing.Color.FromArgb(((byte)(255)), ((byte)(192)), ((byte)(192)));
			textBoxToDate.FocusedBackColor = System.Drawing.Color.FromArgb(((byte)(170)), ((byte)(190)), ((byte)(210)));
			textBoxToDate.Location = new System.Drawing.Point(216, 120);
			textBoxToDate.MaxLength = 8;
			textBoxToDate.MaxLength2 = 8;
			textBoxToDate.MinLength = 8;
			textBoxToDate.Name = "textBoxToDate";
			textBoxToDate.Size = new System.Drawing.Size(72, 23);
			textBoxToDate.State = Common.SmartControl.ControlState.Normal;
			textBoxToDate.TabIndex = 16;
			textBoxToDate.Text = "";
			textBoxToDate.UpDownChangeFocus = true;
			textBoxToDate.Value = null;
			textBoxToDate.WarningBackColor = System.Drawing.Color.FromArgb(((byte)(255)), ((byte)(255)), ((byte)(192)));
			// 
			// label3
			// 
			label3.Location = new System.Drawing.Point(200, 120);
			label3.Name = "label3";
			label3.Size = new System.Drawing.Size(16, 23);
			label3.TabIndex = 15;
			label3.Text = "到";
			label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// textBoxFromDate
			// 
			textBoxFromDate.BackColor = System.Drawing.SystemColors.Window;
			textBoxFromDate.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			textBoxFromDate.Caption = "";
			textBoxFromDate.Comment = "";
			textBoxFromDate.EnterChangeFocus = true;
			textBoxFromDate.ErrorBackColor = System.Drawing.Color.FromArgb(((byte)(255)), ((byte)(192)), ((byte)(192)));
			textBoxFromDate.FocusedBackColor = System.Drawing.Color.FromArgb(((byte)(170)), ((byte)(190)), ((byte)(210)));
			textBoxFromDate.Location = new System.Drawing.Point(128, 120);
			textBoxFromDate.MaxLength = 8;
			textBoxFromDate.MaxLength2 = 8;
			textBoxFromDate.MinLength = 8;
			textBoxFromDate.Name = "textBoxFromDate";
			textBoxFromDate.Size = new System.Drawing.Size(64, 23);
			textBoxFromDate.State = Common.SmartControl.ControlState.Normal;
			textBoxFromDate.TabIndex = 14;
			textBoxFromDate.Text = "";
			textBoxFromDate.UpDownChangeFocus = true;
			textBoxFromDate.Value = null;
			textBoxFromDate.WarningBackColor = System.Drawing.Color.FromArgb(((byte)(255)), ((byte)(255)), ((byte)(192)));
			// 
			// label2
			// 
			label2.Location = new System.Drawing.Point(104, 120);
			label2.Name = "label2";
			label2.Size = new System.Drawing.Size(24, 23);
			label2.TabIndex = 13;
			label2.Text = "从";
			label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// radioButtonDate
			// 
			radioButtonDate.Font = new System.Drawing.Font("SimSun", 10.5F);
			radioButtonDate.Location = new System.Drawing.Point(16, 120);
			radioButtonDate.Name = "radioButtonDate";
			radioButtonDate.Size = new System.Drawing.Size(96, 24);
			radioButtonDate.TabIndex = 12;
			radioButtonDate.Text = "收发货日期";
			radioButtonDate.CheckedChanged += new System.EventHandler(this.radioButtonDate_CheckedChanged);
			// 
			// textBoxSeq_No
			// 
			textBoxSeq_No.BackColor = System.Drawing.SystemColors.Window;
			textBoxSeq_No.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			textBoxSeq_No.Caption = "";
			textBoxSeq_No.Comment = "";
			textBoxSeq_No.EnterChangeFocus = true;
			textBoxSeq_No.ErrorBackColor = System.Drawing.Color.FromArgb(((byte)(255)), ((byte)(192)), ((byte)(192)));
			textBoxSeq_No.FocusedBackColor = System.Drawing.Color.FromArgb(((byte)(170)), ((byte)(190)), ((byte)(210)));
			textBoxSeq_No.Location = new System.Drawing.Point(448, 88);
			textBoxSeq_No.MaxLength = 100;
			textBoxSeq_No.MaxLength2 = 100;
			textBoxSeq_No.MinLength = 0;
			textBoxSeq_No.Name = "textBoxSeq_No";
			textBoxSeq_No.Size = new System.Drawing.Size(160, 23);
			textBoxSeq_No.State = Common.SmartControl.ControlState.Normal;
			textBoxSeq_No.TabIndex = 11;
			textBoxSeq_No.Text = "";
			textBoxSeq_No.UpDownChangeFocus = true;
			textBoxSeq_No.WarningBackColor = System.Drawing.Color.FromArgb(((byte)(255)), ((byte)(255)), ((byte)(192)));
			// 
			// radioButtonSeq_No
			// 
			radioButtonSeq_No.Font = new System.Drawing.Font("SimSun", 10.5F);
			radioButtonSeq_No.Location = new System.Drawing.Point(312, 88);
			radioButtonSeq_No.Name = "radioButtonSeq_No";
			radioButtonSeq_No.Size = new System.Drawing.Size(144, 24);
			radioButtonSeq_No.TabIndex = 10;
			radioButtonSeq_No.Text = "电子口岸统一编号";
			radioButtonSeq_No.CheckedChanged += new System.EventHandler(this.radioButtonSeq_No_CheckedChanged);
			// 
			// textBoxCop_Bill_No
			// 
			textBoxCop_Bill_No.BackColor = System.Drawing.SystemColors.Window;
			textBoxCop_Bill_No.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			textBoxCop_Bill_No.Caption = "";
			textBoxCop_Bill_No.Comment = "";
			textBoxCop_Bill_No.EnterChangeFocus = true;
			textBoxCop_Bill_No.ErrorBackColor = System.Drawing.Color.FromArgb(((byte)(255)), ((byte)(192)), ((byte)(192)));
			textBoxCop_Bill_No.FocusedBackColor = System.Drawing.Color.FromArgb(((byte)(170)), ((byte)(190)), ((byte)(210)));
			textBoxCop_Bill_No.Location = new System.Drawing.Point(128, 88);
			textBoxCop_Bill_No.MaxLength = 100;
			textBoxCop_Bill_No.MaxLength2 = 100;
			textBoxCop_Bill_No.MinLength = 0;
			textBoxCop_Bill_No.Name = "textBoxCop_Bill_No";
			textBoxCop_Bill_No.Size = new System.Drawing.Size(160, 23);
			textBoxCop_Bill_No.State = Common.SmartControl.ControlState.Normal;
			textBoxCop_Bill_No.TabIndex = 9;
			textBoxCop_Bill_No.Text = "";
			textBoxCop_Bill_No.UpDownChangeFocus = true;
			textBoxCop_Bill_No.WarningBackColor = System.Drawing.Color.FromArgb(((byte)(255)), ((byte)(255)), ((byte)(192)));
			// 
			// radioButtonCop_Bill_No
			// 
			radioButtonCop_Bill_No.Font = new System.Drawing.Font("SimSun", 10.5F);
			radioButtonCop_Bill_No.Location = new System.Drawing.Point(16, 88);
			radioButtonCop_Bill_No.Name = "radioButtonCop_Bill_No";
			radioButtonCop_Bill_No.Size = new System.Drawing.Size(112, 24);
			radioButtonCop_Bill_No.TabIndex = 8;
			radioButtonCop_Bill_No.Text = "企业内部编号";
			radioButtonCop_Bill_No.CheckedChanged += new System.EventHandler(this.radioButtonCop_Bill_No_CheckedChanged);
			// 
			// textBoxApp_No
			// 
			textBoxApp_No.BackColor = System.Drawing.SystemColors.Window;
			textBoxApp_No.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			textBoxApp_No.Caption = "";
			textBoxApp_No.Comment = "";
			textBoxApp_No.EnterChangeFocus = true;
			textBoxApp_No.ErrorBackColor = System.Drawing.Color.FromArgb(((byte)(255)), ((byte)(192)), ((byte)(192)));
			textBoxApp_No.FocusedBackColor = System.Drawing.Color.FromArgb(((byte)(170)), ((byte)(190)), ((byte)(210)));
			textBoxApp_No.Location = new System.Drawing.Point(448, 56);
			textBoxApp_No.MaxLength = 100;
			textBoxApp_No.MaxLength2 = 100;
			textBoxApp_No.MinLength = 0;
			textBoxApp_No.Name = "textBoxApp_No";
			textBoxApp_No.Size = new System.Drawing.Size(160, 23);
			textBoxApp_No.State = Common.SmartControl.ControlState.Normal;
			textBoxApp_No.TabIndex = 7;
			textBoxApp_No.Text = "";
			textBoxApp_No.UpDownChangeFocus = true;
			textBoxApp_No.WarningBackColor = System.Drawing.Color.FromArgb(((byte)(255)), ((byte)(255)), ((byte)(192)));
			textBoxApp_No.Leave += new System.EventHandler(this.textBoxApp_No_Leave);
			// 
			// radioButtonApp_No
			// 
			radioButtonApp_No.Font = new System.Drawing.Font("SimSun", 10.5F);
			radioButtonApp_No.Location = new System.Drawing.Point(312, 56);
			radioButtonApp_No.Name = "radioButtonApp_No";
			radioButtonApp_No.TabIndex = 6;
			radioButtonApp_No.Text = "申请表编号";
			radioButtonApp_No.CheckedChanged += new System.EventHandler(this.radioButtonApp_No_CheckedChanged);
			// 
			// textBoxCon_Bill_No
			// 
			textBoxCon_Bill_No.BackColor = System.Drawing.SystemColors.Window;
			textBoxCon_Bill_No.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			textBoxCon_Bill_No.Caption = "";
			textBoxCon_Bill_No.Comment = "";
			textBoxCon_Bill_No.EnterChangeFocus = true;
			textBoxCon_Bill_No.ErrorBackColor = System.Drawing.Color.FromArgb(((byte)(255)), ((byte)(192)), ((byte)(192)));
			textBoxCon_Bill_No.FocusedBackColor = System.Drawing.Color.FromArgb(((byte)(170)), ((byte)(190)), ((byte)(210)));
			textBoxCon_Bill_No.Location = new System.Drawing.Point(128, 56);
			textBoxCon_Bill_No.MaxLength = 100;
			textBoxCon_Bill_No.MaxLength2 = 100;
			textBoxCon_Bill_No.MinLength = 0;
			textBoxCon_Bill_No.Name = "textBoxCon_Bill_No";
			textBoxCon_Bill_No.Size = new System.Drawing.Size(160, 23);
			textBoxCon_Bill_No.State = Common.SmartControl.ControlState.Normal;
			textBoxCon_Bill_No.TabIndex = 5;
			textBoxCon_Bill_No.Text = "";
			textBoxCon_Bill_No.UpDownChangeFocus = true;
			textBoxCon_Bill_No.WarningBackColor = System.Drawing.Color.FromArgb(((byte)(255)), ((byte)(255)), ((byte)(192)));
			textBoxCon_Bill_No.Leave += new System.EventHandler(this.textBoxCon_Bill_No_Leave);
			// 
			// radioButtonCon_Bill_No
			// 
			radioButtonCon_Bill_No.Font = new System.Drawing.Font("SimSun", 10.5F);
			radioButtonCon_Bill_No.Location = new System.Drawing.Point(16, 56);
			radioButtonCon_Bill_No.Name = "radioButtonCon_Bill_No";
			radioButtonCon_Bill_No.Size = new System.Drawing.Size(112, 24);
			radioButtonCon_Bill_No.TabIndex = 4;
			radioButtonCon_Bill_No.Text = "收发货单编号";
			radioButtonCon_Bill_No.CheckedChanged += new System.EventHandler(this.radioButtonCon_Bill_No_CheckedChanged);
			// 
			// comboBoxClass
			// 
			comboBoxClass.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			comboBoxClass.Items.AddRange(new object[] {
															"发货", "收货"});
			comboBoxClass.Location = new System.Drawing.Point(448, 24);
			comboBoxClass.Name = "comboBoxClass";
			comboBoxClass.Size = new System.Drawing.Size(160, 22);
			comboBoxClass.TabIndex = 3;

			// 
			// labelClass
			// 
			labelClass.Font = new System.Drawing.Font("SimSun", 10.5F);
			labelClass.Location = new System.Drawing.Point(312, 24);
			labelClass.Name = "labelClass";
			labelClass.TabIndex = 2;
			labelClass.Text = "收发货类别";
			labelClass.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// comboBoxType
			// 
			comboBoxType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			comboBoxType.Items.AddRange(new object[] {
														 "暂存", "处理失败", "审批通过", "正在处理", "全部"});
			comboBoxType.Location = new System.Drawing.Point(128, 24);
			comboBoxType.Name = "comboBoxType";
			comboBoxType.Size = new System.Drawing.Size(160, 22);
			comboBoxType.TabIndex = 1;

			// 
			// labelStat
			// 
			labelStat.Font = new System.Drawing.Font("SimSun", 10.5F);
			labelStat.Location = new System.Drawing.Point(24, 24);
			labelStat.Name = "labelStat";
			labelStat.TabIndex = 0;
			labelStat.Text = "收发货单状态";
			labelStat.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// seq_no
			// 
			seq_no.Text = "电子口岸统一编号";
			seq_no.Width = 110;
			// 
			// decla_date
			// 
			decla_date.Text = "申报日期";
			decla_date.Width = 72;
			// 
			// cancel_flag
			// 
			cancel_flag.Text = "撤销标记";
			cancel_flag.Width = 70;
			// 
			// con_bill_no
			// 
			con_bill_no.Text = "收发货单编号";
			con_bill_no.Width = 100;
			// 
			// con_bill_sort
			// 
			con_bill_sort.Text = "收发货类型";
			con_bill_sort.Width = 85;
			// 
			// out_status
			// 
			out_status.Text = "收发货单状态";
			out_status.Width = 100;
			// 
			// app_no
			// 
			app_no.Text = "申请表编号";
			app_no.Width = 90;
			// 
			// list_no
			// 
			list_no.Text = "序号";
			list_no.Width = 42;
			// 
			// groupBoxResult
			// 
			groupBoxResult.Controls.Add(buttonInfo);
			groupBoxResult.Controls.Add(buttonView);
			groupBoxResult.Controls.Add(buttonModify);
			groupBoxResult.Controls.Add(fptListViewDetail);
			groupBoxResult.Location = new System.Drawing.Point(12, 176);
			groupBoxResult.Name = "groupBoxResult";
			groupBoxResult.Size = new System.Drawing.Size(768, 288);
			groupBoxResult.TabIndex = 3;
			groupBoxResult.TabStop = false;
			groupBoxResult.Text = "查询结果";
			// 
			// buttonInfo
			// 
			buttonInfo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			buttonInfo.Location = new System.Drawing.Point(504, 248);
			buttonInfo.Name = "buttonInfo";
			buttonInfo.Size = new System.Drawing.Size(100, 27);
			buttonInfo.TabIndex = 3;
			buttonInfo.Text = "查看回执(&R)";
			buttonInfo.Click += new System.EventHandler(this.buttonInfo_Click);
			// 
			// buttonView
			// 
			buttonView.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			buttonView.Location = new System.Drawing.Point(328, 248);
			buttonView.Name = "buttonView";
			buttonView.Size = new System.Drawing.Size(100, 27);
			buttonView.TabIndex = 2;
			buttonView.Text = "查看明细(&V)"; 
			buttonView.Click += new System.EventHandler(this.buttonView_Click);
			// 
			// buttonModify
			// 
			buttonModify.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			buttonModify.Location = new System.Drawing.Point(144, 248);
			buttonModify.Name = "buttonModify";
			buttonModify.Size = new System.Drawing.Size(100, 27);
			buttonModify.TabIndex = 1;
			buttonModify.Text = "修改(&M)";
			buttonModify.Click += new System.EventHandler(this.buttonModify_Click);
			// 
			// fptListViewDetail
			// 
			fptListViewDetail.AutoBinding = true;
			fptListViewDetail.BindingStart = 0;
			fptListViewDetail.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;

			fptListViewDetail.CodeMember = new string[] {
															"",
															"",
															"",
															"",
															"",
															"",
															"FptOperStat",
															"ConBillSort",
															"FptCancelFlag"};
			fptListViewDetail.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																							list_no,
																							cop_bill_no,
																							app_no,
																							con_bill_no,
																							seq_no,
																							decla_date,
																							out_status,
																							con_bill_sort,
																							cancel_flag});
			fptListViewDetail.ColumnSort = false;
			fptListViewDetail.CurrencyManager = null;
			fptListViewDetail.DataMember = new string[] {
															"rownum",
															"out_cop_bill_no",
															"app_no",
															"con_bill_no",
															"seq_no",
															"decla_date",
															"out_status",
															"con_bill_sort",
															"cancel_flag"};
			fptListViewDetail.DataSource = null;
			fptListViewDetail.DateFormat = "yyyyMMdd";
			fptListViewDetail.Font = new System.Drawing.Font("SimSun", 10.5F);
			fptListViewDetail.FullRowSelect = true;
			fptListViewDetail.GridLines = true;
			fptListViewDetail.HideSelection = false;
			fptListViewDetail.Location = new System.Drawing.Point(8, 24);
			fptListViewDetail.MultiSelect = false;
			fptListViewDetail.Name = "fptListViewDetail";
			fptListViewDetail.SelectPrompt = "选择显示列";
			fptListViewDetail.Size = new System.Drawing.Size(752, 216);
			fptListViewDetail.TabIndex = 0;
			fptListViewDetail.View = System.Windows.Forms.View.Details;
			fptListViewDetail.DoubleClick += new System.EventHandler(this.fptListViewDetail_DoubleClick);
			fptListViewDetail.SelectedIndexChanged += new System.EventHandler(this.fptListViewDetail_SelectedIndexChanged);
			// 
			// FptConMachinConBillQuery
			// 
			this.Controls.Add(groupBoxExp);
			this.Controls.Add(groupBoxResult);
			this.Name = "FptConMachinConBillQuery";
			this.Size = new System.Drawing.Size(792, 480);
			groupBoxExp.ResumeLayout(false);
			groupBoxResult.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion

		public override void KeyForm(object sender, System.Windows.Forms.KeyEventArgs e)
		{

			// Alt shortcuts: Q and C always act, while M, V and R act only when selecting a row
			// has enabled the button.
			if (e.Alt == true)
			{
				switch (e.KeyCode)
				{
					case Keys.Q:
						buttonQry.PerformClick();
						break;
					case Keys.C:
						buttonClear.PerformClick();
						break;
					case Keys.M:
						if (buttonModify.Enabled == true)
							buttonModify.PerformClick();
						break;
					case Keys.V:
						if (buttonView.Enabled == true)
							buttonView.PerformClick();
						break;
					case Keys.R:
						if (buttonInfo.Enabled == true)
							buttonInfo.PerformClick();
						break;
				}
			}
		}

		#region 查询条件
		/// <summary>
		/// Resets criteria to a date query. Checking radioButtonDate enables the date boxes through
		/// its CheckedChanged handler, and unchecking the other radios disables their boxes.
		/// </summary>
		private void Clear()
		{
			textBoxCon_Bill_No.Text = string.Empty;
			textBoxApp_No.Text = string.Empty;
			textBoxCop_Bill_No.Text = string.Empty;
			textBoxSeq_No.Text = string.Empty;
			textBoxFromDate.Value = string.Empty;
			textBoxToDate.Value =  DateTime.Now.ToString();

			// Empties the result list. The binding map and dataTableResult are left as they are.
			fptListViewDetail.DataSource = null;
			radioButtonCon_Bill_No.Checked = false;
			radioButtonApp_No.Checked = false;
			radioButtonCop_Bill_No.Checked = false;
			radioButtonSeq_No.Checked = false;
			radioButtonDate.Checked = true;
			textBoxFromDate.Focus();
			comboBoxType.SelectedIndex = 0;
			comboBoxClass.SelectedIndex = 0;
		}

		private void DisableButton()
		{
			buttonModify.Enabled = false;
			buttonView.Enabled = false;
			buttonInfo.Enabled = false;
		}
		private void DisableTextBox()
		{
			textBoxCon_Bill_No.Enabled = false;
			textBoxApp_No.Enabled = false;
			textBoxCop_Bill_No.Enabled = false;
			textBoxSeq_No.Enabled = false;
		}

		/// <summary>
		/// Writes 1-based row numbers into the rownum column that the list view shows first; for
		/// three rows this gives "1", "2", "3". The table must already contain a rownum column.
		/// </summary>
		private void FillListNo(DataTable dt)
		{
			int i = 1;
			if (dt == null || dt.Rows.Count == 0)
				return;
			foreach (DataRow dr in dt.Rows)
			{
				dr["rownum"] = i.ToString();
				++i;
			}
		}
		#region 外勤收发货单
		/// <summary>
		/// Builds criteria for class 0 (发货). It returns false after showing a message and focusing
		/// the box when a checked criterion is empty. More than one criterion can be added if
		/// several radios are checked.
		/// </summary>
		private bool OutCondition(Hashtable qryExp)
		{
			// Hashtable.Add throws on a duplicate key, so qryExp must be a fresh table;
			// buttonQry_Click creates a new one for each query.
			qryExp.Add("OUT_TRADE_CODE", tradeCode);
			if (this.radioButtonCon_Bill_No.Checked == true)
			{
				if (this.textBoxCon_Bill_No.Text.Length == 0)
				{
					MessageBox.Show("请录入[收发货单编号]查询条件数据", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
					textBoxCon_Bill_No.Focus();
					return false;
				}
				qryExp["CON_BILL_NO"] = textBoxCon_Bill_No.Text;
			}
			if (radioButtonApp_No.Checked == true)
			{
				if (textBoxApp_No.Text.Length == 0)
				{
					MessageBox.Show("请录入[申请表编号]查询条件数据", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
					textBoxApp_No.Focus();
					return false;
				}
				qryExp["APP_NO"] = textBoxApp_No.Text;
			}
			if (radioButtonCop_Bill_No.Checked == true)
			{
				if (textBoxCop_Bill_No.Text.Length == 0)
				{
					MessageBox.Show("请录入[企业内部编号]查询条件数据", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
					textBoxCop_Bill_No.Focus();
					return false;
				}
				qryExp["OUT_COP_BILL_NO"] = textBoxCop_Bill_No.Text;
			}
			if (radioButtonSeq_No.Checked == true)
			{
				if (textBoxSeq_No.Text.Length == 0)
				{
					MessageBox.Show("请录入[电子口岸统一编号]查询条件数据", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
					textBoxSeq_No.Focus();
					return false;
				}
				qryExp["SEQ_NO"] = textBoxSeq_No.Text;
			}
			if (radioButtonDate.Checked == true)
			{
				// Only null is rejected here; the text is then converted with DateTime.Parse.
				if (textBoxFromDate.Value == null || textBoxToDate.Value == null)
				{
					MessageBox.Show("请录入完整的日期查询条件数据", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
					textBoxFromDate.Focus();
					return false;
				}

				qryExp["COLLECT_DATE"] = DateTime.Parse(textBoxFromDate.Value);
				qryExp["END_DATE"] = DateTime.Parse(textBoxToDate.Value);
			}

			return true;
		}

		#endregion

		#region 内勤收发货单
		/// <summary>
		/// Same checks as OutCondition, but the trade code goes under IN_TRADE_CODE for class 1
		/// (收货). The company number still uses the OUT_COP_BILL_NO key.
		/// </summary>
		private bool InCondition(Hashtable qryExp)
		{
			qryExp.Add("IN_TRADE_CODE", tradeCode);
			if (this.radioButtonCon_Bill_No.Checked == true)
			{
				if (this.textBoxCon_Bill_No.Text.Length == 0)
				{
					MessageBox.Show("请录入[收发货单编号]查询条件数据", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
					textBoxCon_Bill_No.Focus();
					return false;
				}
				qryExp["CON_BILL_NO"] = textBoxCon_Bill_No.Text;
			}
			if (radioButtonApp_No.Checked == true)
			{
				if (textBoxApp_No.Text.Length == 0)
				{
					MessageBox.Show("请录入[申请表编号]查询条件数据", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
					textBoxApp_No.Focus();
					return false;
				}
				qryExp["APP_NO"] = textBoxApp_No.Text;
			}
			if (radioButtonCop_Bill_No.Checked == true)
			{
				if (textBoxCop_Bill_No.Text.Length == 0)
				{
					MessageBox.Show("请录入[企业内部编号]查询条件数据", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
					textBoxCop_Bill_No.Focus();
					return false;
				}
				qryExp["OUT_COP_BILL_NO"] = textBoxCop_Bill_No.Text;
			}
			if (radioButtonSeq_No.Checked == true)
			{
				if (textBoxSeq_No.Text.Length == 0)
				{
					MessageBox.Show("请录入[电子口岸统一编号]查询条件数据", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
					textBoxSeq_No.Focus();
					return false;
				}
				qryExp["SEQ_NO"] = textBoxSeq_No.Text;
			}
			if (radioButtonDate.Checked == true)
			{
				if (textBoxFromDate.Value == null || textBoxToDate.Value == null)
				{
					MessageBox.Show("请录入完整的日期查询条件数据", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
					textBoxFromDate.Focus();
					return false;
				}

				qryExp["COLLECT_DATE"] = DateTime.Parse(textBoxFromDate.Value);
				qryExp["END_DATE"] = DateTime.Parse(textBoxToDate.Value);
			}

			return true;
		}
		#endregion

		#endregion
		#region EVENT
		/// <summary>
		/// Each radio handler enables only its own input box and moves focus into it when it
		/// becomes checked.
		/// </summary>
		private void radioButtonCon_Bill_No_CheckedChanged(object sender, System.EventArgs e)
		{
			this.textBoxCon_Bill_No.Enabled = radioButtonCon_Bill_No.Checked;
			if (this.textBoxCon_Bill_No.Enabled)
				this.textBoxCon_Bill_No.Focus();

		}

		private void radioButtonApp_No_CheckedChanged(object sender, System.EventArgs e)
		{
			this.textBoxApp_No.Enabled = radioButtonApp_No.Checked;
			if (this.textBoxApp_No.Enabled)
				this.textBoxApp_No.Focus();
		}

		private void radioButtonCop_Bill_No_CheckedChanged(object sender, System.EventArgs e)
		{
			this.textBoxCop_Bill_No.Enabled = radioButtonCop_Bill_No.Checked;
			if (this.textBoxCop_Bill_No.Enabled)
				this.textBoxCop_Bill_No.Focus();
		}

		private void radioButtonSeq_No_CheckedChanged(object sender, System.EventArgs e)
		{
			this.textBoxSeq_No.Enabled = radioButtonSeq_No.Checked;
			if (this.textBoxSeq_No.Enabled)
				this.textBoxSeq_No.Focus();
		}

		private void radioButtonDate_CheckedChanged(object sender, System.EventArgs e)
		{
			this.textBoxFromDate.Enabled = radioButtonDate.Checked;
			this.textBoxToDate.Enabled = radioButtonDate.Checked;
			if (this.textBoxFromDate.Enabled)
				this.textBoxFromDate.Focus();
		}

		private void buttonClear_Click(object sender, System.EventArgs e)
		{
			Clear();
		}

		private void buttonQry_Click(object sender, System.EventArgs e)
		{
			DataTable dataTable = null;
			Hashtable qryExp = new Hashtable();
			string msg = string.Empty;
			// Clears the old list, its binding entry and the row buttons before validating, so a
			// failed validation still leaves an empty result.
			fptListViewDetail.DataSource = null;
			fptListViewDetail.CurrencyManager.Clear();
			DisableButton();
			// Any index other than 0 or 1 adds no criteria, and the query runs with an empty
			// Hashtable.
			switch (comboBoxClass.SelectedIndex)
			{
				case 0:
					if (!OutCondition(qryExp))
						return;
					break;
				case 1:
					if (!InCondition(qryExp))
						return;
					break;
				default:
					break;
			}
			dataTable = fptConBillBiz.ConBillQuery(qryExp, comboBoxType.SelectedIndex, out msg);
			// Stored even when null; DealButtonClick checks for null before using it.
			dataTableResult = dataTable;
			if (dataTable == null)
				MessageBox.Show("没有查询到满足条件的数据", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
			else if (dataTable.Rows.Count <= 0)
				MessageBox.Show("没有查询到满足条件的收发货单数据", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
			else
			{
				// The manager starts at Position -1 (no row). It is stored under the table as key,
				// and the selection handlers later look it up with the current DataSource.
				FptBindingManager fptBindingManager = new FptBindingManager(-1);
				try
				{
					// Row numbers must be filled before binding because rownum is the first
					// DataMember column.
					FillListNo(dataTable);
					fptListViewDetail.CurrencyManager.Add(dataTable, fptBindingManager);
					fptListViewDetail.DataSource = dataTable;
				}
				catch(Exception exp)
				{
					MessageBox.Show(exp.Message);
				}
			}
		}

		/// <summary>
		/// Enables buttons from the selected row's status: 0 allows modify and view, 1 view only, 2
		/// all three, 3 view and receipt; any other value leaves all three disabled.
		/// </summary>
		private void fptListViewDetail_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			int index;
			int status = 0;
			DisableButton();
			if (fptListViewDetail.SelectedIndices.Count == 0)
				return;
			index = fptListViewDetail.SelectedIndices[0];
			// The list view index is used as a row index, so it must match the binding manager's
			// Position; on a mismatch the buttons stay disabled.
			if (index != ((FptBindingManager)fptListViewDetail.CurrencyManager[fptListViewDetail.DataSource]).Position)
			{
				MessageBox.Show("数据绑定Position和ListView选择的Index不相等");
				return;
			}
			System.Data.DataRow dr = fptListViewDetail.DataSource.Rows[index];
			if (comboBoxClass.SelectedIndex == 0)
				status = CommMethod.GetOperStatus(dr["OUT_STATUS"].ToString());
			else
				status = CommMethod.GetOperStatus(dr["OUT_STATUS"].ToString());
			switch (status)
			{
				case 0:
					buttonModify.Enabled = true;
					buttonView.Enabled = true;
					buttonInfo.Enabled = false;
					break;
				case 1:
					buttonModify.Enabled = false;
					buttonView.Enabled = true;
					buttonInfo.Enabled = false;
					break;
				case 2:
					buttonModify.Enabled = true;
					buttonView.Enabled = true;
					buttonInfo.Enabled = true;
					break;
				case 3:
					buttonModify.Enabled = false;
					buttonView.Enabled = true;
					buttonInfo.Enabled = true;
					break; 
				default:
					break;
			}
		}
		/// <summary>
		/// Opens the input control for the selected row, with Flag set to "View" or "Modify".
		/// Position -1 means no row is selected.
		/// </summary>
		private void DealButtonClick(string Flag)
		{
			int index = ((FptBindingManager)fptListViewDetail.CurrencyManager[fptListViewDetail.DataSource]).Position;
			if (index == -1) 
				return;
			if (dataTableResult == null) 
				return;
			System.Data.DataRow dr = dataTableResult.Rows[index];
			string outStatus = dr["OUT_STATUS"].ToString();
			string conBillSort = dr["CON_BILL_SORT"].ToString();
			string visitFlag = string.Empty;
			// Rows whose status equals CusToDcPassed or BillCancelSuccess are opened with "CUR";
			// all other rows are opened with "PRE".
			if (outStatus == OperStat.English.CusToDcPassed || outStatus == OperStat.English.BillCancelSuccess)
				visitFlag = "CUR";
			else
				visitFlag = "PRE"; 
			// Sort "3" opens FptConMachinConBillInput; every other sort opens
			// FptConMachinConBillGRInput from the same assembly. Both get the parameters in the
			// order app no, company bill no, flag, class index, visit flag.
			if(conBillSort == "3")
			{
				object[] initParams = new object[]{dr["APP_NO"],
													  dr["OUT_COP_BILL_NO"],
													  Flag,
													  comboBoxClass.SelectedIndex,
													  visitFlag};
				Renlera.FPT.Biz.FptClient.LoadControl(FPT_CON_BILL_INPUT_ASMNAME, FPT_CON_BILL_INPUT_TYPENAME, initParams);
			}
			else
			{
				object[] initParams = new object[]{dr["APP_NO"],
													  dr["OUT_COP_BILL_NO"],
													  Flag,
													  comboBoxClass.SelectedIndex,
													  visitFlag};
				Renlera.FPT.Biz.FptClient.LoadControl(FPT_CON_BILL_INPUT_ASMNAME, FPT_CON_BILL_GR_INPUT_TYPENAME, initParams);
			}
		}
		private void buttonView_Click(object sender, System.EventArgs e)
		{
			DealButtonClick("View");
		}

		private void buttonModify_Click(object sender, System.EventArgs e)
		{
			DealButtonClick("Modify");
		}

		/// <summary>
		/// Shows the receipt for the selected row's SEQ_NO. The receipt flag is "5" for sort 3, "6"
		/// for sort 4, and empty for any other sort.
		/// </summary>
		private void buttonInfo_Click(object sender, System.EventArgs e)
		{
			int index = ((FptBindingManager)fptListViewDetail.CurrencyManager[fptListViewDetail.DataSource]).Position;
			if (index == -1) 
				return;
			string infoFlag = string.Empty;
			System.Data.DataRow dr = dataTableResult.Rows[index];
			string conSort =dr["CON_BILL_SORT"].ToString();
			if (conSort == "3")
				infoFlag = "5";
			if (conSort == "4")
				infoFlag = "6";
			if (!Renlera.FPT.Biz.FptClient.ShowResult(dr["SEQ_NO"].ToString(), infoFlag))
				MessageBox.Show("没有相应的数据回执信息", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
		}
		#endregion

		private void fptListViewDetail_DoubleClick(object sender, System.EventArgs e)
		{
			// PerformClick raises Click only when the button is enabled, so a double-click opens
			// the bill only if the row's status allowed viewing.
			buttonView.PerformClick();
		}

		/// <summary>
		/// Upper-cases the entered number when focus leaves the box, so the query receives the
		/// upper-case form.
		/// </summary>
		private void textBoxApp_No_Leave(object sender, System.EventArgs e)
		{
			TextBox textBox = sender as TextBox;
			textBox.Text = textBox.Text.ToUpper();
		}

		private void textBoxCon_Bill_No_Leave(object sender, System.EventArgs e)
		{
			TextBox textBox = sender as TextBox;
			textBox.Text = textBox.Text.ToUpper();
		}

	}
}
