using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn.Resources;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.InstrumentFramework.RFmx.Lte.Acp.Internal
{
    /// <summary>
    /// Adjacent channel power measurement. Attributes, results and traces are created through the
    /// overridden methods, and the matching properties stay null until those methods have run.
    /// </summary>
    internal sealed class Measurement : BaseMeasurement
    {
        private readonly IMeasurementSettingsPanel _settingsPanel;
        private readonly string _measurementEnabledTag = AttributeTag.ACP_MeasurementEnabled.ToString();
        private IDriverAttribute _measurementEnabledAttribute;
        private IEnumerable<ITrace> _defaultVisibleTraces;

        /// <summary>
        /// Sweep time and averaging settings that are listed for data capture configuration.
        /// </summary>
        private static readonly AttributeTag[] _attributesForDataCaptureConfiguration = new[]
        {
            AttributeTag.ACP_SweepTime_Auto,
            AttributeTag.ACP_SweepTime_Interval,
            AttributeTag.ACP_Averaging_Enabled,
            AttributeTag.ACP_Averaging_Count,
        };

        /// <summary>
        /// Set in CreateResults; null before that call.
        /// </summary>
        private IEnumerable<IDriverAttribute> _primaryResults;
        /// <summary>
        /// Total aggregated power is the single summary value; each tag must match a result from
        /// CreateResults.
        /// </summary>
        private readonly IEnumerable<string> _primaryResultsTags = new List<string>()
        {
            AttributeTag.ACP_Results_TotalAggregatedPower.ToString(),
        };

        /// <summary>
        /// Initializes a new instance of the <see cref="Measurement"/> class.
        /// </summary>
        /// <param name="modeAttributes">Specifies an IEnumerable of <see cref="IDriverAttribute"/> belonging to the Mode.</param>
        /// <param name="modeMarkerCollection">Specifies the <see cref="IMarkerCollection"/> object for the Mode.</param>
        /// <param name="attributeCreationInfo">An instance of the <see cref="AttributeCreationInfo"/> object.</param>
        public Measurement(IEnumerable<IDriverAttribute> modeAttributes, IMarkerCollection modeMarkerCollection, AttributeCreationInfo attributeCreationInfo)
            : base(modeAttributes, modeMarkerCollection, attributeCreationInfo)
        {
            _settingsPanel = new SettingsPanel();
        }

        /// <summary>
        /// Gets the name of the measurement.
        /// </summary>
        public static string MeasurementName => Strings.AdjacentChannelPower;

        /// <summary>
        /// Gets the attribute identifier for measurement enabled property which helps to skip any measurement.
        /// </summary>
        public static int MeasurementEnabledAttributeIdentifier
        {
            get
            {
                // Identifier of the measurement enabled attribute, which the factory also exposes;
                // it must agree with the driver's identifier for that attribute.
                return 3149824;
            }
        }

        /// <summary>
        /// Gets The human-readable string of the measurement.
        /// </summary>
        public override string Name => MeasurementName;

        /// <summary>
        /// Gets the human-readable short string(ShortName) of the measurement.
        /// </summary>
        public override string ShortName => Strings.ACP;

        /// <inheritdoc/>
        public override bool SupportsCompositeMeasurement => true;

        /// <summary>
        /// Gets the measurement enabled attribute.
        /// </summary>
        public override IDriverAttribute MeasurementEnabledAttribute => _measurementEnabledAttribute;

        /// <inheritdoc/>
        public override IMeasurementSettingsPanel SettingsPanel => _settingsPanel;

        /// <inheritdoc/>
        public override IEnumerable<ITrace> DefaultVisibleTraces => _defaultVisibleTraces;

        /// <inheritdoc/>
        public override IEnumerable<IDriverAttribute> PrimaryResultsAttributes => _primaryResults;

        /// <summary>
        /// Create a measurement attribute.
        /// </summary>
        /// <returns>A collection of driver attribute.</returns>
        public override IEnumerable<IDriverAttribute> CreateAttributes()
        {
            var attributes = MeasurementAttributes.CreateMeasurementAttributes();

            // The enabled attribute is looked up in the new list, so the property points at the
            // same instance returned here.
            _measurementEnabledAttribute = AttributeUtility.GetAttributeFromTag(attributes, _measurementEnabledTag);

            return attributes;
        }

        /// <summary>
        /// Create the measurement results.
        /// </summary>
        /// <returns>A collection of driver attribute.</returns>
        public override IEnumerable<IDriverAttribute> CreateResults()
        {
            var results = MeasurementResults.CreateMeasurementResults();

            // ToArray resolves the lookup once, so later calls reuse these attribute objects and
            // do not search the list again.
            _primaryResults = _primaryResultsTags.Select(resultsTag => AttributeUtility.GetAttributeFromTag(results, resultsTag)).ToArray();

            return results;
        }

        /// <summary>
        /// Gets the attribute tags used in Data Capture mode configuration. These attributes will haveno effect in Data Capture mode.
        /// </summary>
        /// <returns>An IEnumerable of string tags.</returns>
        public override IEnumerable<string> GetDataCaptureConfigurationAttributesTag()
        {
            return _attributesForDataCaptureConfiguration.Select(x => x.ToString());
        }

        /// <inheritdoc />
        public override IEnumerable<IRepeatedAttributesCollection> CreateAttributeCollections(AttributeCreationInfo attributeCreationInfo)
        {
            return MeasurementRepeatedAttributesCollections.CreateRepeatedAttributesCollections();
        }

        /// <inheritdoc />
        public override IEnumerable<IRepeatedAttributesCollection> CreateResultCollections()
        {
            return MeasurementResultsCollections.CreateResultsCollections();
        }

        /// <inheritdoc />
        public override IEnumerable<ITrace> CreateTraces(IEnumerable<IDriverAttribute> modeAttributes, IEnumerable<IRepeatedAttributesCollection> measurementResultCollections, IMarkerCollection markerCollection)
        {
            var traces = MeasurementTraces.CreateMeasurementTraces(modeAttributes, measurementResultCollections, markerCollection);

            // Every trace created is visible by default; the property holds the last set created.
            _defaultVisibleTraces = traces;

            return traces;
        }

        /// <inheritdoc />
        protected override IEnumerable<IResultsTablesGrouping> CreateResultsTablesGroupings()
        {
            // The formatter decides how the default result tables display values.
            return CreateDefaultResultsTablesGroupings(new MeasurementResultsFormatter());
        }
    }
}
