// Stand-in for the company's smart text boxes: FocusedBackColor, EnterChangeFocus and
// UpDownChangeFocus do their work, the other properties only hold their value.
namespace Common.SmartControl
{
	using System;
	using System.Drawing;
	using System.Globalization;
	using System.Windows.Forms;

	public enum ControlState
	{
		Normal
	}

	public class scTextBox : TextBox
	{
		Color unfocusedBackColor;
		public string Caption { get; set; }
		public string Comment { get; set; }
		public bool EnterChangeFocus { get; set; }
		public bool UpDownChangeFocus { get; set; }
		public Color ErrorBackColor { get; set; }
		public Color FocusedBackColor { get; set; }
		public Color WarningBackColor { get; set; }
		public int MaxLength2 { get; set; }
		public int MinLength { get; set; }
		public ControlState State { get; set; }

		protected override void OnEnter(EventArgs e)
		{
			unfocusedBackColor = BackColor;
			BackColor = FocusedBackColor;
			base.OnEnter(e);
		}

		protected override void OnLeave(EventArgs e)
		{
			BackColor = unfocusedBackColor;
			base.OnLeave(e);
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			if ((e.KeyCode == Keys.Enter && EnterChangeFocus) || (e.KeyCode == Keys.Down && UpDownChangeFocus))
				FindForm().SelectNextControl(this, true, true, true, true);
			else if (e.KeyCode == Keys.Up && UpDownChangeFocus)
				FindForm().SelectNextControl(this, false, true, true, true);
			base.OnKeyDown(e);
		}
	}

	public class scDateTextBox : scTextBox
	{
		/// <summary>
		/// The box shows the date as yyyyMMdd; get gives null unless it holds a whole valid date.
		/// </summary>
		public string Value
		{
			get
			{
				DateTime date;
				if (DateTime.TryParseExact(Text, "yyyyMMdd", CultureInfo.InvariantCulture, DateTimeStyles.None, out date))
					return date.ToString("yyyy-MM-dd");
				return null;
			}
			set
			{
				Text = string.IsNullOrEmpty(value) ? string.Empty : DateTime.Parse(value).ToString("yyyyMMdd");
			}
		}
	}
}
