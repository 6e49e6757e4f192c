using System;

namespace Com.Torsatra.ServiceManager.Reports.Common.Games
{
	/// <summary>
	/// Bit flags, so a game can belong to several types.
	/// </summary>
	[Flags]
	public enum GameMetaType
	{
		None = 0x0,

		/// <summary>
		/// For filtering games by type (in DB dbo.meta_game.types attr)
		/// </summary>
		Poker = 0x1,

		/// <summary>
		/// For filtering games by type (in DB dbo.meta_game.types attr)
		/// </summary>
		ChinesePoker = 0x2,

		/// <summary>
		/// For filtering games by type (in DB dbo.meta_game.types attr)
		/// </summary>
		Casino = 0x4,

		/// <summary>
		/// For filtering games by type (in DB dbo.meta_game.types attr)
		/// </summary>
		Rummy = 0x8,

		/// <summary>
		/// For filtering games by type (in DB dbo.meta_game.types attr)
		/// </summary>
		Remote = 0x10,

		/// <summary>
		/// Club is 0x1 | 0x2 | 0x8, which is 0xB; it excludes Casino and Remote.
		/// </summary>
		Club = Poker | ChinesePoker | Rummy,

		/// <summary>
		/// 0x1F is all five single bits; a new type needs this value widened.
		/// </summary>
		All = 0x1F
	}
}
