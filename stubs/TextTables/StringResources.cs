// Stand-in for the library's hidden string table, which is not part of this repository and is
// not decoded here. Each offset gets its own placeholder that no address can hold, so every
// replacement, word look-up and marker that uses one still runs and matches nothing of the input.
using System.Globalization;

namespace TextTables
{
    /// <summary>
    /// Stand-in for the hidden string table read by AddressStream.
    /// </summary>
    internal static class StringResources
    {
        /// <summary>
        /// Returns a private-use character followed by the offset: never empty, with no space, and
        /// one for each offset.
        /// </summary>
        /// <param name="offset">Offset of the string in the hidden table</param>
        public static string VWyNZqcbG(int offset)
        {
            return "\uE000" + offset.ToString(CultureInfo.InvariantCulture);
        }
    }
}
