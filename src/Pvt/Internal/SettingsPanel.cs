/*
 * Declares which power vs time attributes the settings panel shows and how they are laid out. Tier
 * one gets a single row built straight away from `_tier1Tags`. Tier two gets one list item whose
 * attributes are built later by a delegate from the `_tier2TagsByGroup` map. In both tiers the
 * tags are turned into their enum name strings, and the caller's attribute dictionary is passed to
 * the builder that creates the view model attributes.
 */
using NationalInstruments.InstrumentFramework.RFSigAn.Resources;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.InstrumentFramework.RFSigAn;

namespace NationalInstruments.InstrumentFramework.RFmx.Lte.Pvt.Internal
{
    /// <summary>
    /// Builds the power vs time settings panel: the averaging row on tier one and a grouped
    /// tier-two list. All tags are static, so every instance yields the same layout.
    /// </summary>
    internal sealed class SettingsPanel : IMeasurementSettingsPanelMultipleMeasurements
    {
        /// <summary>
        /// These names are keys of `_tier2TagsByGroup` and sit next to the empty-string key that
        /// holds the measurement method.
        /// </summary>
        private const string AveragingGroup = "Averaging";
        private const string OFFPowerExclusionGroup = "OFF Power Exclusion";
        private const string AdvancedGroup = "Advanced";

        /// <summary>
        /// A jagged array in which each inner array is one row and each element is one column. Here
        /// there is one row with two columns: enabled, then count.
        /// </summary>
        private static readonly AttributeTag[][] _tier1Tags =
        {
            new[]
            {
                AttributeTag.PVT_Averaging_Enabled,
                AttributeTag.PVT_Averaging_Count,
            },
        };

        private static readonly AttributeTag[] _tier2WithEmptyHeaderTags =
        {
            AttributeTag.PVT_MeasurementMethod,
        };

        /// <summary>
        /// Averaging enabled and count also appear in the tier-one row, so both tiers offer them,
        /// and tier two adds the averaging type.
        /// </summary>
        private static readonly AttributeTag[] _tier2AveragingAttributeTags =
        {
            AttributeTag.PVT_Averaging_Enabled,
            AttributeTag.PVT_Averaging_Count,
            AttributeTag.PVT_Averaging_Type,
        };

        private static readonly AttributeTag[] _tier2OFFPowerExclusionTags =
        {
            AttributeTag.PVT_OFFPowerExclusionBefore,
            AttributeTag.PVT_OFFPowerExclusionAfter,
        };

        private static readonly AttributeTag[] _tier2AdvancedTags =
        {
            AttributeTag.PVT_AllTracesEnabled,
            AttributeTag.PVT_NumberofAnalysisThreads,
        };

        /// <summary>
        /// The empty key gives a group with no header, which puts the measurement method above all
        /// titled groups; the groups follow in this order.
        /// </summary>
        private static readonly Dictionary<string, IList<string>> _tier2TagsByGroup =
            new Dictionary<string, IList<string>>
            {
                { string.Empty, _tier2WithEmptyHeaderTags.Select(x => x.ToString()).ToList() },
                { AveragingGroup, _tier2AveragingAttributeTags.Select(x => x.ToString()).ToList() },
                { OFFPowerExclusionGroup, _tier2OFFPowerExclusionTags.Select(x => x.ToString()).ToList() },
                { AdvancedGroup, _tier2AdvancedTags.Select(x => x.ToString()).ToList() },
            };

        /// <summary>
        /// There are no instance fields, so construction sets nothing up.
        /// </summary>
        public SettingsPanel()
        {
        }

        /// <inheritdoc />
        public IEnumerable<IViewModelAttribute> CreateTier1ViewModelAttributes(ITierOneSettingsPanelBuilder tierOneSettingsPanelBuilder, Dictionary<string, IDriverAttribute> attributeDictionary, Dictionary<string, IRepeatedAttributesCollection> attributeCollectionDictionary)
        {
            var viewAttributes = new List<IViewModelAttribute>();

            // The row and column shape is kept while each tag becomes its enum name string,
            // because the builder takes nested sequences of strings and not `AttributeTag` values.
            viewAttributes.AddRange(tierOneSettingsPanelBuilder.CreateViewModelAttributesFromTags(
                _tier1Tags.Select(row => row.Select(column => column.ToString())), attributeDictionary));

            return viewAttributes;
        }

        /// <inheritdoc />
        public IEnumerable<IInstrumentPanelsTierTwoListItem> CreateTierTwoListItems(ITierTwoSettingsPanelBuilder tierTwoSettingsPanelBuilder, Dictionary<string, IDriverAttribute> attributeDictionary, Dictionary<string, IRepeatedAttributesCollection> attributeCollectionDictionary)
        {
            // Wrapping the work in a delegate means the tier-two attributes are created only when
            // it is invoked. It captures the builder and the attribute dictionary passed to this
            // call.
            ViewModelAttributeListCreatorDelegate measurementAttributeCreator = () =>
            {
                var attributes = new List<IViewModelAttribute>();

                attributes.AddRange(
                    tierTwoSettingsPanelBuilder.CreateGroupViewModelAttributes(attributeDictionary, _tier2TagsByGroup));

                return attributes;
            };

            // A single list item titled with `Strings.PVT` and this measurement's name holds every
            // group.
            return new[]
            {
                InstrumentPanelsTierTwoListItemFactory.CreateInstrumentPanelsTierTwoListItem(Strings.PVT, Measurement.MeasurementName, measurementAttributeCreator),
            };
        }
    }
}
