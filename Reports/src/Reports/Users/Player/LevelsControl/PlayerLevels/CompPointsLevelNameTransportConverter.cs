/*
 * Converts comp-points level names between the transport layer's two parallel arrays, captions and
 * descriptions, and a list of CompPointsLevelName objects with one entry per language.
 * CreateFromTransport merges the two arrays by language code into single entries. CreateTransport
 * splits the list back into two arrays and uses SetText to drop any language whose caption or
 * description is blank. Both directions build dictionaries keyed by language code, so a language
 * repeated within one input makes ToDictionary throw.
 */
using System.Collections.Generic;
using System.Linq;
using Com.Torsatra.ServiceManager.Reports.Common.Languages;
using Com.Torsatra.ServiceManager.Reports.Reports.Common.LocalizedText;
using Com.Torsatra.ServiceManager.TransportLayer;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Users.Player.LevelsControl.PlayerLevels
{
    internal static class CompPointsLevelNameTransportConverter
    {
        public static IReadOnlyList<CompPointsLevelName> CreateFromTransport(
            TLocalizedString[] captions,
            TLocalizedString[] descriptions)
        {
            // A null captions array returns an empty list, and the descriptions are then never
            // read, even if some are present.
            if (captions == null)
            {
                return new List<CompPointsLevelName>();
            }

            var names = captions.ToDictionary(
                caption => caption.language.Create(),
                caption => new CompPointsLevelName(caption.language.Create(), caption.value));
            // This list holds names only. It is the result when descriptions is null and is
            // rebuilt below otherwise.
            var allNames = names.Select(name => new CompPointsLevelName(name.Key, name.Value.Name)).ToList();

            if (descriptions != null)
            {
                var allDescriptions = descriptions.ToDictionary(
                    description => description.language.Create(),
                    description => description);

                foreach (var descriptionData in allDescriptions)
                {
                    if (descriptionData.Value == null) continue;

                    // Descriptions are matched to captions by language. A match fills Description
                    // on the existing entry; a language with no caption gets a new entry with a
                    // null Name. Example: captions en "Gold", de "Gold" and descriptions en "Top",
                    // fr "Haut" give en Gold/Top, de Gold with no description, and fr with no name
                    // and description Haut.
                    if (names.ContainsKey(descriptionData.Key))
                    {
                        names[descriptionData.Key].Description = descriptionData.Value.value;
                    }
                    else
                    {
                        names.Add(descriptionData.Key, new CompPointsLevelName(descriptionData.Key, null)
                        {
                            Description = descriptionData.Value.value
                        });
                    }
                }

                // The merged entries are copied into new CompPointsLevelName objects, so the
                // returned list shares no instances with the working dictionary.
                allNames = names.Select(name => new CompPointsLevelName(name.Key, name.Value.Name)
                {
                    Description = name.Value.Description
                }).ToList();
            }

            return allNames;
        }

        public static (TLocalizedString[] captions, TLocalizedString[] descriptions) CreateTransport(
            IReadOnlyList<CompPointsLevelName> settingNames)
        {
            // Each setting yields one caption and one description, even when its text is null or
            // blank. SetText filters the blank ones out below.
            var captions = settingNames.Select(setting => new BLLocalizedString(setting.LanguageCode)
            {
                Text = setting.Name
            }).ToList();
            var descriptions = settingNames.Select(setting => new BLLocalizedString(setting.LanguageCode)
            {
                Text = setting.Description
            }).ToList();

            var allCaptions = new Dictionary<LanguageCode, BLLocalizedString>();
            var allDescriptions = new Dictionary<LanguageCode, BLLocalizedString>();
            var captionDictionary = captions.ToDictionary(caption => caption.LanguageCode);
            var descriptionDictionary = descriptions.ToDictionary(caption => caption.LanguageCode);

            // SetText returns the dictionary it edits, so allCaptions ends up as captionDictionary
            // itself. With an empty settingNames the loops never run, and the empty dictionaries
            // above are returned. Example: en name "Gold" with a blank description and de name
            // "Gold" with description "Stufe" give captions for en and de but a description only
            // for de.
            foreach (var blCaption in captions)
            {
                allCaptions = SetText(captionDictionary, blCaption.LanguageCode, blCaption.Text);
            }

            foreach (var blDescription in descriptions)
            {
                allDescriptions = SetText(descriptionDictionary, blDescription.LanguageCode, blDescription.Text);
            }

            var transportCaptions = allCaptions.Select(dictionary => dictionary.Value.CreateTransport()).ToArray();
            var transportDescriptions = allDescriptions.Select(dictionary => dictionary.Value.CreateTransport()).ToArray();

            return (transportCaptions, transportDescriptions);
        }

        /// <summary>
        /// Applies one text to one language's entry. Null, empty or whitespace text removes that
        /// language. Any other text overwrites the Text of the existing entry, or adds a new entry.
        /// Returns the same dictionary instance it was given.
        /// </summary>
        private static Dictionary<LanguageCode, BLLocalizedString> SetText(
            Dictionary<LanguageCode, BLLocalizedString> dictionary,
            LanguageCode languageCode,
            string text)
        {
            if (string.IsNullOrWhiteSpace(text))
            {
                if (dictionary.ContainsKey(languageCode))
                {
                    dictionary.Remove(languageCode);
                }
            }
            else
            {
                BLLocalizedString localizedString;
                if (dictionary.ContainsKey(languageCode))
                {
                    localizedString = dictionary[languageCode];
                }
                else
                {
                    localizedString = new BLLocalizedString(languageCode);
                    dictionary.Add(languageCode, localizedString);
                }

                localizedString.Text = text;
            }

            return dictionary;
        }
    }
}
