/*
 * Read-only data for a fold-on-small-raise suspicion: the need-to-call percent, the need-to-call
 * amount as Money, and a format provider passed in with them. The nickname is the third
 * constructor argument, after the two amounts.
 */
using System;
using Com.Torsatra.ServiceManager.Reports.Common;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Poker.History.Fraud.SuspiciousHands.View.Details.Suspicions
{
	public class FoldOnSmallRaiseSuspicionViewModel : PlayerSuspicionViewModel
	{
		public decimal NeedToCallPercent { get; }

		public Money NeedToCall { get; }

		public IFormatProvider FormatProvider { get; }

		public FoldOnSmallRaiseSuspicionViewModel(decimal needToCallPercent, Money needToCall, string nickname, IFormatProvider formatProvider)
			: base(nickname)
		{
			NeedToCallPercent = needToCallPercent;
			NeedToCall = needToCall;
			FormatProvider = formatProvider;
		}
	}
}
