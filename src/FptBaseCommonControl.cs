namespace Renlera.FPT
{
	using System.Windows.Forms;
	using Renlera.FPT.Biz;

	public class FptBaseCommonControl : UserControl
	{
		public string Title { get; set; }
		public string[] Cop_Info { get; set; }

		/// <summary>
		/// The base takes the company info from the client's settings.
		/// </summary>
		public virtual void Init()
		{
			Cop_Info = FptClient.Cop_Info;
		}

		public virtual void KeyForm(object sender, KeyEventArgs e)
		{
		}
	}
}
