using System;
using System.Threading;
using System.Text.RegularExpressions;
using System.Globalization;
using TextTables;

namespace PELDEBEX.Library.AddressParser
{
    /// <summary>
    /// AddressParser object.  This class takes an address (free-form) and breaks it up into USPS
    /// standard-compliant components, such as street number, street name, street suffix, and direction
    /// extension.
    /// </summary>
    public class AddressStream
    {
        /// <summary>Street suffix names, the NAME column of the vocabulary</summary>
        private readonly string[] suffixNames = new string[203];
        /// <summary>USPS standard abbreviation of each suffix name, the ABBR column</summary>
        private readonly string[] suffixAbbreviations = new string[203];
        /// <summary>Comma-separated other spellings of each suffix name, the SPELLINGS column</summary>
        private readonly string[] suffixSpellings = new string[203];
        /// <summary>Type of parsing to do</summary>
        private readonly ParseType m_ParseType = ParseType.TitleCase;
        /// <summary> Split address on whitespace </summary>
        private string[] words = null;
        /// <summary>When true, directional found may have been a street-name</summary>
        private bool possibleStreetName = false;
        private string m_POBox = null;  //Returned to user
        private string m_PostDirectional = "";  //Returned to user
        private string m_PreDirectional = null;  //Returned to user
        private string m_SecondaryUnit = null;  //Returned to user
        private string m_SecondaryUnitDesignator = null;  //Returned to user
        private string m_SecondPart = null;  //Returned to user
        private string m_StreetName = null;  //Returned to user
        private string m_StreetNumber = string.Empty;  //Returned to user
        private string m_StreetSuffix = string.Empty;  //Returned to user

        /// <summary>
        ///  Main contructor, giving it an address upon initialization
        /// </summary>
        /// <param name="lsAddress">Address to be parsed</param>
        public AddressStream(string lsAddress) : this(lsAddress, ParseType.TitleCase) { }

        /// <summary>
        ///  Main contructor, giving it an address upon initialization
        /// </summary>
        /// <param name="lsAddress">Address to be parsed</param>
        public AddressStream(string lsAddress, ParseType parseType)
        {
            m_ParseType = parseType;
            m_Address = lsAddress;
        }

        public string POBox
        {
            get { return m_POBox; }
        }

        public string PostDirectional
        {
            get { return m_PostDirectional; }
        }

        public string PreDirectional
        {
            get { return m_PreDirectional; }
        }

        public string SecondaryUnit
        {
            get { return m_SecondaryUnit; }
        }

        public string SecondaryUnitDesignator
        {
            get { return m_SecondaryUnitDesignator; }
        }

        public string StreetName
        {
            get
            {
                if (m_StreetName == null)
                    return string.Empty;
                else
                    return m_StreetName.Trim();
            }
        }

        public string StreetNumber
        {
            get { return m_StreetNumber; }
        }

        public string StreetSuffix
        {
            get { return m_StreetSuffix; }
        }

        public string SecondPart
        {
            set { m_SecondPart = value; }
            get { return m_SecondPart; }
        }

        /// <summary>
        /// Title case lowers the text first, because ToTitleCase leaves words that are fully upper
        /// case unchanged. All casing uses the current thread culture, so results can differ
        /// between cultures.
        /// </summary>
        private void applyAppropriateCase()
        {
            //Only apply case when not null
            TextInfo oTextInfo = Thread.CurrentThread.CurrentCulture.TextInfo;

            switch (m_ParseType)
            {
                case ParseType.AllUpperCase:
                    if (m_StreetNumber != null) m_StreetNumber = oTextInfo.ToUpper(m_StreetNumber);
                    if (m_PreDirectional != null) m_PreDirectional = oTextInfo.ToUpper(m_PreDirectional);
                    if (m_StreetName != null) m_StreetName = oTextInfo.ToUpper(m_StreetName);
                    if (m_StreetSuffix != null) m_StreetSuffix = oTextInfo.ToUpper(m_StreetSuffix);
                    if (m_PostDirectional != null) m_PostDirectional = oTextInfo.ToUpper(m_PostDirectional);
                    if (m_SecondaryUnitDesignator != null) m_SecondaryUnitDesignator = oTextInfo.ToUpper(m_SecondaryUnitDesignator);
                    if (m_SecondaryUnit != null) m_SecondaryUnit = oTextInfo.ToUpper(m_SecondaryUnit);
                    if (m_SecondPart != null) m_SecondPart = oTextInfo.ToUpper(m_SecondPart);
                    break;
                case ParseType.AllLowerCase:
                    if (m_StreetNumber != null) m_StreetNumber = oTextInfo.ToLower(m_StreetNumber);
                    if (m_PreDirectional != null) m_PreDirectional = oTextInfo.ToLower(m_PreDirectional);
                    if (m_StreetName != null) m_StreetName = oTextInfo.ToLower(m_StreetName);
                    if (m_StreetSuffix != null) m_StreetSuffix = oTextInfo.ToLower(m_StreetSuffix);
                    if (m_PostDirectional != null) m_PostDirectional = oTextInfo.ToLower(m_PostDirectional);
                    if (m_SecondaryUnitDesignator != null) m_SecondaryUnitDesignator = oTextInfo.ToLower(m_SecondaryUnitDesignator);
                    if (m_SecondaryUnit != null) m_SecondaryUnit = oTextInfo.ToLower(m_SecondaryUnit);
                    if (m_SecondPart != null) m_SecondPart = oTextInfo.ToLower(m_SecondPart);
                    break;
                case ParseType.TitleCase:
                    if (m_StreetNumber != null) m_StreetNumber = oTextInfo.ToTitleCase(oTextInfo.ToLower(m_StreetNumber));
                    if (m_PreDirectional != null) m_PreDirectional = oTextInfo.ToTitleCase(oTextInfo.ToLower(m_PreDirectional));
                    if (m_StreetName != null) m_StreetName = oTextInfo.ToTitleCase(oTextInfo.ToLower(m_StreetName));
                    if (m_StreetSuffix != null) m_StreetSuffix = oTextInfo.ToTitleCase(oTextInfo.ToLower(m_StreetSuffix));
                    if (m_PostDirectional != null) m_PostDirectional = oTextInfo.ToTitleCase(oTextInfo.ToLower(m_PostDirectional));
                    if (m_SecondaryUnitDesignator != null) m_SecondaryUnitDesignator = oTextInfo.ToTitleCase(oTextInfo.ToLower(m_SecondaryUnitDesignator));
                    if (m_SecondaryUnit != null) m_SecondaryUnit = oTextInfo.ToTitleCase(oTextInfo.ToLower(m_SecondaryUnit));
                    if (m_SecondPart != null) m_SecondPart = oTextInfo.ToTitleCase(oTextInfo.ToLower(m_SecondPart));
                    break;
            }
        }

        /// <summary>
        /// Assigns directionals by position: in the first word it is a pre-directional, right after
        /// the house number it depends on what comes before, and anywhere else it is a
        /// post-directional. An adjacent second directional is appended, unless it repeats the
        /// first, and is then skipped.
        /// </summary>
        private void determineDirectionals()
        {
            for (int i = 0; i <= words.Length - 1; i++)
            {
                string dir = findDirectional(words[i]);
                if (dir != string.Empty)
                {
                    //direction!
                    //prefix or postfix?
                    if (i == 0)
                    {
                        m_PreDirectional = dir; //Prefix!

                        //MUST CHECK FOR DIRECTIONAL POSTFIX OVERFLOW!!
                        if (i != words.Length - 1)
                        {
                            dir = findDirectional(words[i + 1]);
                            // Because findDirectional has just set possibleStreetName, this check is
                            // false whenever the first word was a directional, so no second word
                            // is appended here.
                            if (dir != string.Empty && !possibleStreetName)
                            {
                                //actually a postfix directional
                                //Attach it!
                                if (dir != m_PreDirectional) m_PreDirectional += dir;
                                i++;
                            }
                        }
                        //It either was already found, or now was found, checking latter..have to exit since again our else checks that dir == string.Empty
                    }
                    else if (m_StreetNumber.IndexOf(words[i - 1]) > -1)
                    {
                        //This directional is the preceeding element then, we need to be certain nothing is located before it
                        //This tests the limits...
                        if (i - 1 > 0)
                        {
                            if (findSecondaryUnit(words[i - 2]) == string.Empty)
                            {
                                //Housenumber was NOT secondary type unit type, this is a prefix directional
                                m_PostDirectional = dir; //Postfix!

                                //MUST CHECK FOR DIRECTIONAL PREFIX OVERFLOW!!
                                if (i != words.Length - 1)
                                {
                                    dir = findDirectional(words[i + 1]);
                                    if (dir != string.Empty)
                                    {
                                        //actually a postfix directional, 2 of 'em!
                                        //Attach it!
                                        if (dir != m_PostDirectional) m_PostDirectional += dir;
                                        i++;
                                    }
                                }
                            }
                        }
                        else
                        {
                            //index = 0, so this is a pre-directional then clearly
                            m_PreDirectional = dir;
                            //Checking for POST-DIRECTIONAL!
                            if (i != words.Length - 1)
                            {
                                dir = findDirectional(words[i + 1]);
                                if (dir != string.Empty && !possibleStreetName)
                                {
                                    //actually a post-directional
                                    //Attach it!
                                    if (dir != m_PreDirectional) m_PreDirectional += dir;
                                    i++;
                                }
                            }
                        }
                    }
                    else
                    {
                        // Only the first post-directional found in this fallback branch is kept.
                        if (m_PostDirectional.Equals(string.Empty))
                            m_PostDirectional = dir;

                        //Finally, we dont know where it went wrong, or if its bad but we should check anyway
                        if (i != words.Length - 1)
                        {
                            dir = findDirectional(words[i + 1]);
                            if (dir != string.Empty && !possibleStreetName)
                            {
                                //actually a postfix directional, 2 of 'em!
                                //Attach it!
                                if (dir != m_PostDirectional) m_PostDirectional += dir;
                                i++;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Finds the first PO box spelling, rewrites it to POBOX, and reads the number that
        /// follows. Only the first matching spelling in list order is replaced. A spelling counts
        /// only as whole words, together with a BOX word right after it, so "TOPO" is no PO box.
        /// </summary>
        private void determinePOBoxLocation()
        {
            bool found = false;

            int index;
            string[] tmp = new string[] { "PO", "P.O.", "P O", "P.O", "PO", "P.O.BOX", "P O BOX", "P.O.B.", "P O B", "P.O.B", "PO.BOX" };

            //Loop through the pob and test for any match, as it is the first appearance we can do this
            for (int i = 0; i < tmp.Length; i++)
            {
                string lsPattern = @"(?<!\S)" + Regex.Escape(tmp[i]) + @"( ?BOX)?(?!\S)";
                if (Regex.IsMatch(m_NewStringAddress, lsPattern))
                {
                    //Definitley a P.O.B with at least one test
                    m_NewStringAddress = Regex.Replace(m_NewStringAddress, lsPattern, "POBOX");
                    m_POBox = "PO";
                    found = true;
                    break;
                }
            }

            if (found)
            {
                //Grab PO BOX and remove it..
                string tmpStreetName = m_NewStringAddress.Substring(m_NewStringAddress.IndexOf("POBOX") + 6).Trim();
                index = tmpStreetName.IndexOf(" ");
                if (index > -1)
                {
                    m_SecondaryUnitDesignator = "PO";
                    // The box number must parse as a double or Convert throws, and reformatting
                    // drops leading zeros, so "007" gives "7".
                    m_SecondaryUnit = Convert.ToDouble(tmpStreetName.Substring(0, index)).ToString();
                }
                else
                {
                    m_SecondaryUnitDesignator = "PO";
                    m_SecondaryUnit = Convert.ToDouble(tmpStreetName).ToString();
                }
            }
        }

        /// <summary>
        /// Takes the first word found in either designator list and maps it to the long form at the
        /// same position in ss, so both arrays must keep matching order and length eight. The word
        /// after it becomes the unit when there is one.
        /// </summary>
        private void determineSecondaryLocation()
        {
            bool found = false;
            int index = 0;

            string[] s = new string[] { "BLDG NO.", "BLDG #.", StringResources.VWyNZqcbG(8134), "APT.", "APARTMENT", "UNIT.", StringResources.VWyNZqcbG(8186), "NUMBER" };
            string[] ss = new string[] { "BUILDING NO.", "BUILDING", "ROOM", "ROOM NO.", "APARTMENT", "APARTMENT.", "NO.", "NUMBER" };
            int i = 0;
            //find that bather.
            for (; i < words.Length; i++)
            {
                index = Array.IndexOf<string>(s, words[i]);
                if (index > -1)
                {
                    found = true;
                    break;
                }
                else if ((index = Array.IndexOf<string>(ss, words[i])) > -1)
                {
                    found = true;
                    break;
                }
            }

            if (found)
            {
                //magic has happened..
                m_SecondaryUnitDesignator = ss[index];
                if (i < words.Length - 1)
                    m_SecondaryUnit = words[i + 1];
            }
            else
            {
                //Kill secondary delimiters unless a PO box was found
                if (m_SecondaryUnitDesignator != "PO")
                {
                    m_SecondaryUnitDesignator = string.Empty;
                }
            }
        }

        /// <summary>
        /// The first word becomes the house number only when it parses as a number greater than
        /// zero. When the second word is a single letter, the two are joined with a marker into one
        /// word and the list is split again, so "12 B MAIN" keeps "12" plus "B" as a single word.
        /// </summary>
        private void determineStreetNumber()
        {
            if (isNumeric(words[0]) && Convert.ToDouble(words[0]) > 0)
            {
                //for now just go the + 1 route..
                m_StreetNumber = words[0];
                // A number holding a non-word character after its first position, as in "12-14",
                // is cleared.
                if (Regex.Match(m_StreetNumber, @"[^\w]+").Index > 0)
                    m_StreetNumber = "";

                if (words.Length > 1)
                    if (Regex.IsMatch(words[1], @"(^[a-zA-Z]{1}$)"))
                    {
                        m_StreetNumber += StringResources.VWyNZqcbG(8412) + words[1];
                        m_NewStringAddress = m_NewStringAddress.Replace(words[0] + " " + words[1], m_StreetNumber);
                        words = m_NewStringAddress.Split(' ');
                    }
            }
        }

        /// <summary>
        /// Returns the directional as written, checking the two-letter and long quadrants first and
        /// then the plain compass words, or empty when there is none. Any hit sets
        /// possibleStreetName for the rest of the parse.
        /// </summary>
        private string findDirectional(string sWhat)
        {
            string[] quads = new string[] { "NW", "SW", "NE", "SE", "NORTHWEST", "SOUTHWEST", "NORTHEAST", "SOUTHEAST" };
            string[] simps = new string[] { "N", "S", "E", "W", "NORTH", "SOUTH", "EAST", "WEST" };

            int i = Array.IndexOf<string>(quads, sWhat);
            if (i > -1)
            {
                possibleStreetName = true;
                return quads[i];
            }
            else
            {
                i = Array.IndexOf<string>(simps, sWhat);
                if (i > -1)
                {
                    possibleStreetName = true;
                    return simps[i];
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Returns true when the word is a street suffix from the vocabulary; a suffix found before it
        /// is moved into the street name
        /// </summary>
        /// <param name="sWhat"></param>
        /// <returns></returns>
        private bool isStreetSuffix(string sWhat)
        {
            configureData();
            int index = Array.IndexOf<string>(suffixNames, sWhat);
            if (index > -1)
            {
                if (m_StreetSuffix.Length == 0)
                {
                    m_StreetSuffix = suffixAbbreviations[index];
                }
                else
                {
                    // Cuts any " n" unit number added by determineStreetName so the stored suffix
                    // can be looked up again in suffixAbbreviations; the same is done in the branches below.
                    m_StreetSuffix = m_StreetSuffix.Split(' ')[0];
                    m_StreetName += suffixNames[Array.IndexOf<string>(suffixAbbreviations, m_StreetSuffix)] + " ";
                    m_StreetSuffix = suffixAbbreviations[index];
                }
                return true;
            }

            // This loop leaves index equal to suffixSpellings.Length when no variant list contains the
            // word, which the next check tests.
            index = 0;
            for (; index < suffixSpellings.Length; index++)
            {
                if (!string.IsNullOrEmpty(suffixSpellings[index]) && Array.IndexOf<string>(suffixSpellings[index].Split(','), sWhat) >= 0)
                    break;
            }

            if (index >= suffixSpellings.Length)
            {
                index = Array.IndexOf<string>(suffixAbbreviations, sWhat);
                if (index <= -1)
                    return false;

                if (m_StreetSuffix.Length == 0)
                {
                    m_StreetSuffix = suffixAbbreviations[index];
                }
                else
                {
                    m_StreetSuffix = m_StreetSuffix.Split(' ')[0];
                    m_StreetName = m_StreetName + " " + suffixNames[Array.IndexOf<string>(suffixAbbreviations, m_StreetSuffix)];
                    m_StreetSuffix = suffixAbbreviations[index];
                }
                return true;
            }

            if (m_StreetSuffix.Length == 0)
            {
                m_StreetSuffix = suffixAbbreviations[index];
            }
            else
            {
                m_StreetSuffix = m_StreetSuffix.Split(' ')[0];
                m_StreetName += suffixNames[Array.IndexOf<string>(suffixAbbreviations, m_StreetSuffix)] + " ";
                m_StreetSuffix = suffixAbbreviations[index];
            }
            return true;
        }

        /// <summary>
        /// Returns the full secondary unit designator, with the word after it, if the abbreviation was found
        /// </summary>
        /// <param name="sWhat"></param>
        /// <returns></returns>
        private string findSecondaryUnit(string sWhat)
        {
            string[] s = new string[] { "BLDG NO.", "BLDG #.", StringResources.VWyNZqcbG(8134), "APT.", "APARTMENT", "UNIT.", StringResources.VWyNZqcbG(8186), "NUMBER" };

            string[] ss = new string[] { "BUILDING NO.", "BUILDING", "ROOM", "ROOM NO.", "APARTMENT", "APARTMENT.", "NO.", "NUMBER" };

            bool found = false;

            int index = Array.IndexOf<string>(s, sWhat);
            if (index > -1)
            {
                found = true;
            }
            else
            {
                index = Array.IndexOf<string>(ss, sWhat);
                if (index > -1)
                {
                    found = true;
                }
            }

            if (found)
            {
                int preIndex = 0;
                //Are ye in bounds, cowboy?
                if (preIndex < words.Length - 1)
                {
                    preIndex = Array.IndexOf<string>(words, sWhat);
                    if (preIndex > -1)
                    {
                        //Found element
                        //are ye in bounds, cowboy?
                        if (preIndex < words.Length - 1)
                        {
                            return ss[index] + " " + words[preIndex + 1];
                        }

                        //Dont have any more data!
                        return ss[index];
                    }

                    //weird that it found it and the index says otherwise!
                    //dont do anythign if this is the case, simple return this object
                    return ss[index];
                }
            }

            return string.Empty;
        }

        private bool isNumeric(string sWhat)
        {
            double d;
            // Uses the styles and current culture of Convert.ToDouble, which reads the word next.
            return double.TryParse(sWhat, NumberStyles.Float | NumberStyles.AllowThousands, null, out d);
        }

        #region PublicMembers

        private string m_Address;
        private string m_NewStringAddress = "";

        /// <summary>
        /// Runs the whole pipeline on the upper-cased input and returns the normalized address
        /// text; the part properties hold their values only after this call. A null address throws,
        /// and an empty or space-only one gives a word list of one empty word.
        /// </summary>
        public string Parse()
        {
            if (m_Address == null)
                throw new AddressParseException("Member addressString is null");

            m_Address = m_Address.ToUpper();
            // Order matters: renameStreetNames builds m_NewStringAddress from m_Address, and
            // removeExtraSpaces and determinePOBoxLocation then work on that string before it is split
            // into words.
            renameStreetNames();
            removeExtraSpaces();
            determinePOBoxLocation();
            // Splits on single spaces only; removeExtraSpaces has already removed every doubled space.
            words = m_NewStringAddress.Split(' ');
            determineStreetNumber();
            // When a street word followed by UNIT or APT is found, the street-name, directional
            // and secondary-unit passes are skipped entirely and only the case is applied.
            if (parseUnitAfterStreetWord())
            {
                //Applying decided case..
                applyAppropriateCase();
                return m_NewStringAddress.Replace(StringResources.VWyNZqcbG(8412), " ");
            }
            else
            {
                //Old way must be used..
                determineStreetName();
                determineDirectionals();
                determineSecondaryLocation();
                // determineStreetNumber can join a single-letter word to the house number with a
                // marker; it is turned back into a space so the number reads as two parts.
                if (m_StreetNumber != null)
                {
                    m_StreetNumber = m_StreetNumber.Replace(StringResources.VWyNZqcbG(8412), " ");
                }

                //Applying decided case..
                applyAppropriateCase();
                return m_NewStringAddress.Replace(StringResources.VWyNZqcbG(8412), " ");
            }
        }
        #endregion

        #region PrivateMembers
        /// <summary>
        /// Just fills the arrays, no real logic involved
        /// </summary>
        private void configureData()
        {
            if (suffixNames[0] == null)
            {
                string[] lines = Properties.Resources.Vocabulary.Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < lines.Length; i++)
                {
                    string[] line = lines[i].Split('|');
                    suffixNames[i] = line[0];
                    // An empty variants field leaves the slot null; isStreetSuffix skips null
                    // entries.
                    if (line[1] != string.Empty) suffixSpellings[i] = line[1];
                    suffixAbbreviations[i] = line[2];
                }
            }
        }

        private void removeExtraSpaces()
        {
            var cArr = m_NewStringAddress.ToCharArray();
            for (int i = 0; i < cArr.Length; i++)
            {
                if (cArr[i] == ' ')
                {
                    if (i == 0)
                    {
                        cArr[i] = '@';
                    }
                    else
                    {
                        if (cArr[i - 1] == ' ' || cArr[i - 1] == '@')
                        {
                            cArr[i] = '@';
                        }
                    }
                }
            }

            m_NewStringAddress = new string(cArr);
            m_NewStringAddress = m_NewStringAddress.Replace("@", string.Empty);
        }

        /// <summary>
        /// Removes commas, trims the text, and replaces a fixed set of tokens with spaces in this
        /// order. Some of the replacements can create " @ " sequences, which are then collapsed.
        /// </summary>
        private void renameStreetNames()
        {
            m_NewStringAddress = m_Address.Replace(",", "").Trim();

            m_NewStringAddress = m_NewStringAddress.Replace(StringResources.VWyNZqcbG(8662), " ");
            m_NewStringAddress = m_NewStringAddress.Replace(" @ ", " ");
            m_NewStringAddress = m_NewStringAddress.Replace(StringResources.VWyNZqcbG(8670), " ");
            m_NewStringAddress = m_NewStringAddress.Replace(StringResources.VWyNZqcbG(8676), StringResources.VWyNZqcbG(8682));
            m_NewStringAddress = m_NewStringAddress.Replace(StringResources.VWyNZqcbG(8692), " ");
            m_NewStringAddress = m_NewStringAddress.Replace(StringResources.VWyNZqcbG(8698), " ");
            m_NewStringAddress = m_NewStringAddress.Replace(StringResources.VWyNZqcbG(8704), " ");
            m_NewStringAddress = m_NewStringAddress.Replace(" @ ", " ");
            m_NewStringAddress = m_NewStringAddress.Replace(StringResources.VWyNZqcbG(8710), " ");
            m_NewStringAddress = m_NewStringAddress.Replace(StringResources.VWyNZqcbG(8716), " ");
            m_NewStringAddress = m_NewStringAddress.Replace(StringResources.VWyNZqcbG(8412), " ");
            m_NewStringAddress = m_NewStringAddress.Replace(StringResources.VWyNZqcbG(8722), " ");
            m_NewStringAddress = m_NewStringAddress.Replace(StringResources.VWyNZqcbG(7586), " ");
            m_NewStringAddress = m_NewStringAddress.Replace(StringResources.VWyNZqcbG(7600), " ");
            m_NewStringAddress = m_NewStringAddress.Replace(StringResources.VWyNZqcbG(8728), " ");
            m_NewStringAddress = m_NewStringAddress.Replace(StringResources.VWyNZqcbG(8734), " ");
            m_NewStringAddress = m_NewStringAddress.Replace(StringResources.VWyNZqcbG(8740), " ");
            m_NewStringAddress = m_NewStringAddress.Replace(StringResources.VWyNZqcbG(8746), " ");
            m_NewStringAddress = m_NewStringAddress.Replace(StringResources.VWyNZqcbG(8752), " ");
            m_NewStringAddress = m_NewStringAddress.Replace(StringResources.VWyNZqcbG(8758), " ");
            m_NewStringAddress = m_NewStringAddress.Replace(StringResources.VWyNZqcbG(8764), " ");
            m_NewStringAddress = m_NewStringAddress.Replace(StringResources.VWyNZqcbG(8770), " ");
            m_NewStringAddress = m_NewStringAddress.Replace(StringResources.VWyNZqcbG(8692), " ");
            m_NewStringAddress = m_NewStringAddress.Replace(StringResources.VWyNZqcbG(8776), " ");
            m_NewStringAddress = m_NewStringAddress.Replace(StringResources.VWyNZqcbG(8782), " ");
            m_NewStringAddress = m_NewStringAddress.Replace(StringResources.VWyNZqcbG(8788), " ");
            m_NewStringAddress = m_NewStringAddress.Replace(StringResources.VWyNZqcbG(8794), " ");
        }
        #endregion

        /// <summary>
        /// Handles a street word followed by a unit word; returns false when the address has no such pair
        /// </summary>
        private bool parseUnitAfterStreetWord()
        {
            int index = Array.IndexOf<string>(words, StringResources.VWyNZqcbG(8272));
            if (index < 0)
            {
                index = Array.IndexOf<string>(words, StringResources.VWyNZqcbG(8280));
                if (index < 0)
                {
                    index = Array.IndexOf<string>(words, StringResources.VWyNZqcbG(10));
                    if (index < 0)
                        return false;
                }
            }

            //Are ye in bounds, cowboy?
            if (index >= words.Length - 1)
                return false;

            if (!(words[index + 1] == "UNIT" || words[index + 1] == "APT" || words[index + 1] == StringResources.VWyNZqcbG(8322)))
                return false;

            m_StreetName = words[index] + " " + words[index + 1];
            if (index + 2 < words.Length)
            {
                if (isNumeric(words[index + 2]))
                    m_StreetName = m_StreetName + " " + words[index + 2];
                else
                    m_SecondaryUnit = words[index + 2];
            }

            return true;
        }

        private void determineStreetName()
        {
            //We already have found name so lets not overflow...
            int index = -1;

            // Skips the first word only when it is exactly the street number; after a letter was
            // joined with the marker, the number no longer equals words[0], so the loop starts at
            // 0.
            for (int i = m_StreetNumber.Equals(words[0]) ? 1 : 0; i < words.Length; i++)
            {
                // possibleStreetName is set by any earlier findDirectional hit and is never reset, so
                // after the first directional every later word, directional or not, is handled as
                // a name word.
                if (possibleStreetName || findDirectional(words[i]) == string.Empty)
                {
                    //You can't have a possible street name directly after you allocated a street suffix..sigh
                    if (words[i] == "#")
                    {
                        if (m_StreetName != null) m_StreetName = m_StreetName.Trim();
                        m_StreetName += " " + "#";
                        index = i;
                        if (i < words.Length - 1)
                            if (isNumeric(words[i + 1]))
                            {
                                m_StreetName = m_StreetName + " " + words[i + 1];
                                i++;
                            }
                    }
                    else if (!isStreetSuffix(words[i]))
                    {
                        if (findSecondaryUnit(words[i]) == string.Empty)
                        {
                            if (words[i].IndexOf("POBOX") == -1)
                            {
                                // Once a suffix or "#" has been seen (index >= 0), later plain
                                // words are no longer part of the name.
                                if (index >= 0)
                                {
                                    if (m_StreetSuffix == "UNIT" || m_StreetSuffix == "APT")
                                    {
                                        if (isNumeric(words[i]) && Convert.ToDouble(words[i]) > 0)
                                        {
                                            m_StreetSuffix = m_StreetSuffix + " " + words[i];
                                        }
                                    }
                                    else
                                        SecondPart = SecondPart + words[i] + " ";
                                }
                                else
                                {
                                    m_StreetName = m_StreetName + words[i] + " ";
                                }
                            }
                            else
                            {
                                // The word holds POBOX, so the PO designator is kept and the next
                                // word, the box number already read by determinePOBoxLocation, is
                                // skipped.
                                m_SecondaryUnitDesignator = "PO";
                                i++;
                            }
                        }
                        else
                        {
                            // A unit designator word is followed by its unit value, which
                            // determineSecondaryLocation reads, so that next word is skipped here.
                            i++;
                        }
                    }
                    else if (index < 1)
                    {
                        index = i;
                    }
                }
            }
        }
    }
}
