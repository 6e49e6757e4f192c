namespace Com.Torsatra.ServiceManager.Reports.Common.ServerConstants
{
	/// <summary>
	/// tourney.type_id - can be NULL only in case of AMOUNT_AWARD level
	/// </summary>
	public enum TourneyTypes
	{
		/// <summary>
		/// Values follow tourney.type_id.
		/// </summary>
		Regular = 0,
		SitAndGo = 1,
		Live = 2,
		Windfall = 3
	}
}
