/*
 * Read-only data for a preflop-big-loose suspicion: the percent of stack lost, the bets and stack
 * as Money, and a format provider, all fixed at construction. The nickname is the fourth
 * constructor argument.
 */
using System;
using Com.Torsatra.ServiceManager.Reports.Common;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Poker.History.Fraud.SuspiciousHands.View.Details.Suspicions
{
	public class PreflopBigLooseSuspicionViewModel : PlayerSuspicionViewModel
	{
		public decimal StackLostPercent { get; }

		public Money Bets { get; }

		public Money Stack { get; }

		public IFormatProvider FormatProvider { get; }

		public PreflopBigLooseSuspicionViewModel(decimal stackLostPercent, Money bets, Money stack, string nickname, IFormatProvider formatProvider)
			: base(nickname)
		{
			StackLostPercent = stackLostPercent;
			Bets = bets;
			Stack = stack;
			FormatProvider = formatProvider;
		}
	}
}
