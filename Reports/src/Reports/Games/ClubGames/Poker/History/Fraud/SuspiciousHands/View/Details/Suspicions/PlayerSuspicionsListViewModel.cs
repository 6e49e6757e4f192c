/*
 * Turns one suspicious hand report into the suspicion view models shown for its hero. SetData
 * rebuilds the list from the hand's attributes, and Create maps each attribute to its view model
 * type. The new-player suspicion is kept apart in its own property. The format provider given at
 * construction is shared by every item that shows money.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Poker.History.Common.HandAttribute;
using Com.Torsatra.ServiceManager.UIComponents.WPF;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Poker.History.Fraud.SuspiciousHands.View.Details.Suspicions
{
	class PlayerSuspicionsListViewModel : BaseViewModel
	{
		/// <summary>
		/// Backing field for the separate new-player item; it is null when the hero is not new.
		/// </summary>
		private NewPlayerSuspicionViewModel newPlayerSuspicionViewModel;

		private readonly IFormatProvider formatProvider;

		public ObservableCollection<PlayerSuspicionViewModel> PlayerSuspicionViewModels { get; }

		public NewPlayerSuspicionViewModel NewPlayerSuspicionViewModel
		{
			get => newPlayerSuspicionViewModel;
			private set => SetPropertyValue(ref newPlayerSuspicionViewModel, value);
		}

		public PlayerSuspicionsListViewModel(IFormatProvider formatProvider)
		{
			this.formatProvider = formatProvider;
			PlayerSuspicionViewModels = new ObservableCollection<PlayerSuspicionViewModel>();
		}

		/// <summary>
		/// Call this for each newly selected hand; it replaces all earlier content and does not
		/// merge with it.
		/// </summary>
		public void SetData(SuspiciousPokerHandReport suspiciousPokerHand)
		{
			// Clearing first keeps the previous hand's items out of the list.
			PlayerSuspicionViewModels.Clear();

			// NewPlayer is skipped because Create has no case for it and would throw; it is shown
			// through NewPlayerSuspicionViewModel instead. The other attributes keep the report's
			// order.
			foreach (var playerHandAttributeType in suspiciousPokerHand.PlayerHandAttributes.Where(attribute => attribute != PlayerHandAttributeType.NewPlayer))
			{
				PlayerSuspicionViewModels.Add(Create(playerHandAttributeType, suspiciousPokerHand));
			}

			// Resetting before the check makes sure no new-player item from an earlier hand
			// remains when this hero is not new.
			NewPlayerSuspicionViewModel = null;

			if (suspiciousPokerHand.HeroInfo.NewPlayer)
			{
				// The flag passed in comes from the opponent, while the nickname is the hero's.
				NewPlayerSuspicionViewModel = new NewPlayerSuspicionViewModel(suspiciousPokerHand.OpponentInfo.NewPlayer, suspiciousPokerHand.HeroNickname);
			}
		}

		/// <summary>
		/// Every item describes the hero: the nickname and gamer info always come from HeroInfo,
		/// never from the opponent.
		/// </summary>
		private PlayerSuspicionViewModel Create(PlayerHandAttributeType playerHandAttributeType, SuspiciousPokerHandReport suspiciousPokerHand)
		{
			string nickname = suspiciousPokerHand.HeroNickname;

			var gamerInfo = suspiciousPokerHand.HeroInfo;

			switch (playerHandAttributeType)
			{
				case PlayerHandAttributeType.Pbl:
					return new PreflopBigLooseSuspicionViewModel(suspiciousPokerHand.StackLostPercent, suspiciousPokerHand.Bets, suspiciousPokerHand.Stack, nickname, formatProvider);
				case PlayerHandAttributeType.Fr:
					return new FoldOnSmallRaiseSuspicionViewModel(suspiciousPokerHand.NeedToCallPercent, suspiciousPokerHand.NeedToCall, nickname, formatProvider);
				case PlayerHandAttributeType.Fe:
					return new FoldWithBigEquitySuspicionViewModel(suspiciousPokerHand.Equity, nickname);
				case PlayerHandAttributeType.Fsh:
					return new FoldWithStrongHandSuspicionViewModel(gamerInfo.CardsCombinations, nickname);
				case PlayerHandAttributeType.Ace:
					return new AllInCashoutWithHighEquityViewModel(nickname, gamerInfo.VisibleEquity, gamerInfo.RealEquity);
				default:
					// Any other attribute throws, so a new attribute kind needs its own case here.
					throw new ArgumentOutOfRangeException(nameof(playerHandAttributeType), playerHandAttributeType, null);
			}
		}
	}
}
