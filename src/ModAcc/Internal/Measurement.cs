using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.InstrumentFramework.RFmx.Lte.ModAcc.Internal
{
    /// <summary>
    /// Modulation accuracy measurement. Attributes and traces are created through the overridden
    /// methods, and the matching properties stay null until those methods have run.
    /// </summary>
    internal sealed class Measurement : BaseMeasurement
    {
        private readonly IMeasurementSettingsPanel _settingsPanel;
        private readonly string _measurementEnabledTag = AttributeTag.ModAcc_MeasurementEnabled.ToString();
        private IDriverAttribute _measurementEnabledAttribute;
        private IEnumerable<ITrace> _defaultVisibleTraces;

        /// <summary>
        /// Averaging settings that are listed for data capture configuration.
        /// </summary>
        private static readonly AttributeTag[] _attributesForDataCaptureConfiguration = new[]
        {
            AttributeTag.ModAcc_Averaging_Enabled,
            AttributeTag.ModAcc_Averaging_Count,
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
        /// Gets the name of the measurement; it matches the name the factory is exported under.
        /// </summary>
        public static string MeasurementName => "Modulation Accuracy";

        /// <summary>
        /// Gets the attribute identifier for measurement enabled property which helps to skip any measurement.
        /// </summary>
        public static int MeasurementEnabledAttributeIdentifier => 3162112;

        /// <summary>
        /// Gets The human-readable string of the measurement.
        /// </summary>
        public override string Name => MeasurementName;

        /// <summary>
        /// Gets the human-readable short string(ShortName) of the measurement.
        /// </summary>
        public override string ShortName => Resources.Strings.ModAcc;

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

        /// <summary>
        /// No attributes are flagged as primary results, and CreateResults adds no standalone
        /// results; results come only from the result collections.
        /// </summary>
        public override IEnumerable<IDriverAttribute> PrimaryResultsAttributes => Enumerable.Empty<IDriverAttribute>();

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

        /// <inheritdoc />
        public override IEnumerable<IDriverAttribute> CreateResults() => Enumerable.Empty<IDriverAttribute>();

        /// <summary>
        /// Gets the attribute tags used in Data Capture mode configuration.
        /// </summary>
        /// <returns>An IEnumerable of string tags.</returns>
        public override IEnumerable<string> GetDataCaptureConfigurationAttributesTag()
        {
            return _attributesForDataCaptureConfiguration.Select(x => x.ToString());
        }

        /// <inheritdoc />
        public override IEnumerable<IRepeatedAttributesCollection> CreateAttributeCollections(AttributeCreationInfo attributeCreationInfo) => Enumerable.Empty<IRepeatedAttributesCollection>();

        /// <inheritdoc />
        public override IEnumerable<IRepeatedAttributesCollection> CreateResultCollections()
        {
            return MeasurementResultsCollections.CreateResultsCollections();
        }

        /// <inheritdoc />
        public override IEnumerable<ITrace> CreateTraces(IEnumerable<IDriverAttribute> modeAttributes, IEnumerable<IRepeatedAttributesCollection> measurementResultCollections, IMarkerCollection markerCollection)
        {
            var traces = MeasurementTraces.CreateMeasurementTraces(modeAttributes, measurementResultCollections, markerCollection);

            // Every trace created is visible by default.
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
