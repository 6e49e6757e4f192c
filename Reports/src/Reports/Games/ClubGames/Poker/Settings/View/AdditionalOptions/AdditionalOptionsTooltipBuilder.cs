/*
 * Turns a collection of game type ids into a readable tooltip phrase. Ids are looked up in the
 * dictionary given at construction, and ids missing from it are dropped. The remaining names keep
 * the input order, and each gets an " NL/PL" suffix. They are separated by commas, with " and "
 * before the last one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Com.Torsatra.ServiceManager.BizLogic;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Poker.Settings.View.AdditionalOptions
{
    internal class AdditionalOptionsTooltipBuilder
    {
        private readonly IDictionary<BLBaseGUID, string> gameTypesDictionary;

        public AdditionalOptionsTooltipBuilder(IDictionary<BLBaseGUID, string> gameTypesDictionary)
        {
            this.gameTypesDictionary = gameTypesDictionary;
        }

        public string GetFormattedAllowedGames(ICollection<BLBaseGUID> allowedGameTypes)
        {
            List<string> allowedGameNames = GetAllowedGameNames(allowedGameTypes);

            string formattedAllowedGames = String.Empty;

            // Empty input yields an empty string. Three names A, B and C yield "A NL/PL, B NL/PL
            // and C NL/PL".
            foreach (string formattedAllowedGame in allowedGameNames)
            {
                // Positions are found by comparing name values, not indexes.
                if (allowedGameNames.Last().Equals(formattedAllowedGame))
                {
                    formattedAllowedGames += " and ";
                }
                else if (!allowedGameNames.First().Equals(formattedAllowedGame))
                {
                    formattedAllowedGames += ", ";
                }

                formattedAllowedGames += formattedAllowedGame + " NL/PL";
            }

            return formattedAllowedGames;
        }

        private List<string> GetAllowedGameNames(ICollection<BLBaseGUID> allowedGameTypes)
        {
            // Filtering with ContainsKey before indexing avoids a KeyNotFoundException for unknown
            // ids.
            return allowedGameTypes.Where(gameTypeId => gameTypesDictionary.ContainsKey(gameTypeId)).Select(gameTypeId => gameTypesDictionary[gameTypeId]).ToList();
        }
    }
}
