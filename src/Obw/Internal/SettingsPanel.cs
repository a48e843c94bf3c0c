/*
 * Builds the occupied bandwidth settings panels for the framework's two tiers. Tier one shows the
 * sweep-time auto/manual pair followed by the averaging enabled and count attributes. Tier two
 * returns one list item whose delegate builds the RBW, Sweep Time, Averaging and Advanced groups
 * only when it is invoked. All attributes are looked up by tag string in the supplied attribute
 * dictionary.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn.Resources;

namespace NationalInstruments.InstrumentFramework.RFmx.Lte.Obw.Internal
{
    internal sealed class SettingsPanel : IMeasurementSettingsPanelMultipleMeasurements
    {
        #region Private Fields

        /// <summary>
        /// A jagged array: each inner array becomes one sequence of tag strings passed to the
        /// tier-one builder.
        /// </summary>
        private static readonly AttributeTag[][] _tier1Tags = new AttributeTag[][]
        {
                new AttributeTag[] { AttributeTag.OBW_Averaging_Enabled, AttributeTag.OBW_Averaging_Count }
        };

        /// <summary>
        /// Each tuple pairs an auto switch with the manual value it controls, so the builder can
        /// make one composite control.
        /// </summary>
        private static readonly List<(string AutoTag, string ManualTag)> _tier2RBWTagsWithAutoSwitch
            = new List<(string, string)> {
                ( AttributeTag.OBW_RBWFilter_AutoBandwidth.ToString(), AttributeTag.OBW_RBWFilter_Bandwidth.ToString())
        };

        /// <summary>
        /// The same pair is used in both tiers, so sweep time appears in tier one and tier two.
        /// </summary>
        private static readonly List<(string AutoTag, string ManualTag)> _sweepTimeTagsWithAutoSwitch = new List<(string, string)>
        {
                (AttributeTag.OBW_SweepTime_Auto.ToString(), AttributeTag.OBW_SweepTime_Interval.ToString())
        };

        private const string RBWGroup = "RBW";
        private const string SweepTimeGroup = "Sweep Time";
        private const string AveragingGroup = "Averaging";
        private const string AdvancedGroup = "Advanced";

        /// <summary>
        /// Averaging enabled and count also appear in tier one; tier two adds the averaging type.
        /// </summary>
        private static readonly AttributeTag[]
        _tier2AveragingAttributeTags = new AttributeTag[] { AttributeTag.OBW_Averaging_Enabled, AttributeTag.OBW_Averaging_Count, AttributeTag.OBW_Averaging_Type };
        private static readonly AttributeTag[]
        _tier2AdvancedTags = new AttributeTag[] { AttributeTag.OBW_AmplitudeCorrectionType, AttributeTag.OBW_AllTracesEnabled };

        /// <summary>
        /// Tag enums are turned into strings because the builders look attributes up by string key.
        /// </summary>
        private static readonly Dictionary<string, IList<string>> _tier2TagsByGroup = new Dictionary<string, IList<string>>()
        {
            {AveragingGroup, _tier2AveragingAttributeTags.Select(x => x.ToString()).ToList() },
            {AdvancedGroup, _tier2AdvancedTags.Select(x => x.ToString()).ToList() }
        };

        #endregion

        #region IMeasurementSettingsPanelMultipleMeasurements Members

        /// <summary>
        /// The composite sweep-time entries are added before the averaging rows, which sets their
        /// order in the returned list.
        /// </summary>
        public IEnumerable<IViewModelAttribute> CreateTier1ViewModelAttributes(ITierOneSettingsPanelBuilder tierOneSettingsPanelBuilder,
            Dictionary<string, IDriverAttribute> attributeDictionary, Dictionary<string, IRepeatedAttributesCollection> attributeCollectionDictionary)
        {
            var tier1ViewModelAttributes = new List<IViewModelAttribute>();

            tier1ViewModelAttributes.AddRange(tierOneSettingsPanelBuilder.CreateAutoCompositeViewModelAttributes(attributeDictionary, _sweepTimeTagsWithAutoSwitch));

            tier1ViewModelAttributes.AddRange(tierOneSettingsPanelBuilder.CreateViewModelAttributesFromTags(_tier1Tags.Select(row => row.Select(column => column.ToString())),
                attributeDictionary));
            return tier1ViewModelAttributes;
        }

        public IEnumerable<IInstrumentPanelsTierTwoListItem> CreateTierTwoListItems(
            ITierTwoSettingsPanelBuilder tierTwoSettingsPanelBuilder, Dictionary<string, IDriverAttribute> attributeDictionary,
            Dictionary<string, IRepeatedAttributesCollection> attributeCollectionDictionary)
        {
            // The delegate defers building tier-two entries until the list item calls it, and it
            // captures both the builder and the dictionary.
            ViewModelAttributeListCreatorDelegate tier2ViewModelListDelegate
            = delegate ()
            {
                var tier2ViewModelEntries = new List<IViewModelAttribute>();

                var rbwAttributes = new List<IViewModelAttribute>();

                // The auto-bandwidth/bandwidth composite comes first, then the filter type, so
                // both sit inside one RBW group.
                rbwAttributes.AddRange(tierTwoSettingsPanelBuilder.CreateAutoCompositeViewModelAttributes(attributeDictionary, _tier2RBWTagsWithAutoSwitch));

                rbwAttributes.AddRange(tierTwoSettingsPanelBuilder.CreateViewModelAttributesFromTags( new[] { AttributeTag.OBW_RBWFilter_Type.ToString()},
                    attributeDictionary));

                tier2ViewModelEntries.AddRange(tierTwoSettingsPanelBuilder.CreateGroupWithAttributes(RBWGroup, rbwAttributes));

                // The sweep-time composite is built again here with the tier-two builder,
                // separately from the one in tier one.
                var sweepTimeEntries = tierTwoSettingsPanelBuilder.CreateAutoCompositeViewModelAttributes(attributeDictionary, _sweepTimeTagsWithAutoSwitch);
                tier2ViewModelEntries.AddRange(tierTwoSettingsPanelBuilder.CreateGroupWithAttributes(SweepTimeGroup, sweepTimeEntries));

                // The Averaging and Advanced groups are made in a single call from the dictionary
                // that maps group names to tag lists.
                tier2ViewModelEntries.AddRange(tierTwoSettingsPanelBuilder.CreateGroupViewModelAttributes(attributeDictionary, _tier2TagsByGroup));

                return tier2ViewModelEntries;
            };

            // Only one list item is returned, labelled with the OBW resource string and keyed by
            // the measurement name.
            return new IInstrumentPanelsTierTwoListItem[] { InstrumentPanelsTierTwoListItemFactory.CreateInstrumentPanelsTierTwoListItem(Strings.OBW, Measurement.MeasurementName, tier2ViewModelListDelegate) };
        }
        #endregion
    }
}
