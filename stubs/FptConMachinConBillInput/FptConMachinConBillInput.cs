// Stand-in for the client's bill input screens: each shows the five values it was opened with.
namespace Renlera.FPT.UI
{
	using System.Windows.Forms;

	public class FptConMachinConBillInput : UserControl
	{
		public FptConMachinConBillInput(object appNo, object copBillNo, string flag, int conBillClass, string visitFlag)
		{
			Label label = new Label();
			label.Dock = DockStyle.Fill;
			label.Text = GetType().Name + ": " + string.Join(", ", appNo, copBillNo, flag, conBillClass, visitFlag);
			Controls.Add(label);
		}
	}

	public class FptConMachinConBillGRInput : FptConMachinConBillInput
	{
		public FptConMachinConBillGRInput(object appNo, object copBillNo, string flag, int conBillClass, string visitFlag)
			: base(appNo, copBillNo, flag, conBillClass, visitFlag)
		{
		}
	}
}
