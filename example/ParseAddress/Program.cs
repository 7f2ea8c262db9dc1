/*
 * Parses each command-line argument as an address and prints the text returned by Parse, then each
 * part it found on its own labelled line. A blank line separates one address from the next.
 */
using System;
using PELDEBEX.Library.AddressParser;

namespace ParseAddress
{
    /// <summary>
    /// Parses each command-line argument as an address and prints the text and its parts.
    /// </summary>
    public class Program
    {
        /// <summary>
        /// Entry point.
        /// </summary>
        /// <param name="args">Addresses to parse</param>
        public static void Main(string[] args)
        {
            foreach (string lsAddress in args)
            {
                AddressStream oAddress = new AddressStream(lsAddress);
                // Parse is called inside the first WriteLine, so every part read below happens
                // after it, in the same order the tests use.
                Console.WriteLine("text: " + oAddress.Parse());
                Console.WriteLine("number: " + oAddress.StreetNumber);
                Console.WriteLine("pre-directional: " + oAddress.PreDirectional);
                Console.WriteLine("name: " + oAddress.StreetName);
                Console.WriteLine("suffix: " + oAddress.StreetSuffix);
                Console.WriteLine("post-directional: " + oAddress.PostDirectional);
                Console.WriteLine("designator: " + oAddress.SecondaryUnitDesignator);
                Console.WriteLine("unit: " + oAddress.SecondaryUnit);
                Console.WriteLine("second part: " + oAddress.SecondPart);
                Console.WriteLine("PO box: " + oAddress.POBox);
                Console.WriteLine();
            }
        }
    }
}
