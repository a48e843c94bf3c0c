/*
 * Describes the LTE spectral emission mask measurement to the base measurement framework by
 * supplying its attribute, result, collection and trace definitions from static builder classes.
 * Three Create calls fill the fields behind overridden properties: CreateAttributes sets the
 * enabled attribute, CreateResults sets the primary results and CreateTraces sets the default
 * visible traces. Each of those properties reads null until its matching call has run. The data
 * capture tags and the primary result tag are fixed lists, and they are resolved by tag string
 * against the sets just created.
 */
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.InstrumentFramework.RFmx.Lte.Sem.Internal
{
    internal sealed class Measurement : BaseMeasurement
    {
        /// <summary>
        /// The constructor passes the mode attributes, markers and creation info straight to the
        /// base class, and the only thing it adds is a settings panel of its own.
        /// </summary>
        public Measurement(
            IEnumerable<IDriverAttribute> modeAttributes,
            IMarkerCollection modeMarkerCollection,
            AttributeCreationInfo attributeCreationInfo)
            : base(modeAttributes, modeMarkerCollection, attributeCreationInfo)
        {
            _settingsPanel = new SettingsPanel();
        }

        /// <summary>
        /// The <see cref="System.String"/> that represents the name of the measurement.
        /// </summary>
        public static string MeasurementName => Resources.Strings.SpectralEmissionMask;

        /// <summary>
        /// The attribute identifier for the attribute that represents if the measurement is enabled or disabled.
        /// </summary>
        public static int MeasurementEnabledAttributeIdentifier => 3178496;

        /// <inheritdoc/>
        public override string Name => MeasurementName;

        /// <inheritdoc/>
        public override string ShortName => Resources.Strings.SEM;

        /// <inheritdoc/>
        public override bool SupportsCompositeMeasurement => true;

        /// <inheritdoc/>
        public override IDriverAttribute MeasurementEnabledAttribute => _measurementEnabledAttribute;

        /// <summary>
        /// Set only by CreateTraces, so DefaultVisibleTraces is null until traces have been
        /// created.
        /// </summary>
        private IEnumerable<ITrace> _defaultVisibleTraces;

        /// <inheritdoc/>
        public override IMeasurementSettingsPanel SettingsPanel => _settingsPanel;

        /// <inheritdoc/>
        public override IEnumerable<ITrace> DefaultVisibleTraces => _defaultVisibleTraces;

        /// <summary>
        /// This is the tag string of the enabled attribute, computed once per instance.
        /// CreateAttributes uses it to pick that attribute out of the list it has just built.
        /// </summary>
        private readonly string _measurementEnabledTag = AttributeTag.SEM_MeasurementEnabled.ToString();

        /// <summary>
        /// Created once in the constructor, so every read of SettingsPanel returns the same panel
        /// for this measurement.
        /// </summary>
        private readonly IMeasurementSettingsPanel _settingsPanel;

        /// <summary>
        /// Stays null until CreateAttributes runs, and is replaced each time that method runs
        /// again.
        /// </summary>
        private IDriverAttribute _measurementEnabledAttribute;

        /// <summary>
        /// Static, so every instance shares this array. Only these six mask, sweep time and
        /// averaging tags are reported as data capture configuration.
        /// </summary>
        private static readonly AttributeTag[] _attributesForDataCaptureConfiguration = new[]
        {
            AttributeTag.SEM_UplinkMaskType,
            AttributeTag.SEM_Downlink_MaskType,
            AttributeTag.SEM_SweepTime_Auto,
            AttributeTag.SEM_SweepTime_Interval,
            AttributeTag.SEM_Averaging_Enabled,
            AttributeTag.SEM_Averaging_Count
        };

        /// <summary>
        /// Holds a single tag. CreateResults maps each tag in this list to its result attribute, so
        /// adding a tag here adds a primary result.
        /// </summary>
        private readonly IEnumerable<string> _primaryResultsTags = new List<string> { AttributeTag.SEM_Results_MeasurementStatus.ToString() };

        private IEnumerable<IDriverAttribute> _primaryResultsAttributes;

        /// <inheritdoc/>
        public override IEnumerable<IDriverAttribute> PrimaryResultsAttributes => _primaryResultsAttributes;

        /// <inheritdoc/>
        public override IEnumerable<IDriverAttribute> CreateAttributes()
        {
            // The builder returns a fresh list, so calling this again replaces the stored enabled
            // attribute with the one from the new list.
            var measurementAttributes = MeasurementAttributes.CreateMeasurementAttributes();
            _measurementEnabledAttribute = AttributeUtility.GetAttributeFromTag(measurementAttributes, _measurementEnabledTag);
            return measurementAttributes;
        }

        /// <inheritdoc/>
        public override IEnumerable<string> GetDataCaptureConfigurationAttributesTag()
        {
            // Select is deferred, so the enum names are turned into strings again each time the
            // returned sequence is enumerated.
            return _attributesForDataCaptureConfiguration.Select(x => x.ToString());
        }

        /// <inheritdoc/>
        public override IEnumerable<IDriverAttribute> CreateResults()
        {
            var results = MeasurementResults.CreateMeasurementResults();
            // ToArray runs the tag lookups now, against this results list, rather than each time
            // PrimaryResultsAttributes is enumerated.
            _primaryResultsAttributes = _primaryResultsTags.Select(resultsTag => AttributeUtility.GetAttributeFromTag(results, resultsTag)).ToArray();
            return results;
        }

        /// <inheritdoc/>
        public override IEnumerable<IRepeatedAttributesCollection> CreateAttributeCollections(AttributeCreationInfo attributeCreationInfo)
        {
            // The repeated collections come entirely from the static builder, so this method keeps
            // no reference to them.
            return MeasurementRepeatedAttributesCollections.CreateRepeatedAttributesCollections();
        }

        /// <inheritdoc/>
        public override IEnumerable<IRepeatedAttributesCollection> CreateResultCollections()
        {
            return MeasurementResultsCollections.CreateResultsCollections();
        }

        /// <inheritdoc/>
        public override IEnumerable<ITrace> CreateTraces(
            IEnumerable<IDriverAttribute> modeAttributes,
            IEnumerable<IRepeatedAttributesCollection> measurementResultCollections,
            IMarkerCollection markerCollection)
        {
            var traces = MeasurementTraces.CreateMeasurementTraces(modeAttributes, measurementResultCollections, markerCollection);
            // The whole trace set is stored as the default visible set, so every created trace is
            // reported as default visible.
            _defaultVisibleTraces = traces;
            return traces;
        }

        /// <inheritdoc/>
        protected override IEnumerable<IResultsTablesGrouping> CreateResultsTablesGroupings()
        {
            // Uses the base class's default groupings, with MeasurementResultsFormatter supplying
            // how result values are formatted.
            return base.CreateDefaultResultsTablesGroupings(new MeasurementResultsFormatter());
        }
    }
}
