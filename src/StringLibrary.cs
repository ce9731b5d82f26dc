#region Namespaces
using System;
#endregion
namespace Bralerio.Shared
{
    /// <summary>
    /// String helpers shared by the data access classes.
    /// </summary>
    public static class StringLibrary
    {
        #region Member Methods
        /// <summary>
        /// Wraps the value in quotes, escaping each quote inside it.
        /// </summary>
        /// <param name="value">contains the value, e.g. O'Brien.</param>
        /// <param name="quote">contains the quote, e.g. '.</param>
        /// <param name="escape">contains what goes before each quote inside the value, e.g. '.</param>
        /// <returns>returns the quoted value, e.g. 'O''Brien'.</returns>
        public static String ConvertToEscapeQuote(String value, String quote, String escape)
        {
            return quote + value.Replace(quote, escape + quote) + quote;
        }
        #endregion
    }
}
