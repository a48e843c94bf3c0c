using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn;
using System;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.InstrumentFramework.RFmx.Lte
{
    /// <summary>
    /// This is the selectors string builder for segmented attributes of ACP trace per composite carrier.
    /// </summary>

    public sealed class AcpTraceSelectorStringsBuilder : ISelectorStringsBuilder
    {
        private readonly string _numberOfCarriersTag;
        private readonly string _numberOfSubblocksTag;
        private readonly string _numberOfEUTRAOffsetsTag;
        private readonly string _numberOfUTRAOffsetsTag;
        private readonly string _numberOfGSMOffsetsTag;
        private readonly string _subblockSpecifier;
        private readonly string _carrierSpecifier;
        private readonly string _offsetSpecifier;
        /// <summary>
        /// The caller's dictionary is kept by reference and is only read, never modified, in the
        /// code shown; each index dictionary is built as a copy of it.
        /// </summary>
        private readonly Dictionary<string, int> _subblockBaseSelectorString;   //selector string built from user inputs (checkbox, dictionary) for subblock attribute.
        private IEnumerable<IDriverAttribute> _numberOfCarriersAttributes;   //ACP_ConfigurableNumberOfCarriers at subblock level.
        private IEnumerable<IDriverAttribute> _numberOfEUTRAOffsetsAttributes;   //ACP_ConfigurableNumberOfEUTRAOffsets at carrier level.
        private IEnumerable<IDriverAttribute> _numberOfUTRAOffsetsAttributes;   //ACP_ConfigurableNumberOfUTRAOffsets at carrier level.
        private IEnumerable<IDriverAttribute> _numberOfGSMOffsetsAttributes;    //ACP_ConfigurableNumberOfGSMOffsets at carrier level.
        private IDriverAttribute _numberOfSubblockAttribute;    //ACP_ConfigurableNumberOfSubblocks 

        ///<summary>
        /// subblockSelectorString selector string built from user inputs (checkbox, dictionary) for subblock attribute.
        ///</summary>
        public AcpTraceSelectorStringsBuilder(string numberOfCarriersTag, string numberOfSubblocksTag, string numberOfEUTRAOffsetsTag, string numberOfUTRAOffsetsTag,
            string numberOfGSMOffsetsTag, Dictionary<string, int> subblockSelectorString, string subblockSpecifier, string carrierSpecifier, string offsetSpecifier)
        {
            _numberOfCarriersTag = numberOfCarriersTag;
            _numberOfSubblocksTag = numberOfSubblocksTag;
            _numberOfEUTRAOffsetsTag = numberOfEUTRAOffsetsTag;
            _numberOfUTRAOffsetsTag = numberOfUTRAOffsetsTag;
            _numberOfGSMOffsetsTag = numberOfGSMOffsetsTag;
            _subblockBaseSelectorString = subblockSelectorString;
            _subblockSpecifier = subblockSpecifier;
            _carrierSpecifier = carrierSpecifier;
            _offsetSpecifier = offsetSpecifier;
        }

        /// <summary>
        ///     Updates list of internal required attributes.
        /// </summary>
        public void UpdateRequiredAttributes(IEnumerable<IDriverAttribute> attributes)
        {
            // These are deferred Where queries, so they are evaluated again against the given
            // attribute collection each time they are enumerated.
            _numberOfEUTRAOffsetsAttributes = attributes.Where(attribute => attribute.Tag.Equals(_numberOfEUTRAOffsetsTag));
            _numberOfUTRAOffsetsAttributes = attributes.Where(attribute => attribute.Tag.Equals(_numberOfUTRAOffsetsTag));
            _numberOfGSMOffsetsAttributes = attributes.Where(attribute => attribute.Tag.Equals(_numberOfGSMOffsetsTag));
            // The subblock count is resolved once here, unlike the deferred queries around it.
            _numberOfSubblockAttribute = AttributeUtility.GetAttributeFromTag(attributes, _numberOfSubblocksTag);
            _numberOfCarriersAttributes = attributes.Where(attribute => attribute.Tag.Equals(_numberOfCarriersTag));
        }

        /// <summary>
        /// This is used to get selector strings in string format from this object: per subblock,
        /// the carrier selectors first and then the offset selectors (EUTRA, UTRA and GSM counts
        /// summed).
        /// </summary>
        public string[] GetSelectorStrings(IDriverOperations driverOperations)
        {
            var selectorStrings = new List<string>();
            var modeOperations = ((RFSigAn.IDriverOperations)driverOperations).ModeOperations;
            int numberOfSubblocks = (int)((IntegerAttribute)_numberOfSubblockAttribute).CurrentValue;

            for (int subblockIndex = 0; subblockIndex < numberOfSubblocks; subblockIndex++)
            {
                var subblockSelectorString = new Dictionary<string, int>(GetSubblockDictionary(_subblockBaseSelectorString, subblockIndex, _subblockSpecifier));

                // The count attributes are matched to the subblock by their position, one per
                // subblock.
                int numberOfCarriers = (int)((IntegerAttribute)_numberOfCarriersAttributes.ElementAt(subblockIndex)).CurrentValue;
                for (int carrierIndex = 0; carrierIndex < numberOfCarriers; carrierIndex++)
                {
                    modeOperations.GetSelectorString(GetCarrierOffsetDictionary(subblockSelectorString, subblockIndex, carrierIndex, _subblockSpecifier, _carrierSpecifier), out var selector, null);
                    selectorStrings.Add(selector);
                }

                // Offsets come after the carriers of the same subblock; FetchAbsolutePowerTrace
                // relies on this order.
                int numberOfOffsets = (int)((IntegerAttribute)_numberOfEUTRAOffsetsAttributes.ElementAt(subblockIndex)).CurrentValue
                    + (int)((IntegerAttribute)_numberOfUTRAOffsetsAttributes.ElementAt(subblockIndex)).CurrentValue
                    + (int)((IntegerAttribute)_numberOfGSMOffsetsAttributes.ElementAt(subblockIndex)).CurrentValue;
                for (int offsetIndex = 0; offsetIndex < numberOfOffsets; offsetIndex++)
                {
                    modeOperations.GetSelectorString(GetCarrierOffsetDictionary(subblockSelectorString, subblockIndex, offsetIndex, _subblockSpecifier, _offsetSpecifier), out var selector, null);
                    selectorStrings.Add(selector);
                }
            }

            return selectorStrings.ToArray();
        }

        /// <summary>
        /// Returns a new dictionary, so the shared base selector stays unchanged. For example, base
        /// {A=1} with subblock index 2 gives {A=1, subblock=2}; an existing subblock key is
        /// overwritten rather than duplicated.
        /// </summary>
        private static IDictionary<string, int> GetSubblockDictionary(Dictionary<string, int> subblockBaseSelectorString, int subblockIndex, string subblockSpecifier)
        {
            var dictionary = new Dictionary<string, int>(subblockBaseSelectorString)
            {
                [subblockSpecifier] = subblockIndex
            };
            return dictionary;
        }

        /// <summary>
        /// Layers the subblock index and the carrier or offset index over a copy of the base. For
        /// example, base {A=1}, subblock 0 and carrier 3 give {A=1, subblock=0, carrier=3}. The two
        /// specifiers must differ, or the second value overwrites the first.
        /// </summary>
        private static IDictionary<string, int> GetCarrierOffsetDictionary(Dictionary<string, int> carrierBaseSelectorString, int subblockIndex, int carrierOffsetIndex, string subblockSpecifier, string carrierOffsetSpecifier)
        {
            var dictionary = new Dictionary<string, int>(carrierBaseSelectorString)
            {
                [subblockSpecifier] = subblockIndex,
                [carrierOffsetSpecifier] = carrierOffsetIndex
            };
            return dictionary;
        }
    }
}
