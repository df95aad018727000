/*
 * Starts the client on the bill query screen, loaded by name through FptClient.LoadControl.
 */
namespace Renlera.FPT
{
	using System;
	using System.Windows.Forms;
	using Renlera.FPT.Biz;

	public class Program
	{
		[STAThread]
		static void Main()
		{
			Application.Run(FptClient.LoadControl("FptConMachinConBillQuery", "Renlera.FPT.UI.FptConMachinConBillQuery", null));
		}
	}
}
