using System.Text.RegularExpressions;

namespace ZalroVan.Auxiliary
{
    /// <summary>
    /// Регулярные выражения для приложения
    /// </summary>
    public class RegexUtilities
    {
        /// <summary>
        /// Проверяет строку на соответствие формату email
        /// </summary>
        public static bool IsValidEmail(string strIn)
        {
            // Accepts a quoted or dotted local part and either a bracketed IPv4 literal or a
            // domain ending in 2 to 6 letters.
            return Regex.IsMatch(strIn, @"^(?("")(""[^""]+?""@)|(([0-9a-zA-Z]((\.(?!\.))|[-!#\$%&'\*\+/=\?\^`\{\}\|~\w])*)(?<=[0-9a-zA-Z])@))(?(\[)(\[(\d{1,3}\.){3}\d{1,3}\])|(([0-9a-zA-Z][-\w]*[0-9a-zA-Z]\.)+[a-zA-Z]{2,6}))$");
        }
    }
}
