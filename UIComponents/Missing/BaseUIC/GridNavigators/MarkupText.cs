using System;
using System.Collections.Generic;
using System.Drawing;
using System.Net;
using System.Text.RegularExpressions;

namespace Com.Torsatra.ServiceManager.UIComponents.BaseUIC.GridNavigators
{
    /// <summary>
    /// One piece of a marked-up text, in its colour (null keeps the grid's) and weight.
    /// </summary>
    public class MarkupRun
    {
        public MarkupRun(string text, Color? color, bool isBold)
        {
            Text = text;
            Color = color;
            IsBold = isBold;
        }

        public string Text { get; }

        public Color? Color { get; }

        public bool IsBold { get; }
    }

    /// <summary>
    /// Reads the markup of the grid's cells and tooltips: &lt;color=...&gt; (a colour name or
    /// #rrggbb) and &lt;b&gt;, each closed by its end tag, and &lt;br&gt;; other tags are left out
    /// and entities are decoded.
    /// </summary>
    public static class MarkupText
    {
        private static readonly Regex Tag = new Regex("<(/?)([a-z]+)(?:=([^>]*))?[^>]*>", RegexOptions.IgnoreCase);

        public static IReadOnlyList<MarkupRun> Parse(string markup)
        {
            var runs = new List<MarkupRun>();
            var position = 0;
            Color? color = null;
            var isBold = false;

            markup = markup ?? string.Empty;
            foreach (Match tag in Tag.Matches(markup))
            {
                Add(runs, markup.Substring(position, tag.Index - position), color, isBold);
                position = tag.Index + tag.Length;

                var isEnd = tag.Groups[1].Length > 0;

                switch (tag.Groups[2].Value.ToLowerInvariant())
                {
                    case "color":
                        color = isEnd ? (Color?)null : ColorTranslator.FromHtml(tag.Groups[3].Value);
                        break;
                    case "b":
                        isBold = !isEnd;
                        break;
                    case "br":
                        Add(runs, Environment.NewLine, color, isBold);
                        break;
                }
            }
            Add(runs, markup.Substring(position), color, isBold);

            return runs;
        }

        private static void Add(List<MarkupRun> runs, string text, Color? color, bool isBold)
        {
            if (text.Length > 0)
            {
                runs.Add(new MarkupRun(WebUtility.HtmlDecode(text), color, isBold));
            }
        }
    }
}
