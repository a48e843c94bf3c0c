/*
 * Builds the two-tier SEM settings panel from static tables of attribute tags, turned into strings
 * to match the string keys of the attribute dictionaries. Tier one is built eagerly in a fixed
 * order: the mask-type rows, then the sweep-time composite control, then the averaging row. Tier
 * two is a single list item whose content comes from a delegate. When invoked, that delegate adds
 * the grouped mask and downlink attributes first. It then adds three repeated sections (subblock,
 * component carrier, offset), all read from the subblock-index collection. It ends with the
 * sweep-time group and the averaging and advanced groups.
 */
using NationalInstruments.InstrumentFramework.RFmx.Mode;
using NationalInstruments.InstrumentFramework.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn.Resources;
using System;
using System.Collections.Generic;
using System.Linq;
using AutoSwitchSetting = System.ValueTuple<string, string>;

namespace NationalInstruments.InstrumentFramework.RFmx.Lte.Sem.Internal
{
    sealed class SettingsPanel : IMeasurementSettingsPanelMultipleMeasurements
    {
        /// <summary>
        /// Each inner array is passed to the builder as one row. With one tag per row, each mask
        /// type sits on its own row ahead of the sweep-time composite.
        /// </summary>
        private static readonly AttributeTag[][] _tier1TagsBeforeAutoCompositeControls = new[]
        {
            new[] { AttributeTag.SEM_UplinkMaskType },
            new[] { AttributeTag.SEM_Downlink_MaskType },
            new[] { AttributeTag.SEM_Sidelink_MaskType }
        };

        /// <summary>
        /// Averaging enable and count share a single row, placed after the sweep-time composite.
        /// </summary>
        private static readonly AttributeTag[][] _tier1TagsAfterAutoCompositeControls = new[]
        {
            new[] {AttributeTag.SEM_Averaging_Enabled, AttributeTag.SEM_Averaging_Count},
        };

        /// <summary>
        /// These tags go under an empty group header in tier two. Sidelink comes before downlink
        /// here, unlike the tier-one order.
        /// </summary>
        private static readonly AttributeTag[] _tier2TagsWithEmptyHeader = new[]
        {
            AttributeTag.SEM_UplinkMaskType,
            AttributeTag.SEM_Sidelink_MaskType,
            AttributeTag.SEM_Downlink_MaskType
        };

        private static readonly AttributeTag[] _tier2DownlinkTags = new[]
        {
            AttributeTag.SEM_Downlink_DeltaF_Maximum,
            AttributeTag.SEM_Downlink_AggregatedMaximumPower
        };

        /// <summary>
        /// Each tuple pairs the sweep-time auto attribute name with the interval attribute name.
        /// The same list feeds tier one and the tier-two Sweep Time group, so both show the same
        /// composite.
        /// </summary>
        private static readonly List<AutoSwitchSetting> _sweepTimeTagsWithAutoSwitch = new List<AutoSwitchSetting>()
        {
            new AutoSwitchSetting(AttributeTag.SEM_SweepTime_Auto.ToString(), AttributeTag.SEM_SweepTime_Interval.ToString()),
        };

        private static readonly AttributeTag[] _tier2AveragingAttributeTags = new[]
        {
            AttributeTag.SEM_Averaging_Enabled,
            AttributeTag.SEM_Averaging_Count,
            AttributeTag.SEM_Averaging_Type,
        };

        private static readonly AttributeTag[] _tier2AdvancedTags = new[]
        {
            AttributeTag.SEM_AmplitudeCorrectionType,
            AttributeTag.SEM_AllTracesEnabled
        };

        /// <summary>
        /// Columns of the repeated subblock section. The index attribute comes first, ahead of the
        /// aggregated bandwidth.
        /// </summary>
        private static readonly string[] _subblockConfigTags =
        {
            AttributeTag.SEM_SubblockIndex.ToString(),
            AttributeTag.SEM_SubblockAggregatedChannelBandwidth.ToString()
        };

        /// <summary>
        /// Columns of the repeated component-carrier section, led by the carrier index.
        /// </summary>
        private static readonly string[] _carrierConfigTags =
        {
            AttributeTag.SEM_ComponentCarrier_CarrierIndex.ToString(),
            AttributeTag.SEM_ComponentCarrier_MaximumOutputPower.ToString()
        };

        /// <summary>
        /// Columns of the repeated offset section. They run from offset count and index through
        /// sideband, frequency range, RBW filter, integral bandwidth and the absolute and relative
        /// limits.
        /// </summary>
        private static readonly string[] _offsetConfigTags =
        {
            AttributeTag.SEM_Offset_NumberofOffsets.ToString(),
            AttributeTag.SEM_Offset_Index.ToString(),
            AttributeTag.SEM_Offset_Sideband.ToString(),
            AttributeTag.SEM_Offset_StartFrequency.ToString(),
            AttributeTag.SEM_Offset_StopFrequency.ToString(),
            AttributeTag.SEM_Offset_RBWFilter_Bandwidth.ToString(),
            AttributeTag.SEM_Offset_RBWFilter_Type.ToString(),
            AttributeTag.SEM_Offset_BandwidthIntegral.ToString(),
            AttributeTag.SEM_Offset_LimitFailMask.ToString(),
            AttributeTag.SEM_Offset_AbsoluteLimit_Start.ToString(),
            AttributeTag.SEM_Offset_AbsoluteLimit_Stop.ToString(),
            AttributeTag.SEM_Offset_RelativeLimit_Start.ToString(),
            AttributeTag.SEM_Offset_RelativeLimit_Stop.ToString(),
        };

        /// <summary>
        /// Header labels for the repeated sections and groups shown in tier two.
        /// </summary>
        private const string SubblockBlock = "Subblock";
        private const string CarrierBlock = "Component Carrier";
        private const string OffsetBlock = "Offset";
        private const string SweepTimeGroup = "Sweep Time";
        private const string AveragingGroup = "Averaging";
        private const string AdvancedGroup = "Advanced";
        private const string DownlinkGroup = "Downlink";

        /// <summary>
        /// Maps a group header to its tag names; the empty-string key is the header-less group. The
        /// map is built once, when the static fields initialize.
        /// </summary>
        private static readonly Dictionary<string, IList<string>> _tier2TagsByGroupBeforeSubblock = new Dictionary<string, IList<string>>
        {
            {string.Empty, _tier2TagsWithEmptyHeader.Select(x => x.ToString()).ToList() },
            {DownlinkGroup, _tier2DownlinkTags.Select(x => x.ToString()).ToList() },
        };

        private static readonly Dictionary<string, IList<string>> _tier2TagsByGroupAfterAutoCompositeControls = new Dictionary<string, IList<string>>
        {
            {AveragingGroup, _tier2AveragingAttributeTags.Select(x => x.ToString()).ToList() },
            {AdvancedGroup, _tier2AdvancedTags.Select(x => x.ToString()).ToList() },
        };

        /// <summary>
        /// Joins three builder outputs in a fixed sequence, so reordering these calls moves the
        /// controls on screen. The repeated-attribute collections are not used in tier one.
        /// </summary>
        public IEnumerable<IViewModelAttribute> CreateTier1ViewModelAttributes(ITierOneSettingsPanelBuilder tierOneSettingsPanelBuilder, Dictionary<string, IDriverAttribute> attributeDictionary, Dictionary<string, IRepeatedAttributesCollection> attributeCollectionDictionary)
        {
            List<IViewModelAttribute> resultViewModelAttributes = new List<IViewModelAttribute>();

            resultViewModelAttributes.AddRange(tierOneSettingsPanelBuilder.CreateViewModelAttributesFromTags(_tier1TagsBeforeAutoCompositeControls.Select(row => row.Select(column => column.ToString())), attributeDictionary));

            resultViewModelAttributes.AddRange(tierOneSettingsPanelBuilder.CreateAutoCompositeViewModelAttributes(attributeDictionary, _sweepTimeTagsWithAutoSwitch));

            resultViewModelAttributes.AddRange(tierOneSettingsPanelBuilder.CreateViewModelAttributesFromTags(_tier1TagsAfterAutoCompositeControls.Select(row => row.Select(column => column.ToString())), attributeDictionary));

            return resultViewModelAttributes;
        }

        public IEnumerable<IInstrumentPanelsTierTwoListItem> CreateTierTwoListItems(ITierTwoSettingsPanelBuilder tierTwoSettingsPanelBuilder, Dictionary<string, IDriverAttribute> attributeDictionary, Dictionary<string, IRepeatedAttributesCollection> attributeCollectionDictionary)
        {
            // Building the content inside a delegate defers all tier-two construction until the
            // delegate is invoked. Both dictionaries are captured by reference, so their contents
            // at invocation time are what get used.
            ViewModelAttributeListCreatorDelegate tier2ContentCreator =
                () =>
                {
                    List<IViewModelAttribute> tier2ListItems = new List<IViewModelAttribute>();

                    tier2ListItems.AddRange(tierTwoSettingsPanelBuilder.CreateGroupViewModelAttributes(attributeDictionary, _tier2TagsByGroupBeforeSubblock));

                    // All three repeated sections pass SEM_SubblockIndex as the collection key.
                    // Carrier and offset therefore draw from the same collection entry as the
                    // subblock section, differing only in their column tags.
                    IEnumerable<IViewModelAttribute> subblockConfigRepeatedSectionAttributes = tierTwoSettingsPanelBuilder.CreateGroupWithAttributes(SubblockBlock,
                         tierTwoSettingsPanelBuilder.CreateViewModelAttributesFromCollection(AttributeTag.SEM_SubblockIndex.ToString(), attributeCollectionDictionary, _subblockConfigTags));
                    tier2ListItems.AddRange(subblockConfigRepeatedSectionAttributes);

                    IEnumerable<IViewModelAttribute> carrierConfigRepeatedSectionAttributes = tierTwoSettingsPanelBuilder.CreateGroupWithAttributes(CarrierBlock,
                        tierTwoSettingsPanelBuilder.CreateViewModelAttributesFromCollection(AttributeTag.SEM_SubblockIndex.ToString(), attributeCollectionDictionary, _carrierConfigTags));
                    tier2ListItems.AddRange(carrierConfigRepeatedSectionAttributes);

                    IEnumerable<IViewModelAttribute> offsetConfigRepeatedSectionAttributes = tierTwoSettingsPanelBuilder.CreateGroupWithAttributes(OffsetBlock,
                        tierTwoSettingsPanelBuilder.CreateViewModelAttributesFromCollection(AttributeTag.SEM_SubblockIndex.ToString(), attributeCollectionDictionary, _offsetConfigTags));
                    tier2ListItems.AddRange(offsetConfigRepeatedSectionAttributes);

                    // Sweep time reuses the same auto-switch list as tier one, now wrapped in its
                    // own group.
                    IEnumerable<IViewModelAttribute> sweepTimeAttributes = tierTwoSettingsPanelBuilder.CreateAutoCompositeViewModelAttributes(attributeDictionary, _sweepTimeTagsWithAutoSwitch);
                    tier2ListItems.AddRange(tierTwoSettingsPanelBuilder.CreateGroupWithAttributes(SweepTimeGroup, sweepTimeAttributes));

                    // The averaging and advanced groups are added last, after the repeated
                    // sections and sweep time.
                    tier2ListItems.AddRange(tierTwoSettingsPanelBuilder.CreateGroupViewModelAttributes(attributeDictionary, _tier2TagsByGroupAfterAutoCompositeControls));

                    return tier2ListItems;
                };

            // Returns exactly one tier-two item for the whole SEM measurement, titled with the
            // resource SEM string and the measurement name.
            return new IInstrumentPanelsTierTwoListItem[] { InstrumentPanelsTierTwoListItemFactory.CreateInstrumentPanelsTierTwoListItem(Strings.SEM, Measurement.MeasurementName, tier2ContentCreator) };
        }
    }
}
