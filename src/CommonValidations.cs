/*
 * Checks whether a string looks like an email address, by regular expression; null gives false.
 */
using System.Text.RegularExpressions;

namespace Sellario
{
    public static class CommonValidations
    {
        public static bool ValidateEmail(string sEmail)
        {
            if (sEmail == null) { return false; }
            return Regex.IsMatch(sEmail, @"^
                                                [-a-zA-Z0-9][-.a-zA-Z0-9]*
                                                @
                                                [-.a-zA-Z0-9]+
                                                (\.[-a-zA-Z0-9]+)*
                                                \.
                                                (
                                                com|edu|info|gov|int|mil|net|org|biz|
                                                name|museum|coop|aero|pro
                                                |
                                                [a-zA-Z]{2}
                                                )
                                                $", RegexOptions.IgnorePatternWhitespace);
        }
    }
}
