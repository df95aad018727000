namespace Renlera.FPT
{
	public class OperStat
	{
		public class English
		{
			public const string Saved = "S";
			public const string CusToDcFailed = "F";
			public const string CusToDcPassed = "P";
			public const string BillCancelSuccess = "C";
			public const string Declared = "D";
		}
	}

	public class CommMethod
	{
		/// <summary>
		/// The status class of a status code, in the order of the status combo: 0 暂存,
		/// 1 处理失败, 2 审批通过, 3 正在处理; -1 for an unknown code.
		/// </summary>
		public static int GetOperStatus(string operStat)
		{
			switch (operStat)
			{
				case OperStat.English.Saved:
					return 0;
				case OperStat.English.CusToDcFailed:
					return 1;
				case OperStat.English.CusToDcPassed:
				case OperStat.English.BillCancelSuccess:
					return 2;
				case OperStat.English.Declared:
					return 3;
				default:
					return -1;
			}
		}
	}
}
