/*
 * Normalizes language codes when they are built, trimmed and in lower case, so equality, hashing
 * and the implicit string conversion all work on that one form. The extensions convert to and from
 * the transport type and order languages for display.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Com.Torsatra.ServiceManager.TransportLayer;

namespace Com.Torsatra.ServiceManager.Reports.Common.Languages
{
    /// <summary>
    /// A language code such as "en", compared without regard to case; it reads as its text.
    /// </summary>
    public sealed class LanguageCode : IEquatable<LanguageCode>
    {
        public static readonly LanguageCode English = new LanguageCode("en");

        private readonly string code;

        public LanguageCode(string code)
        {
            // A null code throws ArgumentNullException; " EN" becomes "en", so it equals the
            // English constant.
            this.code = code?.Trim().ToLowerInvariant() ?? throw new ArgumentNullException(nameof(code));
        }

        public static implicit operator string(LanguageCode languageCode)
        {
            return languageCode?.code;
        }

        public static bool operator ==(LanguageCode first, LanguageCode next)
        {
            // object.Equals gives true for two nulls and false for one, and otherwise calls the
            // Equals override.
            return Equals(first, next);
        }

        public static bool operator !=(LanguageCode first, LanguageCode next)
        {
            return !Equals(first, next);
        }

        public bool Equals(LanguageCode other)
        {
            return other is not null && other.code == code;
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as LanguageCode);
        }

        public override int GetHashCode()
        {
            // Hashes the normalized text, so equal codes hash alike and work as dictionary keys.
            return code.GetHashCode();
        }

        public override string ToString()
        {
            return code;
        }
    }

    public class Language
    {
        public Language(LanguageCode code, string name)
        {
            Code = code;
            Name = name;
        }

        public LanguageCode Code { get; }

        public string Name { get; }
    }

    public static class LanguageExtensions
    {
        public static LanguageCode Create(this TLanguage transport)
        {
            return new LanguageCode(transport.code);
        }

        public static TLanguage ConvertToTransport(this LanguageCode code)
        {
            return new TLanguage { code = code };
        }

        /// <summary>
        /// The languages with the default one first, then the others by code.
        /// </summary>
        public static IReadOnlyList<Language> OrderByCode(this IEnumerable<Language> languages, LanguageCode defaultCode)
        {
            // False sorts before true, so the language equal to defaultCode comes first, and the
            // rest follow by ordinal code. With de, en and fr and default fr, the order is fr, de,
            // en.
            return languages.OrderBy(language => language.Code != defaultCode).ThenBy(language => (string)language.Code, StringComparer.Ordinal).ToList();
        }
    }
}
