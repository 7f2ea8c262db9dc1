using System;

namespace PELDEBEX.Library.AddressParser
{
    /// <summary>
    /// Class to hold exceptions thrown by AddressParser.
    /// </summary>
    [Serializable]
    public  class AddressParseException: Exception
    {
        #region "Private Class Variables"
        private readonly string m_sMessage;
        #endregion
        #region "Public Constructors"
        /// <summary>
        /// Leaves the stored text unset, so Message returns null instead of the base class default
        /// text.
        /// </summary>
        public AddressParseException(){ }

        /// <summary>
        /// The text is kept only in this class's own field, not passed to the base constructor.
        /// </summary>
        public AddressParseException(string lsMessage)
        {
            this.m_sMessage = lsMessage;
        }
        #endregion
        #region "Public Class Properties"
        /// <summary>
        /// The overriden Message property that holds a line of text describing what happened.
        /// </summary>
        public override string Message
        {
            get
            {
                // Returns only the stored field and never falls back to the base Message.
                return m_sMessage;
            }
        }
        #endregion
    }
}
