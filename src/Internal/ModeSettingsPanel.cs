/*
 * Builds the LTE mode's settings-panel content from static tables of attribute tags, which panel
 * builders turn into view-model attributes by looking each tag up in the attribute dictionary.
 * Tier-one methods build their items right away. Tier-two methods return delegates that capture
 * the builder and dictionaries and build a fresh list each time they are invoked. Additional frame
 * settings are exposed as one repeated-capability list item keyed by subblock index. Its delegate
 * assembles common, uplink, downlink, MIMO and advanced frame attributes in that order. The only
 * shared state is the static readonly tag tables and header constants.
 */
using System;
using System.Collections.Generic;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFmx.Lte.Resources;
using NationalInstruments.InstrumentFramework.RFSigAn;

namespace NationalInstruments.InstrumentFramework.RFmx.Lte.Internal
{
    /// <summary>
    /// Instrument-level groups such as frequency reference, LO, settling, bandwidth, de-embedding
    /// and advanced amplitude come from the base class. This class interleaves those groups with
    /// its own LTE tag tables.
    /// </summary>
    internal sealed class ModeSettingsPanel : BaseRFSigAnModeSettingsPanel, IModeSettingsPanelMultipleMeasurements
    {
        /// <summary>
        /// Both attribute infos go straight to the base constructor, and this class adds no
        /// instance state. As a result, every builder method below depends only on its arguments
        /// and the static tables.
        /// </summary>
        public ModeSettingsPanel(RFmxAttributeInfo selectedPortAttributeInfo, RFmxAttributeInfo deembeddingFilePathAttributeInfo) :
                base(selectedPortAttributeInfo, deembeddingFilePathAttributeInfo)
        { }

        public override string ModeName => "LTE / LTE-Advanced";

        /// <summary>
        /// Reuses the same localized label that titles the frame list item created in
        /// CreateAdditionalModeTierTwoListItems.
        /// </summary>
        public string PersonalityTier2PanelIdentifier => Strings.LteLabel;

        #region Constants

        /// <summary>
        /// Header titles passed to CreateGroupWithAttributes, so changing the text changes the
        /// group captions shown in the tier-two panels.
        /// </summary>
        private const string MIMOBlock = "MIMO Settings";
        private const string AdvancedBlock = "Advanced";

        /// <summary>
        /// Used only as a key in the grouped amplitude dictionary, where it heads the auto-level
        /// tags.
        /// </summary>
        private const string AutoLevelBlock = "Auto Level";

        #endregion

        #region Attribute Tags

        // Personality Panel Configuration Tags

        private static readonly string[][] _personalitySectionTier1Tags = new[]
        {
            new[] { AttributeTag.CenterFrequency.ToString(), string.Empty },
            new[] { AttributeTag.ReferenceLevel.ToString(), AttributeTag.AutoLevel_ActionButton.ToString() },
            new[] { AttributeTag.LinkDirection.ToString(), AttributeTag.ComponentCarrier_BandwidthAtFirstSubblockFirstCarrier.ToString() },
        };

        // Trigger Panel Configuration Tags

        private static readonly string[][] _triggerSectionTier1Tags = new[]
        {
            new[] { AttributeTag.Trigger_IQPowerEdge_Level.ToString(), AttributeTag.Trigger_Delay.ToString(), AttributeTag.Trigger_MinimumQuietTime_Duration.ToString(), AttributeTag.Trigger_DigitalEdge_Source.ToString() },
        };

        // Tier 2 Configuration Panel Tags

        private static readonly IList<string> _amplitudeTier2TagsBeforeAutoLevel = new[]
        {
            AttributeTag.ReferenceLevel.ToString(),
            AttributeTag.ExternalAttenuation.ToString(),
            AttributeTag.ReferenceLevelHeadroom.ToString()
        };

        /// <summary>
        /// AutoLevel_ActionButton also appears in the second tier-one personality row, so the same
        /// action is reachable from both tiers.
        /// </summary>
        private static readonly IList<string> _autoLevelTier2Tags = new[]
        {
            AttributeTag.AutoLevel_ActionButton.ToString(),
            AttributeTag.AutoLevel_Measurement_Interval.ToString(),
            AttributeTag.Advanced_AutoLevelInitialReferenceLevel.ToString()
        };

        /// <summary>
        /// Maps header keys to tag lists for CreateGroupViewModelAttributes. It holds references to
        /// the two arrays above, so editing either array changes this grouping too. The
        /// reference-level list sits under the empty-string key and the auto-level list under
        /// AutoLevelBlock.
        /// </summary>
        private static readonly Dictionary<string, IList<string>> _amplitudeTier2TagsBeforeAutoLevelAndAutoLevel = new Dictionary<string, IList<string>>()
        {
            { string.Empty, _amplitudeTier2TagsBeforeAutoLevel },
            { AutoLevelBlock, _autoLevelTier2Tags },
        };

        /// <summary>
        /// The one InstrAttributeTag entry, the digital-edge holdoff, sits among the AttributeTag
        /// entries. Its value must therefore also be present in the same attribute dictionary.
        /// </summary>
        private static readonly IList<string> _triggerTier2Tags = new[]
        {
            AttributeTag.Trigger_Type.ToString(),
            AttributeTag.Trigger_IQPowerEdge_Source.ToString(),
            AttributeTag.Trigger_IQPowerEdge_LevelType.ToString(),
            AttributeTag.Trigger_IQPowerEdge_Level.ToString(),
            AttributeTag.Trigger_IQPowerEdge_Slope.ToString(),
            AttributeTag.Trigger_DigitalEdge_Source.ToString(),
            AttributeTag.Trigger_DigitalEdge_Edge.ToString(),
            AttributeTag.Trigger_Delay.ToString(),
            AttributeTag.Trigger_MinimumQuietTime_Mode.ToString(),
            AttributeTag.Trigger_MinimumQuietTime_Duration.ToString(),
            InstrAttributeTag.DigitalEdge_Advanced_Holdoff.ToString(),
        };

        /// <summary>
        /// Shown for every subblock whatever the link direction, ahead of the uplink and downlink
        /// lists. CenterFrequency here repeats the frequency tier-two entry.
        /// </summary>
        private static readonly IList<string> _commonFrameConfigurationTags = new[]
        {
            AttributeTag.CenterFrequency.ToString(),
            AttributeTag.LinkDirection.ToString(),
            AttributeTag.DuplexScheme.ToString(),
            AttributeTag.ComponentCarrier_CyclicPrefixMode.ToString(),
            AttributeTag.SpecialSubframeConfiguration.ToString(),
            AttributeTag.UplinkDownlinkConfiguration.ToString(),
            AttributeTag.ComponentCarrier_NBIoT_AutoNPUSCHChannelDetectionEnabled.ToString()
        };

        /// <summary>
        /// Wrapped under the MIMOBlock header by CollectFrameViewModelAttributes.
        /// </summary>
        private static readonly IList<string> _mIMOConfigurationTags = new[]
        {
            AttributeTag.NumberofDUTAntennas.ToString(),
            AttributeTag.TxAntennatoAnalyze.ToString()
        };

        /// <summary>
        /// Placed after the common frame tags and before the downlink tags.
        /// </summary>
        private static readonly IList<string> _uplinkFrameConfigurationTags = new[]
        {
            AttributeTag.ComponentCarrier_AutoDMRSDetectionEnabled.ToString(),
            AttributeTag.ComponentCarrier_AutoResourceBlockDetectionEnabled.ToString()
        };

        /// <summary>
        /// Appended right after the uplink list, with no header of their own.
        /// </summary>
        private static readonly IList<string> _downlinkFrameConfigurationTags = new[]
        {
            AttributeTag.ComponentCarrier_Downlink_AutoCellIDDetectionEnabled.ToString(),
            AttributeTag.ComponentCarrier_Downlink_ChannelConfigurationMode.ToString(),
            AttributeTag.ComponentCarrier_Downlink_AutoPDSCHChannelDetectionEnabled.ToString(),
            AttributeTag.ComponentCarrier_Downlink_AutoControlChannelPowerDetectionEnabled.ToString(),
            AttributeTag.ComponentCarrier_Downlink_AutoPCFICHCFIDetectionEnabled.ToString(),
            AttributeTag.ComponentCarrier_Downlink_MiConfiguration.ToString(),
            AttributeTag.eNodeBCategory.ToString()
        };

        /// <summary>
        /// Wrapped under the AdvancedBlock header as the last group of the frame panel.
        /// </summary>
        private static readonly IList<string> _frameAdvancedConfigurationTags = new[]
        {
            AttributeTag.Advanced_CenterFrequencyforLimits.ToString(),
            AttributeTag.Advanced_AcquisitionBandwidthOptimizationEnabled.ToString(),
            AttributeTag.Advanced_TransmitterArchitecture.ToString()
        };

        /// <summary>
        /// Passed ungrouped to CreateViewModelAttributesFromTags, so these two entries appear
        /// before any titled frequency group.
        /// </summary>
        private static readonly IList<string> _frequencyTier2TagsWithEmptyHeader = new[]
        {
            AttributeTag.CenterFrequency.ToString(),
            InstrAttributeTag.Dut_Frequency_Offset.ToString()
        };

        #endregion

        #region Tier1 Panel ViewModel Creation Methods

        /// <summary>
        /// Builds eagerly, unlike the tier-two methods, and passes the jagged tag table so each
        /// inner array forms one row.
        /// </summary>
        public IEnumerable<IViewModelAttribute> CreatePersonalityTier1ViewModelAttributes(ITierOneSettingsPanelBuilder tierOneSettingsPanelBuilder, Dictionary<string, IDriverAttribute> attributeDictionary)
        {
            var viewModelAttributes = new List<IViewModelAttribute>();

            // Personality Settings
            viewModelAttributes.AddRange(tierOneSettingsPanelBuilder.CreateViewModelAttributesFromTags(_personalitySectionTier1Tags, attributeDictionary));

            return viewModelAttributes;
        }

        /// <summary>
        /// Builds the items first, then opens the trigger header scope through the callback,
        /// passing the trigger type as an enum attribute and the force-trigger flag as a boolean
        /// attribute. Adding the items inside the using block places them under that header, and
        /// disposing the scope closes it.
        /// </summary>
        public override void CreateTriggerSection(ISettingsPanelViewModelAttributeBuilder builder, ITierOneSettingsPanelBuilder tierOneSettingsPanelBuilder, Dictionary<string, IDriverAttribute> attributeDictionary, Func<IEnumAttribute<long>, IBooleanAttribute, IDisposable> createTriggerHeaderSectionAction)
        {
            var viewModelAttributes = new List<IViewModelAttribute>();

            viewModelAttributes.AddRange(tierOneSettingsPanelBuilder.CreateViewModelAttributesFromTags(_triggerSectionTier1Tags, attributeDictionary));

            // The indexer throws KeyNotFoundException if either tag is absent. If an entry has a
            // different type, the 'as' cast passes null to the callback.
            using (createTriggerHeaderSectionAction(attributeDictionary[AttributeTag.Trigger_Type.ToString()] as IEnumAttribute<long>, attributeDictionary[ForceTriggerAttribute.ForceTriggerAttributeTag] as IBooleanAttribute))
            {
                foreach (var viewModelAttribute in viewModelAttributes)
                {
                    builder.AddItem(viewModelAttribute);
                }
            }
        }

        #endregion

        #region Tier2 Configuration Panel ViewModel Creation Methods

        /// <summary>
        /// Each call of the returned delegate builds a new list and reads the captured dictionaries
        /// at that time. The order of the AddRange calls is the order in which the groups appear.
        /// </summary>
        public ViewModelAttributeListCreatorDelegate CreateFrequencyTier2ViewModelAttributeListCreatorDelegate(ITierTwoSettingsPanelBuilder tierTwoSettingsPanelBuilder, Dictionary<string, IDriverAttribute> attributeDictionary, Dictionary<string, IRepeatedAttributesCollection> attributeCollectionDictionary)
        {
            return () =>
            {
                var viewModelAttributes = new List<IViewModelAttribute>();

                // Frequency Group
                viewModelAttributes.AddRange(tierTwoSettingsPanelBuilder.CreateViewModelAttributesFromTags(_frequencyTier2TagsWithEmptyHeader, attributeDictionary));

                viewModelAttributes.AddRange(CreateInstrumentTier2FrequencyReferenceGroup(tierTwoSettingsPanelBuilder, attributeDictionary));

                viewModelAttributes.AddRange(CreateInstrumentTier2LOGroup(tierTwoSettingsPanelBuilder, attributeDictionary));

                // Unlike the other groups, the repeated LO group is built from the collection
                // dictionary rather than the flat attribute dictionary.
                viewModelAttributes.AddRange(CreateInstrumentTier2RepeatedLOGroup(tierTwoSettingsPanelBuilder, attributeCollectionDictionary));

                viewModelAttributes.AddRange(CreateInstrumentTier2FrequencySettlingGroup(tierTwoSettingsPanelBuilder, attributeDictionary));

                return viewModelAttributes;
            };
        }

        /// <summary>
        /// Order is the grouped reference-level and auto-level tags, then the base de-embedding
        /// items, then the base advanced amplitude attributes wrapped under AdvancedBlock.
        /// </summary>
        public ViewModelAttributeListCreatorDelegate CreateAmplitudeTier2ViewModelAttributeListCreatorDelegate(ITierTwoSettingsPanelBuilder tierTwoSettingsPanelBuilder, Dictionary<string, IDriverAttribute> attributeDictionary, Dictionary<string, IRepeatedAttributesCollection> attributeCollectionDictionary)
        {
            return () =>
            {
                var viewModelAttributes = new List<IViewModelAttribute>();

                // Amplitude reference level Group
                viewModelAttributes.AddRange(tierTwoSettingsPanelBuilder.CreateGroupViewModelAttributes(attributeDictionary, _amplitudeTier2TagsBeforeAutoLevelAndAutoLevel));

                viewModelAttributes.AddRange(CreateDeembeddingViewModelAttributeList(tierTwoSettingsPanelBuilder, attributeDictionary));
                
                viewModelAttributes.AddRange(tierTwoSettingsPanelBuilder.CreateGroupWithAttributes(AdvancedBlock, GetAmplitudeTier2Attributes(tierTwoSettingsPanelBuilder, attributeDictionary)));

                return viewModelAttributes;
            };
        }

        /// <summary>
        /// Delegates entirely to the base bandwidth group, supplying AdvancedBlock as its header.
        /// The attribute collection dictionary is not used here.
        /// </summary>
        public ViewModelAttributeListCreatorDelegate CreateBandwidthTier2ViewModelAttributeListCreatorDelegate(ITierTwoSettingsPanelBuilder tierTwoSettingsPanelBuilder, Dictionary<string, IDriverAttribute> attributeDictionary, Dictionary<string, IRepeatedAttributesCollection> attributeCollectionDictionary)
        {
            return () =>
            {
                return CreateInstrumentTier2BandwidthGroup(tierTwoSettingsPanelBuilder, attributeDictionary, AdvancedBlock);
            };
        }

        /// <summary>
        /// Places the LTE trigger tags first, followed by the base start-trigger and
        /// advance-trigger groups.
        /// </summary>
        public override ViewModelAttributeListCreatorDelegate CreateTriggerTier2ViewModelAttributeListCreatorDelegate(ITierTwoSettingsPanelBuilder tierTwoSettingsPanelBuilder, Dictionary<string, IDriverAttribute> attributeDictionary)
        {
            return () =>
            {
                var viewModelAttributes = new List<IViewModelAttribute>();

                viewModelAttributes.AddRange(tierTwoSettingsPanelBuilder.CreateViewModelAttributesFromTags(_triggerTier2Tags, attributeDictionary));

                viewModelAttributes.AddRange(CreateInstrumentTier2StartTriggerGroup(tierTwoSettingsPanelBuilder, attributeDictionary));

                viewModelAttributes.AddRange(CreateInstrumentTier2AdvanceTriggerGroup(tierTwoSettingsPanelBuilder, attributeDictionary));

                return viewModelAttributes;
            };
        }

        #endregion

        #region Additional TierTwo List Item Creation Methods

        /// <summary>
        /// Returns a single list item. The SubblockIndex collection lookup runs when this method is
        /// called, not when the delegate later runs, so a missing key throws KeyNotFoundException
        /// here.
        /// </summary>
        public override IEnumerable<IInstrumentPanelsTierTwoListItem> CreateAdditionalModeTierTwoListItems(ITierTwoSettingsPanelBuilder tierTwoSettingsPanelBuilder, Dictionary<string, IDriverAttribute> attributeDictionary, Dictionary<string, IRepeatedAttributesCollection> attributeCollectionDictionary)
        {
            var repeatedAttributesCollection = attributeCollectionDictionary[AttributeTag.SubblockIndex.ToString()];
            var viewModelAttributeListCreatorDelegate = new ViewModelAttributeListCreatorDelegate(() =>
            {
                return CollectFrameViewModelAttributes(tierTwoSettingsPanelBuilder, attributeDictionary, attributeCollectionDictionary);
            });

            // The repeated-capability UI receives the subblock collection so the frame attributes
            // are built against the selected subblock.
            return new[] { tierTwoSettingsPanelBuilder.CreateRepeatedCapabilityUI(Strings.LteLabel, "Frame", new[] { repeatedAttributesCollection }, viewModelAttributeListCreatorDelegate) };
        }

        /// <summary>
        /// Assembles the frame panel in a fixed order: subblock index items, common tags, uplink
        /// tags, downlink tags, the MIMO group, then the Advanced group.
        /// </summary>
        private IEnumerable<IViewModelAttribute> CollectFrameViewModelAttributes(ITierTwoSettingsPanelBuilder tierTwoSettingsPanelBuilder, Dictionary<string, IDriverAttribute> attributeDictionary, Dictionary<string, IRepeatedAttributesCollection> attributeCollectionDictionary)
        {
            var viewModelAttributes = new List<IViewModelAttribute>();

            // Add Frame Index Enum
            var ignoreTags = new List<string>() { AttributeTag.NumberofSubblocks.ToString() };
            viewModelAttributes.AddRange(tierTwoSettingsPanelBuilder.CreateViewModelAttributesFromCollection(AttributeTag.SubblockIndex.ToString(), attributeCollectionDictionary, ignoreTags));

            // Common frame contents
            viewModelAttributes.AddRange(tierTwoSettingsPanelBuilder.CreateViewModelAttributesFromTags(_commonFrameConfigurationTags, attributeDictionary));

            // Uplink/Downlink-specific contents
            var uplinkViewModelAttributes = new List<IViewModelAttribute>();
            uplinkViewModelAttributes.AddRange(tierTwoSettingsPanelBuilder.CreateViewModelAttributesFromTags(_uplinkFrameConfigurationTags, attributeDictionary));

            var downlinkViewModelAttributes = new List<IViewModelAttribute>();
            downlinkViewModelAttributes.AddRange(tierTwoSettingsPanelBuilder.CreateViewModelAttributesFromTags(_downlinkFrameConfigurationTags, attributeDictionary));

            // add the none-group items if there are any
            if (uplinkViewModelAttributes.Count > 0)
            {
                viewModelAttributes.AddRange(uplinkViewModelAttributes);
            }
            if (downlinkViewModelAttributes.Count > 0)
            {
                viewModelAttributes.AddRange(downlinkViewModelAttributes);
            }

            // add the MIMO group
            var mimoSettingsAttributes = tierTwoSettingsPanelBuilder.CreateGroupWithAttributes(MIMOBlock, tierTwoSettingsPanelBuilder.CreateViewModelAttributesFromTags(_mIMOConfigurationTags, attributeDictionary));
            viewModelAttributes.AddRange(mimoSettingsAttributes);

            // Advanced block
            var advancedSettingsAttributes = tierTwoSettingsPanelBuilder.CreateGroupWithAttributes(AdvancedBlock, tierTwoSettingsPanelBuilder.CreateViewModelAttributesFromTags(_frameAdvancedConfigurationTags, attributeDictionary));
            viewModelAttributes.AddRange(advancedSettingsAttributes);

            return viewModelAttributes;
        }

        #endregion
    }
}
