/*
 * Builds the CHP measurement's settings panel from static tables of attribute tags, which are
 * handed to the builder objects passed in. Those builders resolve each tag against the supplied
 * attribute dictionary. Tier one gets a sweep-time auto/manual control followed by an averaging
 * row. Tier two is a single list item whose attributes come from a delegate. The delegate emits,
 * in order, a header-less group, then RBW, then Sweep Time, then the Averaging and Advanced
 * groups.
 */
using NationalInstruments.InstrumentFramework.RFSigAn.Resources;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.InstrumentFramework.RFSigAn;

namespace NationalInstruments.InstrumentFramework.RFmx.Lte.Chp.Internal
{
    internal sealed class SettingsPanel : IMeasurementSettingsPanelMultipleMeasurements
    {
        private const string SubblockBlock = "Subblock";
        private const string RBWGroup = "RBW";
        private const string SweepTimeGroup = "Sweep Time";
        private const string AveragingGroup = "Averaging";
        private const string AdvancedGroup = "Advanced";
        /// <summary>
        /// The outer array holds rows and each inner array holds that row's columns, which is how
        /// tier one's Select walks it; here one row puts averaging enabled beside averaging count.
        /// </summary>
        private static readonly AttributeTag[][] _tier1Tags =
        {
            new[]
            {
                AttributeTag.CHP_Averaging_Enabled,
                AttributeTag.CHP_Averaging_Count,
            },
        };

        /// <summary>
        /// Each tuple pairs the tag of an auto flag with the tag of the value used when auto is
        /// off. CreateAutoCompositeViewModelAttributes receives the list and works from these
        /// pairs.
        /// </summary>
        private static readonly List<(string autoCompositeStringTag, string manualCompositeStringTag)> _tier2RBWTagsWithAutoSwitch = new List<(string autoCompositeStringTag, string manualCompositeStringTag)>
        {
            (autoCompositeStringTag: AttributeTag.CHP_RBWFilter_AutoBandwidth.ToString(), manualCompositeStringTag: AttributeTag.CHP_RBWFilter_Bandwidth.ToString()),
        };

        /// <summary>
        /// This list is shared by tier one and tier two, so both tiers show the same sweep-time
        /// auto/interval pair.
        /// </summary>
        private static readonly List<(string autoCompositeStringTag, string manualCompositeStringTag)> _sweepTimeTagsWithAutoSwitch = new List<(string autoCompositeStringTag, string manualCompositeStringTag)>
        {
            (autoCompositeStringTag: AttributeTag.CHP_SweepTime_Auto.ToString(), manualCompositeStringTag: AttributeTag.CHP_SweepTime_Interval.ToString()),
        };

        private static readonly AttributeTag[] _tier2WithEmptyHeaderTags =
        {
            AttributeTag.CHP_IntegrationBandwidthType,
        };

        private static readonly AttributeTag[] _tier2AveragingAttributeTags =
        {
            AttributeTag.CHP_Averaging_Enabled,
            AttributeTag.CHP_Averaging_Count,
            AttributeTag.CHP_Averaging_Type,
        };

        private static readonly AttributeTag[] _tier2AdvancedTags =
        {
            AttributeTag.CHP_AmplitudeCorrectionType,
            AttributeTag.CHP_AllTracesEnabled,
        };

        /// <summary>
        /// Keys are group headers, and the empty-string key means the integration bandwidth type is
        /// added without a group title. It is added before the RBW and sweep-time groups.
        /// </summary>
        private static readonly Dictionary<string, IList<string>> _tier2TagsByGroupBeforeAutoCompositControls =
            new Dictionary<string, IList<string>>
            {
                { string.Empty, _tier2WithEmptyHeaderTags.Select(x => x.ToString()).ToList() },
            };

        private static readonly Dictionary<string, IList<string>> _tier2TagsByGroupAfterAutoCompositControls =
            new Dictionary<string, IList<string>>
            {
                { AveragingGroup, _tier2AveragingAttributeTags.Select(x => x.ToString()).ToList() },
                { AdvancedGroup, _tier2AdvancedTags.Select(x => x.ToString()).ToList() },
            };

        public SettingsPanel()
        {
        }

        /// <inheritdoc />
        public IEnumerable<IViewModelAttribute> CreateTier1ViewModelAttributes(ITierOneSettingsPanelBuilder tierOneSettingsPanelBuilder, Dictionary<string, IDriverAttribute> attributeDictionary, Dictionary<string, IRepeatedAttributesCollection> attributeCollectionDictionary)
        {
            var viewAttributes = new List<IViewModelAttribute>();

            // The sweep-time control is added before the averaging row, so it comes first in the
            // returned list.
            viewAttributes.AddRange(
                tierOneSettingsPanelBuilder.CreateAutoCompositeViewModelAttributes(attributeDictionary, _sweepTimeTagsWithAutoSwitch));

            viewAttributes.AddRange(tierOneSettingsPanelBuilder.CreateViewModelAttributesFromTags(
                _tier1Tags.Select(row => row.Select(column => column.ToString())), attributeDictionary));

            return viewAttributes;
        }

        /// <inheritdoc />
        public IEnumerable<IInstrumentPanelsTierTwoListItem> CreateTierTwoListItems(ITierTwoSettingsPanelBuilder tierTwoSettingsPanelBuilder, Dictionary<string, IDriverAttribute> attributeDictionary, Dictionary<string, IRepeatedAttributesCollection> attributeCollectionDictionary)
        {
            // The lambda captures the builder and attribute dictionary, so the tier-two attributes
            // are built whenever the list item invokes it, not when this method runs.
            ViewModelAttributeListCreatorDelegate measurementAttributeCreator = () =>
            {
                var attributes = new List<IViewModelAttribute>();

                attributes.AddRange(
                    tierTwoSettingsPanelBuilder.CreateGroupViewModelAttributes(attributeDictionary, _tier2TagsByGroupBeforeAutoCompositControls));

                // The RBW group is assembled by hand because it mixes an auto-composite pair (auto
                // bandwidth / bandwidth) with a plain attribute (filter type).
                // CreateGroupWithAttributes then wraps both under one header.
                var rbwAttributes = new List<IViewModelAttribute>();

                rbwAttributes.AddRange(
                    tierTwoSettingsPanelBuilder.CreateAutoCompositeViewModelAttributes(attributeDictionary, _tier2RBWTagsWithAutoSwitch));

                rbwAttributes.AddRange(
                    tierTwoSettingsPanelBuilder.CreateViewModelAttributesFromTags(
                        EnumerableHelper.ToEnumerable(AttributeTag.CHP_RBWFilter_Type.ToString()), attributeDictionary));

                attributes.AddRange(tierTwoSettingsPanelBuilder.CreateGroupWithAttributes(RBWGroup, rbwAttributes));

                // Sweep time needs only its auto-composite pair, so the result goes straight into
                // its group with nothing appended.
                var sweepTimeAttributes = tierTwoSettingsPanelBuilder.CreateAutoCompositeViewModelAttributes(attributeDictionary, _sweepTimeTagsWithAutoSwitch);

                attributes.AddRange(tierTwoSettingsPanelBuilder.CreateGroupWithAttributes(SweepTimeGroup, sweepTimeAttributes));

                attributes.AddRange(tierTwoSettingsPanelBuilder.CreateGroupViewModelAttributes(attributeDictionary, _tier2TagsByGroupAfterAutoCompositControls));

                return attributes;
            };

            // Exactly one tier-two item is returned, labelled with the short CHP string and the
            // measurement name.
            return new[]
            {
                InstrumentPanelsTierTwoListItemFactory.CreateInstrumentPanelsTierTwoListItem(Strings.CHP, Measurement.MeasurementName, measurementAttributeCreator),
            };
        }
    }
}
