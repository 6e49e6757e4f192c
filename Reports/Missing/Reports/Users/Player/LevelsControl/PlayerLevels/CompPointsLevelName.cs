/*
 * Holds a level's text in one language: the language code and name are fixed when the object is
 * built, while the description stays null until a caller sets it.
 */
using Com.Torsatra.ServiceManager.Reports.Common.Languages;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Users.Player.LevelsControl.PlayerLevels
{
    /// <summary>
    /// A level's name and description in one language.
    /// </summary>
    public class CompPointsLevelName
    {
        public CompPointsLevelName(LanguageCode languageCode, string name)
        {
            LanguageCode = languageCode;
            Name = name;
        }

        public LanguageCode LanguageCode { get; }

        public string Name { get; }

        public string Description { get; set; }
    }
}
