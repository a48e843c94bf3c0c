/*
 * Maps result groups to subgroups, and subgroups to the attribute tags and column labels used to
 * lay out ACP offset results as a table. A caller first asks GetSubgroups for a group identifier,
 * then asks for the attribute pairs of each subgroup returned. The only group known here is
 * "Offset", with the subgroups "Lower" and "Upper". All tables are static, built once, and shared
 * by every instance.
 */
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn.Resources;
using System;
using System.Collections.Generic;

namespace NationalInstruments.InstrumentFramework.RFmx.Lte.Acp.Internal
{
    /// <summary>
    /// Handles flattening and formatting the measurements for queries to X-Series and M-Series instruments.
    /// </summary>
    internal sealed class MeasurementResultsFormatter : BaseMeasurementResultsFormatter
    {
        /// <summary>
        /// The order of this array is the order in which GetSubgroups returns the subgroups for
        /// "Offset": lower before upper.
        /// </summary>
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
        /// Each pair is (attribute tag text, column header label). The upper list reuses the same
        /// four labels in the same order, so the lower and upper columns line up and differ only by
        /// tag.
        /// </summary>
        private static readonly List<(string, string)> _lowerOffsetAttributeList = new List<(string, string)>
        {
            (AttributeTag.ACP_Results_LowerOffset_Frequency.ToString(), Strings.OffsetFrequencyColumnHeaderLabel),
            (AttributeTag.ACP_Results_LowerOffset_IntegrationBandwidth.ToString(), Strings.OffsetIntegrationBandWidthColumnHeaderLabel),
            (AttributeTag.ACP_Results_LowerOffset_AbsolutePower.ToString(), Strings.OffsetAbsolutePowerColumnHeaderLabel),
            (AttributeTag.ACP_Results_LowerOffset_RelativePower.ToString(), Strings.OffsetRelativePowerColumnHeaderLabel)
        };

        private static readonly List<(string, string)> _upperOffsetAttributeList = new List<(string, string)>
        {
            (AttributeTag.ACP_Results_UpperOffset_Frequency.ToString(), Strings.OffsetFrequencyColumnHeaderLabel),
            (AttributeTag.ACP_Results_UpperOffset_IntegrationBandwidth.ToString(), Strings.OffsetIntegrationBandWidthColumnHeaderLabel),
            (AttributeTag.ACP_Results_UpperOffset_AbsolutePower.ToString(), Strings.OffsetAbsolutePowerColumnHeaderLabel),
            (AttributeTag.ACP_Results_UpperOffset_RelativePower.ToString(), Strings.OffsetRelativePowerColumnHeaderLabel)
        };

        /// <summary>
        /// Keys must match the strings in _offsetSubGroups exactly, because the names GetSubgroups
        /// returns are looked up here.
        /// </summary>
        private static readonly Dictionary<string, List<(string, string)>> _subGroupDictionary = new Dictionary<string, List<(string, string)>>
        {
            { "Lower", _lowerOffsetAttributeList },
            { "Upper", _upperOffsetAttributeList }
        };

        /// <inheritdoc />
        public override IEnumerable<string> GetSubgroups(string groupIdentifier)
        {
            // The default dictionary comparer is case-sensitive, so any identifier other than
            // "Offset" (for example "offset") yields an empty array instead of throwing. A null
            // identifier throws ArgumentNullException from the dictionary lookup.
            return _groupDictionary.GetValueOrDefault(groupIdentifier, Array.Empty<string>());
        }

        /// <inheritdoc />
        public override IEnumerable<(string, string)> GetAttributeIdentifierAndDisplayNamePairsForSubGroup(string subGroupIdentifier)
        {
            // Resolves the identifier against this file's lower/upper table through the base
            // overload.
            return GetAttributeIdentifierAndDisplayNamePairsForSubGroup(subGroupIdentifier, _subGroupDictionary);
        }
    }
}
