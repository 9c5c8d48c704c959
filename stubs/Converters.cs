// Stand-in for Converters of the outside Common.Functions library, which no registry serves: only
// the member that Meltalix.Mailing calls.
using System;
using System.Globalization;

namespace Common.Functions
{
    public static class Converters
    {
        public static string DateToString(DateTime date)
        {
            return date.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
        }
    }
}
