/*
 * Lays out the settings panel for ModAcc as static tag tables. Tier one is a small grid of rows.
 * Tier two has labelled groups and an Advanced group whose entries are built in a set order. Tags
 * are AttributeTag values turned into strings, which are the keys for attributeDictionary. Tier
 * two content is built inside a delegate that is passed to the list item factory. That delegate
 * captures the builder and the dictionary and builds nothing until it is invoked.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.InstrumentFramework.RFSigAn;
using Resources = NationalInstruments.InstrumentFramework.RFSigAn.Resources;

namespace NationalInstruments.InstrumentFramework.RFmx.Lte.ModAcc.Internal
{
    internal sealed class SettingsPanel : IMeasurementSettingsPanelMultipleMeasurements
    {
        private const string SubblockBlock = "Subblock";

        private const string FFTWindowGroup = "FFT Window";

        private const string AveragingGroup = "Averaging";

        private const string IQImpairmentsGroup = "I/Q Impairments";

        private const string AdvancedGroup = "Advanced";

        /// <summary>
        /// These settings go under the string.Empty key in _tier2TagsByGroup, with no named group.
        /// </summary>
        private static readonly AttributeTag[] _tier2WithEmptyHeaderTags = new[]
        {
            AttributeTag.ModAcc_SynchronizationMode,
            AttributeTag.ModAcc_MeasurementOffset,
            AttributeTag.ModAcc_MeasurementLength,
            AttributeTag.ModAcc_EVMUnit,
        };

        private static readonly AttributeTag[] _tier2FFTWindowAttributeTags = new[]
        {
            AttributeTag.ModAcc_FFTWindowType,
            AttributeTag.ModAcc_FFTWindowOffset,
            AttributeTag.ModAcc_FFTWindowLength,
        };

        private static readonly AttributeTag[] _tier2AveragingAttributeTags = new[]
        {
            AttributeTag.ModAcc_Averaging_Enabled,
            AttributeTag.ModAcc_Averaging_Count
        };

        private static readonly AttributeTag[] _tier2IQImpairmentsAttributeTags = new[]
        {
            AttributeTag.ModAcc_IQImpairments_OriginOffsetEstimationEnabled,
            AttributeTag.ModAcc_IQImpairments_MismatchEstimationEnabled,
            AttributeTag.ModAcc_IQImpairments_GainImbalanceCorrectionEnabled,
            AttributeTag.ModAcc_IQImpairments_QuadratureErrorCorrectionEnabled,
            AttributeTag.ModAcc_IQImpairments_TimingSkewCorrectionEnabled,
        };

        /// <summary>
        /// Each inner array is one row: synchronization mode with EVM unit, then measurement offset
        /// with length. All four also appear in the tier two string.Empty group, so they are shown
        /// on both tiers.
        /// </summary>
        private static readonly AttributeTag[][] _tier1Tags = new[]
        {
            new[]
            {
                AttributeTag.ModAcc_SynchronizationMode,
                AttributeTag.ModAcc_EVMUnit
            },
            new[]
            {
                AttributeTag.ModAcc_MeasurementOffset,
                AttributeTag.ModAcc_MeasurementLength
            }
        };

        /// <summary>
        /// The Advanced tags are split in two lists so the multicarrier time sync composite can sit
        /// between them: multicarrier filter first, then the composite, then the eleven remaining
        /// settings.
        /// </summary>
        private static readonly IEnumerable<string> _tier2AdvancedTagsBeforeMultiCarrierTimeSyncTags = new List<string>
        {
            AttributeTag.ModAcc_MulticarrierFilterEnabled.ToString(),
        };

        private static readonly IEnumerable<string> _tier2AdvancedTagsAfterMultiCarrierTimeSyncTags = new List<string>
        {
            AttributeTag.ModAcc_SpectrumInverted.ToString(),
            AttributeTag.ModAcc_ChannelEstimationType.ToString(),
            AttributeTag.ModAcc_CommonClockSourceEnabled.ToString(),
            AttributeTag.ModAcc_EVMwithExclusionPeriodEnabled.ToString(),
            AttributeTag.ModAcc_SpectralFlatnessCondition.ToString(),
            AttributeTag.ModAcc_InBandEmissionMaskType.ToString(),
            AttributeTag.ModAcc_PreFftErrorEstimationInterval.ToString(),
            AttributeTag.ModAcc_SymbolClockErrorEstimationEnabled.ToString(),
            AttributeTag.ModAcc_TimingTrackingEnabled.ToString(),
            AttributeTag.ModAcc_PhaseTrackingEnabled.ToString(),
            AttributeTag.ModAcc_AllTracesEnabled.ToString()
        };

        /// <summary>
        /// Each pair is the Auto tag first and the value tag second, for
        /// CreateAutoCompositeViewModelAttributes.
        /// </summary>
        private static readonly List<ValueTuple<string, string>> _multiCarrierTimeSyncTagsWithAutoSwitch = new()
        {
            new ValueTuple<string, string>(AttributeTag.ModAcc_Auto_MulticarrierTimeSyncMode.ToString(),
                AttributeTag.ModAcc_MulticarrierTimeSyncMode.ToString())
        };

        /// <summary>
        /// Built once when the type is initialized; each value is the string form of one tier two
        /// tag array.
        /// </summary>
        private static readonly Dictionary<string, IList<string>> _tier2TagsByGroup = new()
        {
            { string.Empty, _tier2WithEmptyHeaderTags.Select(x => x.ToString()).ToList() },
            { FFTWindowGroup, _tier2FFTWindowAttributeTags.Select(x => x.ToString()).ToList() },
            { AveragingGroup, _tier2AveragingAttributeTags.Select(x => x.ToString()).ToList() },
            { IQImpairmentsGroup, _tier2IQImpairmentsAttributeTags.Select(x => x.ToString()).ToList() }
        };

        public SettingsPanel()
        {
        }

        public IEnumerable<IViewModelAttribute> CreateTier1ViewModelAttributes(ITierOneSettingsPanelBuilder tierOneSettingsPanelBuilder, Dictionary<string, IDriverAttribute> attributeDictionary, Dictionary<string, IRepeatedAttributesCollection> attributeCollectionDictionary)
        {
            return tierOneSettingsPanelBuilder.CreateViewModelAttributesFromTags(_tier1Tags.Select(row => row.Select(column => column.ToString())), attributeDictionary);
        }

        public IEnumerable<IInstrumentPanelsTierTwoListItem> CreateTierTwoListItems(ITierTwoSettingsPanelBuilder tierTwoSettingsPanelBuilder, Dictionary<string, IDriverAttribute> attributeDictionary, Dictionary<string, IRepeatedAttributesCollection> attributeCollectionDictionary)
        {
            // Deferred: the attributes are created only when the list item invokes this delegate,
            // not when CreateTierTwoListItems returns.
            ViewModelAttributeListCreatorDelegate tier2ViewModelAttributeListCreatorDelegate = () =>
            {
                List<IViewModelAttribute> result = new List<IViewModelAttribute>();

                result.AddRange(tierTwoSettingsPanelBuilder.CreateGroupViewModelAttributes(attributeDictionary, _tier2TagsByGroup));

                List<IViewModelAttribute> advancedGroupAttributeList = new List<IViewModelAttribute>();
                advancedGroupAttributeList.AddRange(tierTwoSettingsPanelBuilder.CreateViewModelAttributesFromTags(_tier2AdvancedTagsBeforeMultiCarrierTimeSyncTags, attributeDictionary));
                // Adds the auto-switched multicarrier time sync entry between the two plain
                // Advanced tag lists, which keeps the order set by the split lists.
                advancedGroupAttributeList.AddRange(tierTwoSettingsPanelBuilder.CreateAutoCompositeViewModelAttributes(attributeDictionary, _multiCarrierTimeSyncTagsWithAutoSwitch));
                advancedGroupAttributeList.AddRange(tierTwoSettingsPanelBuilder.CreateViewModelAttributesFromTags(_tier2AdvancedTagsAfterMultiCarrierTimeSyncTags, attributeDictionary));
                // Advanced is appended after the groups from _tier2TagsByGroup, so it comes after
                // them in the result.
                result.AddRange(tierTwoSettingsPanelBuilder.CreateGroupWithAttributes(AdvancedGroup, advancedGroupAttributeList));

                return result;
            };

            // A single-item array, titled with the ModAcc resource string and the ModAcc
            // measurement name.
            return new[] {InstrumentPanelsTierTwoListItemFactory.CreateInstrumentPanelsTierTwoListItem(
                Resources.Strings.ModAcc, Measurement.MeasurementName, tier2ViewModelAttributeListCreatorDelegate) };
        }
    }
}
