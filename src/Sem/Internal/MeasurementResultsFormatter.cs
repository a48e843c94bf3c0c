/*
 * Tells the base results formatter how to split groups into subgroups. The "Offset" group splits
 * into "Lower" and "Upper", and each subgroup maps four SEM result tags to short display names.
 * Any other group identifier has no subgroups.
 */
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn;
using System;
using System.Collections.Generic;

namespace NationalInstruments.InstrumentFramework.RFmx.Lte.Sem.Internal
{
    /// <summary>
    /// Splits the SEM offset results into their lower and upper offset tables.
    /// </summary>
    internal sealed class MeasurementResultsFormatter : BaseMeasurementResultsFormatter
    {
        private static readonly string[] _offsetSubGroups = new string[]
        {
            "Lower",
            "Upper"
        };

        private static readonly Dictionary<string, string[]> _groupDictionary = new Dictionary<string, string[]>
        {
            { "Offset", _offsetSubGroups }
        };

        /// <summary>
        /// Display names leave out the side, because the subgroup name already carries it. The tags
        /// must match those that `MeasurementResultsCollections` puts in the offset folder.
        /// </summary>
        private static readonly List<(string, string)> _lowerOffsetAttributeList = new List<(string, string)>
        {
            (AttributeTag.SEM_Results_LowerOffset_Margin.ToString(), "Margin"),
            (AttributeTag.SEM_Results_LowerOffset_MarginFrequency.ToString(), "Margin Frequency"),
            (AttributeTag.SEM_Results_LowerOffset_MarginAbsolutePower.ToString(), "Margin Absolute Power"),
            (AttributeTag.SEM_Results_LowerOffset_MarginRelativePower.ToString(), "Margin Relative Power")
        };

        private static readonly List<(string, string)> _upperOffsetAttributeList = new List<(string, string)>
        {
            (AttributeTag.SEM_Results_UpperOffset_Margin.ToString(), "Margin"),
            (AttributeTag.SEM_Results_UpperOffset_MarginFrequency.ToString(), "Margin Frequency"),
            (AttributeTag.SEM_Results_UpperOffset_MarginAbsolutePower.ToString(), "Margin Absolute Power"),
            (AttributeTag.SEM_Results_UpperOffset_MarginRelativePower.ToString(), "Margin Relative Power")
        };

        private static readonly Dictionary<string, List<(string, string)>> _subGroupDictionary = new Dictionary<string, List<(string, string)>>
        {
            { "Lower", _lowerOffsetAttributeList },
            { "Upper", _upperOffsetAttributeList }
        };

        /// <inheritdoc />
        public override IEnumerable<string> GetSubgroups(string groupIdentifier)
        {
            // An unknown group identifier, such as Subblock or Carrier, returns an empty array and
            // not null, so callers can enumerate the result without a check.
            return _groupDictionary.GetValueOrDefault(groupIdentifier, Array.Empty<string>());
        }

        /// <inheritdoc />
        public override IEnumerable<(string, string)> GetAttributeIdentifierAndDisplayNamePairsForSubGroup(string subGroupIdentifier)
        {
            // Hands the subgroup map to the base class overload, which resolves the identifier to
            // its tag and display name pairs.
            return GetAttributeIdentifierAndDisplayNamePairsForSubGroup(subGroupIdentifier, _subGroupDictionary);
        }
    }
}
