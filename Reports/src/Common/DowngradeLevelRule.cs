namespace Com.Torsatra.ServiceManager.Reports.Common
{
	// table auto_levels_downgrade.level_rule
	public enum DowngradeLevelRule
	{
		/// <summary>
		/// attr name: toDefaultLevel
		/// player has no chance to stop at intermediate level
		/// </summary>
		ToDefaultLevel = 0,

		/// <summary>
		/// attr name: toObtainedLevel
		/// player has chance to stop at intermediate level only in case of:
		/// * obtained such level at least once
		/// * such level has upgrade conditions
		/// </summary>
		ToObtainedLevel = 1,

		/// <summary>
		/// attr name: toPreviousLevel
		/// player has chance to stop on all intermediate levels
		/// </summary>
		ToPreviousLevel = 2
	}
}
