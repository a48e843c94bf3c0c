/*
 * Decides which ACP configuration attributes appear in the two settings tiers and how they are
 * grouped. Tier one returns a flat list: the sweep-time auto/value composite, followed by the
 * averaging row. Tier two returns a single list item whose delegate, when invoked, builds groups
 * in this order: Offset Settings, RBW and Sweep Time, then Averaging, FFT and Advanced from a
 * group table. The averaging enabled/count tags and the sweep-time pair appear in both tiers, so
 * editing a shared table changes both.
 */
using NationalInstruments.InstrumentFramework.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn.Resources;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.InstrumentFramework.RFmx.Lte.Acp.Internal
{
    /// <summary>
    /// Specifies which configuration tags are in which ViewModel group.
    /// </summary>
    internal sealed class SettingsPanel : IMeasurementSettingsPanelMultipleMeasurements
    {
        /// <summary>
        /// A jagged array in which each inner array is one row of tags. It currently holds one row,
        /// with averaging enabled and count.
        /// </summary>
        private static readonly AttributeTag[][] _tier1Tags = new AttributeTag[][]
        {
            new AttributeTag[]
            {
                AttributeTag.ACP_Averaging_Enabled,
                AttributeTag.ACP_Averaging_Count,
            }
        };

        /// <summary>
        /// Each pair is (auto switch tag, bandwidth tag) and is handed as one pair to
        /// CreateAutoCompositeViewModelAttributes.
        /// </summary>
        private static readonly List<(string, string)> _tier2RBWTagsWithAutoSwitch = new List<(string, string)>
        {
            (AttributeTag.ACP_RBWFilter_AutoBandwidth.ToString(), AttributeTag.ACP_RBWFilter_Bandwidth.ToString())
        };

        /// <summary>
        /// Shared by tier one and by the tier-two Sweep Time group.
        /// </summary>
        private static readonly List<(string, string)> _sweepTimeTagsWithAutoSwitch = new List<(string, string)>
        {
            (AttributeTag.ACP_SweepTime_Auto.ToString(), AttributeTag.ACP_SweepTime_Interval.ToString())
        };

        /// <summary>
        /// Overlaps _tier1Tags for enabled and count; only this list adds the averaging type.
        /// </summary>
        private static readonly AttributeTag[] _tier2AveragingAttributeTags =
        {
            AttributeTag.ACP_Averaging_Enabled,
            AttributeTag.ACP_Averaging_Count,
            AttributeTag.ACP_Averaging_Type,
        };

        private static readonly AttributeTag[] _tier2FFTAttributeTags =
        {
            AttributeTag.ACP_FFT_OverlapMode,
            AttributeTag.ACP_FFT_Overlap,
        };

        /// <summary>
        /// ACP_AllTracesEnabled is the same tag that MeasurementTraces uses for its trace state
        /// checks and trace availability.
        /// </summary>
        private static readonly AttributeTag[] _tier2AdvancedTags = new AttributeTag[]
        {
            AttributeTag.ACP_PowerUnits,
            AttributeTag.ACP_MeasurementMethod,
            AttributeTag.ACP_NoiseCompensationEnabled,
            AttributeTag.ACP_NoiseCompensationType,
            AttributeTag.ACP_Advanced_IFOutputPowerOffsetAuto,
            AttributeTag.ACP_Advanced_NearIFOutputPowerOffset,
            AttributeTag.ACP_Advanced_FarIFOutputPowerOffset,
            AttributeTag.ACP_Advanced_SequentialFFTSize,
            AttributeTag.ACP_AmplitudeCorrectionType,
            AttributeTag.ACP_AllTracesEnabled
        };

        /// <summary>
        /// Non-repeated offset settings, read from attributeDictionary.
        /// </summary>
        private static readonly string[] _offsetConfigTags = new string[]
        {
           AttributeTag.ACP_Offset_ConfigurableNumberofOffsetsEnabled.ToString(),
           AttributeTag.ACP_Offset_EUTRAOffsetDefinition.ToString()
        };

        /// <summary>
        /// These are looked up through the repeated collection keyed by ACP_SubblockIndex. The
        /// index tag itself is in the list as well.
        /// </summary>
        private static readonly string[] _offsetRepeatedConfigTags = new string[]
        {
            AttributeTag.ACP_SubblockIndex.ToString(),
            AttributeTag.ACP_Offset_NumberofUTRAOffsets.ToString(),
            AttributeTag.ACP_Offset_NumberofEUTRAOffsets.ToString(),
            AttributeTag.ACP_Offset_NumberofGSMOffsets.ToString()
        };

        /// <summary>
        /// Group labels passed to the tier-two builder. The last three are also keys of
        /// _tier2TagsByGroup.
        /// </summary>
        private const string OffsetBlock = "Offset Settings";
        private const string RBWGroup = "RBW";
        private const string SweepTimeGroup = "Sweep Time";
        private const string AveragingGroup = "Averaging";
        private const string FFTTier2GroupLabel = "FFT";
        private const string AdvancedGroup = "Advanced";

        /// <summary>
        /// Static initializers run in textual order, so this table must stay below the three arrays
        /// it reads; if it were moved above them, they would still be null. It converts the arrays
        /// to strings once, giving groups of three, two and ten tags.
        /// </summary>
        private static readonly Dictionary<string, IList<string>> _tier2TagsByGroup = new Dictionary<string, IList<string>>
        {
            { AveragingGroup, _tier2AveragingAttributeTags.Select(x => x.ToString()).ToList() },
            { FFTTier2GroupLabel, _tier2FFTAttributeTags.Select(x => x.ToString()).ToList() },
            { AdvancedGroup, _tier2AdvancedTags.Select(x => x.ToString()).ToList() }
        };

        /// <inheritdoc />
        /// <remarks>
        /// Marks Configuration tags as their own toggle group.
        /// </remarks>
        public IEnumerable<IViewModelAttribute> CreateTier1ViewModelAttributes(ITierOneSettingsPanelBuilder tierOneSettingsPanelBuilder, Dictionary<string, IDriverAttribute> attributeDictionary, Dictionary<string, IRepeatedAttributesCollection> attributeCollectionDictionary)
        {
            var viewModelAttributeList = new List<IViewModelAttribute>();

            // The sweep-time composite is added before the averaging row, so it comes first in the
            // returned list.
            viewModelAttributeList.AddRange(tierOneSettingsPanelBuilder.CreateAutoCompositeViewModelAttributes(attributeDictionary, _sweepTimeTagsWithAutoSwitch));

            // Projects each row to its tag strings lazily and keeps one inner sequence per row.
            var configurationSettings = _tier1Tags.Select(row => row.Select(column => column.ToString()));

            viewModelAttributeList.AddRange(tierOneSettingsPanelBuilder.CreateViewModelAttributesFromTags(configurationSettings, attributeDictionary));
            return viewModelAttributeList;
        }

        /// <inheritdoc />
        public IEnumerable<IInstrumentPanelsTierTwoListItem> CreateTierTwoListItems(ITierTwoSettingsPanelBuilder tierTwoSettingsPanelBuilder, Dictionary<string, IDriverAttribute> attributeDictionary, Dictionary<string, IRepeatedAttributesCollection> attributeCollectionDictionary)
        {
            // The delegate captures the builder and both dictionaries. Nothing is built until the
            // list item invokes it, so the dictionaries must still hold the ACP attributes at that
            // point.
            ViewModelAttributeListCreatorDelegate createTier2ViewModelAttributes = () =>
            {
                var viewModelAttributes = new List<IViewModelAttribute>();

                var offsetGroupAttributeList = new List<IViewModelAttribute>();
                // Scalar offset settings go first, then the repeated per-subblock settings, all
                // wrapped in one Offset Settings group.
                offsetGroupAttributeList.AddRange(tierTwoSettingsPanelBuilder.CreateViewModelAttributesFromTags(_offsetConfigTags, attributeDictionary));
                offsetGroupAttributeList.AddRange(tierTwoSettingsPanelBuilder.CreateViewModelAttributesFromCollection(AttributeTag.ACP_SubblockIndex.ToString(), attributeCollectionDictionary, _offsetRepeatedConfigTags));
                viewModelAttributes.AddRange(tierTwoSettingsPanelBuilder.CreateGroupWithAttributes(OffsetBlock, offsetGroupAttributeList));

                var rbwGroup = new List<IViewModelAttribute>();
                rbwGroup.AddRange(tierTwoSettingsPanelBuilder.CreateAutoCompositeViewModelAttributes(attributeDictionary, _tier2RBWTagsWithAutoSwitch));
                // The RBW filter type has no auto switch, so it is added as a plain single-tag
                // attribute after the bandwidth composite.
                rbwGroup.AddRange(tierTwoSettingsPanelBuilder.CreateViewModelAttributesFromTags(AttributeTag.ACP_RBWFilter_Type.ToString().ToEnumerable(), attributeDictionary));
                viewModelAttributes.AddRange(tierTwoSettingsPanelBuilder.CreateGroupWithAttributes(RBWGroup, rbwGroup));

                // Builds a fresh composite from the same pair used in tier one rather than reusing
                // the tier-one objects.
                viewModelAttributes.AddRange(tierTwoSettingsPanelBuilder.CreateGroupWithAttributes(SweepTimeGroup, tierTwoSettingsPanelBuilder.CreateAutoCompositeViewModelAttributes(attributeDictionary, _sweepTimeTagsWithAutoSwitch)));

                // Adds the Averaging, FFT and Advanced groups from the table in one call.
                viewModelAttributes.AddRange(tierTwoSettingsPanelBuilder.CreateGroupViewModelAttributes(attributeDictionary, _tier2TagsByGroup));

                return viewModelAttributes;
            };

            // Returns exactly one tier-two item for this measurement, labelled with the ACP
            // resource string.
            return new[]
            {
                InstrumentPanelsTierTwoListItemFactory.CreateInstrumentPanelsTierTwoListItem(Strings.ACP, Measurement.MeasurementName, createTier2ViewModelAttributes)
            };
        }
    }
}
