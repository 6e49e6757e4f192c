/*
 * Sets how rows of the suspicious poker hand report are displayed. The two card columns go through
 * a card formatter and render as HTML, list and game values become plain text, and several numeric
 * columns turn red past fixed thresholds. Configure ties each property to its formatters, and the
 * static methods below are those formatters: each takes the property value, and one also takes the
 * whole report row.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Drawing;
using System.Linq;
using System.Text;
using Com.Torsatra.ServiceManager.Reports.Base;
using Com.Torsatra.ServiceManager.Reports.Base.Property;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Poker.Common;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Poker.History.Fraud.SuspiciousHands
{
	class SuspiciousPokerHandReportPropertiesDescriptor : ReportObjectPropertiesDescriptor<SuspiciousPokerHandReport>
	{
		public override void Configure()
		{
			HasHighlightEvenBand();
			// hideCards is false for both card columns, so the cards are not hidden, and AsHtml
			// makes the grid render the formatted text as markup.
			WithProperty(suspiciousPokerHandReport => suspiciousPokerHandReport.PocketCards)
				.HasValueFormatter(new PokerCardsFormatter(hideCards: false))
				.AsHtml();
			WithProperty(suspiciousPokerHandReport => suspiciousPokerHandReport.OpponentPocketCards)
				.HasValueFormatter(new PokerCardsFormatter(hideCards: false))
				.AsHtml();
			WithProperty(suspiciousPokerHandReport => suspiciousPokerHandReport.PlayerHandAttributeNames)
				.HasValueFormatter(FormatPlayerHandAttributes);
			WithProperty(suspiciousPokerHandReport => suspiciousPokerHandReport.Game)
				.HasValueFormatter(FormatGame);
			WithProperty(suspiciousPokerHandReport => suspiciousPokerHandReport.Equity)
				.HasColorFormatter(FormatEquityColor);
			// Need-to-call gets two formatters: its text is blank for Ace hands, and it turns red
			// at or below 5.
			WithProperty(suspiciousPokerHandReport => suspiciousPokerHandReport.NeedToCallPercent)
				.HasValueFormatter(FormatNeedToCallPercent)
				.HasColorFormatter(FormatNeedToCallPercentColor);
			WithProperty(suspiciousPokerHandReport => suspiciousPokerHandReport.StackLostPercent)
				.HasColorFormatter(FormatStackLostPercentColor);
			// The hero formatter may add a color tag, so this column must render as HTML.
			WithProperty(suspiciousPokerHandReport => suspiciousPokerHandReport.HeroNicknameLink)
				.HasValueFormatter(FormatHeroNickname)
				.AsHtml();
		}

		/// <summary>
		/// Joins the names with single spaces; for example ["Fe", "Fr"] gives "Fe Fr", and an empty
		/// list gives an empty string.
		/// </summary>
		private static string FormatPlayerHandAttributes(IReadOnlyList<string> playerHandAttributes)
			=> string.Join(" ", playerHandAttributes);

		/// <summary>
		/// Builds two lines: the name, wallet short name and stakes joined by commas, then the
		/// attributes joined by spaces; for example "NL, W, 1/2" above "6max".
		/// </summary>
		private static string FormatGame(GameInfo gameInfo)
		{
			var sb = new StringBuilder();
			sb.AppendLine($"{gameInfo.GameName}, {gameInfo.WalletShortName}, {gameInfo.Stakes}");
			sb.Append(string.Join(" ", gameInfo.Attributes));
			return sb.ToString();
		}

		/// <summary>
		/// Red from 90 up, otherwise null for no color; 89.99 gives null, 90 gives red.
		/// </summary>
		private static Color? FormatEquityColor(decimal equity)
			=> equity >= 90.0M
				? Color.Red
				: default(Color?);

		/// <summary>
		/// Blank when the hand has the Ace attribute. Otherwise the value is formatted with the
		/// current culture's N pattern, which usually gives two decimals and group separators, so
		/// 3.5 becomes "3.50".
		/// </summary>
		private static string FormatNeedToCallPercent(decimal equity, SuspiciousPokerHandReport report)
		{
			if (!report.PlayerHandAttributes.Contains(Common.HandAttribute.PlayerHandAttributeType.Ace))
			{
				return equity.ToString("N");
			}

			return string.Empty;
		}

		/// <summary>
		/// Red at or below 5, null above; 5 is red, 5.01 is not.
		/// </summary>
		private static Color? FormatNeedToCallPercentColor(decimal equity)
			=> equity <= 5
				? Color.Red
				: default(Color?);

		/// <summary>
		/// Red from 75 up, null below; 74.9 gives null, 75 gives red.
		/// </summary>
		private static Color? FormatStackLostPercentColor(decimal equity)
			=> equity >= 75
				? Color.Red
				: default(Color?);

		/// <summary>
		/// Starts from the link value's text and, for a new player, appends " New" inside a color
		/// tag that the HTML column renders.
		/// </summary>
		private static string FormatHeroNickname(NewSuspiciousGamerExplorerLink heroNicknameLink)
		{
			string formattedGamerLink = heroNicknameLink.Value.ToString();
			if (heroNicknameLink.IsNew)
			{
				formattedGamerLink += string.Format("<color={0}>{1}</color>", "#EEC472", " New");
			}

			return formattedGamerLink;
		}
	}
}
