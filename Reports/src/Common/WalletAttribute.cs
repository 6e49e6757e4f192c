using System;

namespace Com.Torsatra.ServiceManager.Reports.Common
{
	/// <summary>
	/// wallet_attribute enum from DB
	/// </summary>
	[Flags]
	public enum WalletAttribute
	{
		/// <summary>
		/// never use this value
		/// </summary>
		None = 0,

		CurrencyCode = 1,

		Persistent = 2,

		Accountable = 4,

		/// <summary>
		/// GUI-CODE: dependent on values
		/// </summary>
		External = 8,

		/// <summary>
		/// GUI-CODE: dependent on values
		/// </summary>
		Internal = 16,

		Trial = 32,

		Points = 64,

		Resettable = 128,

		Clans = 256,

		/// <summary>
		/// PlayMoney is 34, the Persistent and Trial bits together; it is a combination, not its
		/// own bit.
		/// </summary>
		PlayMoney = Persistent | Trial
	}
}
