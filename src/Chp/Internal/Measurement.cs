/*
 * Provides the channel power measurement to a shared measurement framework by overriding the
 * members of BaseMeasurement. The constructor hands the mode attributes, marker collection and
 * creation info to the base class and builds one settings panel for this instance. Each Create
 * method builds its list from a static factory, and some also store part of that list in a field.
 * The matching override property returns that field. MeasurementEnabledAttribute,
 * PrimaryResultsAttributes and DefaultVisibleTraces are therefore null until CreateAttributes,
 * CreateResults and CreateTraces have run, and each later call replaces what they return.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.InstrumentFramework.RFSigAn;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFmx.Lte.Chp.Internal;
using Resources = NationalInstruments.InstrumentFramework.RFSigAn.Resources;

namespace NationalInstruments.InstrumentFramework.RFmx.Lte.Chp.Internal
{
    internal sealed class Measurement : BaseMeasurement
    {
        /// <summary>
        /// Tags of the sweep time and averaging settings, returned as strings by
        /// GetDataCaptureConfigurationAttributesTag in this order.
        /// </summary>
        private static readonly AttributeTag[] _attributesForDataCaptureConfiguration = new[]
        {
            AttributeTag.CHP_SweepTime_Auto,
            AttributeTag.CHP_SweepTime_Interval,
            AttributeTag.CHP_Averaging_Enabled,
            AttributeTag.CHP_Averaging_Count,
        };

        /// <summary>
        /// Enum member name used to find the enabled attribute by tag in the list that
        /// CreateAttributes builds.
        /// </summary>
        private readonly string _measurementEnabledTag = AttributeTag.CHP_MeasurementEnabled.ToString();

        /// <summary>
        /// Result tags looked up in CreateResults; this order sets the order of
        /// PrimaryResultsAttributes, which currently holds one entry.
        /// </summary>
        private readonly IEnumerable<string> _primaryResultsTags = new List<string>
        {
            AttributeTag.CHP_Results_TotalAggregatedPower.ToString(),
        };

        private readonly IMeasurementSettingsPanel _settingsPanel;

        private IDriverAttribute _measurementEnabledAttribute;

        private IEnumerable<ITrace> _defaultVisibleTraces;

        private IEnumerable<IDriverAttribute> _primaryResults;

        public Measurement(IEnumerable<IDriverAttribute> modeAttributes, IMarkerCollection modeMarkerCollection,
            AttributeCreationInfo attributeCreationInfo)
            : base(modeAttributes, modeMarkerCollection, attributeCreationInfo)
        {
            _settingsPanel = new SettingsPanel();
        }

        public static string MeasurementName => Resources.Strings.ChannelPower;

        /// <summary>
        /// MeasurementFactory also exposes this value through its own
        /// MeasurementEnabledAttributeIdentifier.
        /// </summary>
        public static int MeasurementEnabledAttributeIdentifier => 3158016;

        public override string Name => MeasurementName;

        public override string ShortName => Resources.Strings.CHP;

        public override bool SupportsCompositeMeasurement => true;

        public override IDriverAttribute MeasurementEnabledAttribute => _measurementEnabledAttribute;

        public override IMeasurementSettingsPanel SettingsPanel => _settingsPanel;

        public override IEnumerable<ITrace> DefaultVisibleTraces => _defaultVisibleTraces;

        public override IEnumerable<IDriverAttribute> PrimaryResultsAttributes => _primaryResults;

        public override IEnumerable<IDriverAttribute> CreateAttributes()
        {
            IEnumerable<IDriverAttribute> attributeList = MeasurementAttributes.CreateMeasurementAttributes();
            // Caches the enabled attribute from this call's list, so the property refers to the
            // attributes most recently returned.
            _measurementEnabledAttribute = AttributeUtility.GetAttributeFromTag(attributeList, _measurementEnabledTag);
            return attributeList;
        }

        public override IEnumerable<string> GetDataCaptureConfigurationAttributesTag()
        {
            // Select is lazy, so every enumeration converts the four tags to strings again.
            return _attributesForDataCaptureConfiguration.Select(x => x.ToString());
        }

        public override IEnumerable<IDriverAttribute> CreateResults()
        {
            IEnumerable<IDriverAttribute> results = MeasurementResults.CreateMeasurementResults();
            // ToArray runs the tag lookups once, against this results list. A lazy query would
            // repeat them on each enumeration of PrimaryResultsAttributes.
            _primaryResults = _primaryResultsTags.Select(resultsTag => AttributeUtility.GetAttributeFromTag(results, resultsTag)).ToArray();
            return results;
        }

        public override IEnumerable<IRepeatedAttributesCollection> CreateAttributeCollections(AttributeCreationInfo attributeCreationInfo)
        {
            return MeasurementRepeatedAttributesCollections.CreateRepeatedAttributesCollections();
        }

        public override IEnumerable<IRepeatedAttributesCollection> CreateResultCollections()
        {
            return MeasurementResultsCollections.CreateResultsCollections();
        }

        public override IEnumerable<ITrace> CreateTraces(IEnumerable<IDriverAttribute> modeAttributes,
            IEnumerable<IRepeatedAttributesCollection> measurementResultCollections, IMarkerCollection markerCollection)
        {
            IEnumerable<ITrace> traces = MeasurementTraces.CreateMeasurementTraces(modeAttributes, measurementResultCollections, markerCollection);
            // Every created trace is visible by default; the same sequence is both stored and
            // returned.
            _defaultVisibleTraces = traces;
            return traces;
        }

        protected override IEnumerable<IResultsTablesGrouping> CreateResultsTablesGroupings()
        {
            // Uses the base class default groupings, with this measurement's results formatter for
            // the values.
            return CreateDefaultResultsTablesGroupings(new MeasurementResultsFormatter());
        }
    }
}
