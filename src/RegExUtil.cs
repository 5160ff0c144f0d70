/*
 * Regex helpers that check time and digit strings, split text without breaking quoted parts, and
 * find quoted strings, tag pairs and prefixed words. Token arguments go into patterns unescaped,
 * so they are read as regex syntax.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace Sellario
{
    public static class RegExUtil
    {
        /// <summary>
        /// Hours are 0–23, optionally space-padded, and minutes are one digit or 00–59: "9:05" and
        /// " 7:3" pass, "24:00" fails.
        /// </summary>
        public const string TimePattern = @"^(([' '][0-9])|([0-9])|([0-1][0-9])|([2][0-3])):(([0-9])|([0-5][0-9]))$";
        /// <summary>
        /// Hours go up to 99, followed by minutes, a '&lt;' and one or two digits, e.g.
        /// "36:15&lt;2".
        /// </summary>
        public const string TimePatternForMoreThan24Hours = @"^(([' '][0-9])|([0-9])|([0-1][0-9])|([0-9][0-9])):(([0-9])|([0-5][0-9]))<(([0-9])|([0-9][0-9]))$";

        public static bool IsTime(string value)
        {
            Regex regex = new Regex(TimePattern);
            return regex.IsMatch(value);
        }

        public static bool IsTime(string value, bool moreThan24HoursFormat)
        {
            if (moreThan24HoursFormat)
            {
                Regex regex = new Regex(TimePatternForMoreThan24Hours);
                return regex.IsMatch(value);
            }
            else
            {
                return IsTime(value);
            }
        }

        public static bool IsNumeric(string value)
        {
            Regex regex = new Regex(@"^\d+$");
            return regex.IsMatch(value);
        }

        public static string[] SplitQuoted(string value, params char[] tokens)
        {
            string charToUse = new string(tokens);
            // The capture group makes Split return each field between separators: a,"b,c",d with
            // ',' gives "", a, ",", "b,c" with its quotes, ",", d, "".
            string pattern = @"([^\""" + charToUse + @"]+|\"".+?\"")";
            Regex regex = new Regex(pattern);
            return regex.Split(value);
        }

        public static string[] SplitAvoidingSingleQuotes(string value, string token)
        {
            // A token is skipped when exactly one quote appears between the last split and the
            // token: a,'b,c',d with ',' gives a, 'b,c', d; IgnorePatternWhitespace drops spaces in
            // the token.
            string pattern = @"(?<!\G[^']*'[^']*)" + token;
            return Regex.Split(value, pattern, RegexOptions.IgnorePatternWhitespace);
        }


        public static MatchCollection GetQuotes(string value)
        {
            // A space must follow the closing quote, and that space is part of the match.
            string pattern = @"""[^""\\]*(\\.[^""\\]*)*"" ";
            Regex regex = new Regex(pattern);
            return regex.Matches(value);
        }

        public static MatchCollection GetHtmlStyleTags(string value)
        {
            // Only upper-case tag names match, and \1 requires the same closing tag: <B>x</B>
            // matches, <b>x</b> does not.
            string pattern = @"<([A-Z][A-Z0-9]*)\b[^>]*>(.*?)</\1>";
            Regex regex = new Regex(pattern);
            return regex.Matches(value);
        }

        public static MatchCollection GetWordsStartingWith(string value, string token)
        {
            // The whitespace before the token is required and is included in the match, so a word
            // at the very start of the string is missed.
            string pattern = @"\s" + token + @"\w*";
            Regex regex = new Regex(pattern);
            return regex.Matches(value);
        }

        public static Dictionary<string, List<Match>> GroupMatches(MatchCollection matches)
        {
            Dictionary<string, List<Match>> groupMatches = new Dictionary<string, List<Match>>();
            List<Match> matchList;

            foreach (Match match in matches)
            {
                if (!groupMatches.TryGetValue(match.Value, out matchList))
                {
                    matchList = new List<Match>();
                    groupMatches.Add(match.Value, matchList);
                }

                matchList.Add(match);
            }

            return groupMatches;
        }
    }
}
