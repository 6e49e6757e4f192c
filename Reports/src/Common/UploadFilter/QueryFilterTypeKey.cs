/*
 * Keys that name the player, gamer or chat sender field a query filter matches, such as email,
 * nickname, login or short id, numbered 0 to 12.
 */
namespace Com.Torsatra.ServiceManager.Reports.Common.UploadFilter
{
	public enum QueryFilterTypeKey
	{
		PlayerEmail = 0,
		PlayerNickname = 1,
		PlayerLogin = 2,
		PlayerShortId = 3,
		ClanMemberLogin = 4,
		HistoryGamerNickname = 5,
		HistoryGamerLogin = 6,
		GamerLogin = 7,
		GamerNickname = 8,
		LoggedSessionPlayerLogin = 9,
		GamerShortId = 10,
		HistoryGamerShortId = 11,
		ChatMessageSenderName = 12
	}
}
