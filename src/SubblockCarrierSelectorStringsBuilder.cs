using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn;
using System;
using System.Collections.Generic;

namespace NationalInstruments.InstrumentFramework.RFmx.Lte
{
    /// <summary>  
    /// This is the String builder class used for subblock carrier selectors as in (subblock 0, carrier 0).  
    /// </summary>
    public class SubblockCarrierSelectorStringsBuilder : ISelectorStringsBuilder
    {
        /// <summary>
        /// Holds the fixed subblock and carrier indices chosen by the user; the same single
        /// selector is produced on every call.
        /// </summary>
        private readonly IDictionary<string, int> _selectorString;

        /// <summary>
        ///This is the constructor. Selector string is built from user inputs (checkbox & dictionary)
        /// </summary>
        public SubblockCarrierSelectorStringsBuilder(IDictionary<string, int> selectorString)
        {
            _selectorString = selectorString;
        }
        /// <summary>
        /// There is no additional required attribute for selector since the user specified subblock and carrier would be sufficient.
        /// </summary>
        public void UpdateRequiredAttributes(IEnumerable<IDriverAttribute> attributes)
        { }

        /// <summary>
        /// This is used to get selector strings in string format from this object.
        /// </summary>
        public  string[] GetSelectorStrings(IDriverOperations driverOperations)
        {
            ((RFSigAn.IDriverOperations)driverOperations).ModeOperations.GetSelectorString(_selectorString, out var selector, null);
            // This builder always yields exactly one selector string, because the subblock and
            // carrier are fixed.
            return new[] { selector };
        }
   }
}
