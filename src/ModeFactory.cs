/*
 * Exports the LTE mode through MEF and builds what the host needs for it: mode operations,
 * attributes, repeated collections, settings panel, markers and measurements. Most members
 * delegate to static helpers in the Internal namespace. MEF fills MeasurementFactories with the
 * exported measurement factories, and GetSupportedMeasurementFactories keeps only those whose
 * metadata names the "Lte" mode. That filter is shared by the measurement-name lookup, measurement
 * creation and the supported-name list. As a result, MeasurementFactories must be populated before
 * any of those members is used, since the filter enumerates it.
 */
using NationalInstruments.InstrumentFramework.RFmx.Mode;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn;
using NationalInstruments.RFmx.InstrMX;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;

namespace NationalInstruments.InstrumentFramework.RFmx.Lte
{
    /// <summary>
    /// IFactory for mode
    /// </summary>
    [ExportModeFactory("Lte", RFmxInstrMXPersonalities.LTE, "LTE / LTE-Advanced", "LTE", PackageNameForLteRuntime, RegistryLocationForLTECRuntime, "NationalInstruments.InstrumentFramework.RFSigAn", Weight, isDriverPlugin: true)]
    public sealed class ModeFactory : IModeFactory
    {
        /// <summary>
        /// These values are const because they are arguments to the ExportModeFactory attribute,
        /// which needs compile-time constants.
        /// </summary>
        private const string RegistryLocationForLTECRuntime = "RFmx\\LTE\\C Runtime Support";
        private const string PackageNameForLteRuntime = "ni-rfmx-lte-c-runtime";
        private const double Weight = 11.0d;

        /// <summary>
        /// Gets or sets the collection of measurement factories which are types of Lazy of IMeasurementFactory and IMeasurementFactoryInformation
        /// MEF(Managed Extensibility Framework) does the work of populating this collection with the
        /// exported measurement factories that it finds. 
        /// </summary>
        [ImportMany]
        public IEnumerable<Lazy<IMeasurementFactory, IMeasurementFactoryInformation>> MeasurementFactories { get; set; }

        /// <summary>
        /// Built on the first read of the property and kept afterwards; it maps each measurement
        /// name to the identifier of that measurement's enabled attribute.
        /// </summary>
        private Dictionary<string, int> _measurementEnabledAttributeIdentifiersByName;

        /// <inheritdoc />
        public IDictionary<string, int> MeasurementEnabledAttributeIdentifiersByName
        {
            get
            {
                // After the first build, later changes to MeasurementFactories do not show up in
                // this dictionary.
                if (_measurementEnabledAttributeIdentifiersByName == null)
                {
                    _measurementEnabledAttributeIdentifiersByName = new Dictionary<string, int>();
                    // Reading Value creates the factory instance. Dictionary.Add throws if two
                    // supported factories report the same measurement name.
                    GetSupportedMeasurementFactories().ForEach(factory => _measurementEnabledAttributeIdentifiersByName.Add(factory.Value.MeasurementName, factory.Value.MeasurementEnabledAttributeIdentifier));
                }
                return _measurementEnabledAttributeIdentifiersByName;
            }
        }

        /// <inheritdoc />
        public bool IsCaptureRawIQDataSupported => true;

        /// <inheritdoc />
        public bool IsImportGenerationConfigurationFileSupported => false;

        /// <inheritdoc />
        public bool IsForceAllTracesEnabledSupported => true;

        /// <inheritdoc />
        public RFmxAttributeInfo SelectedPortAttributeInfo => new RFmxAttributeInfo(3149821, "LTESignal", AttributeTag.SelectedPort.ToString());

        /// <inheritdoc />
        public RFmxAttributeInfo DeembeddingFilePathAttributeInfo =>
            new RFmxAttributeInfo("LTESignal", AttributeTag.DeembeddingFilePath.ToString());

        /// <inheritdoc />
        public RFmxEnumAttributeInfo LimitedConfigurationChangeAttributeInfo => new RFmxEnumAttributeInfo(3198979, "LTESignal", LimitedConfigurationChangeAttribute.LimitedConfigurationChangeAttributeTag, Constants.DefaultLimitedConfigurationChangeAttributeSupportedEnumValuePairs);

        /// <inheritdoc />
        public IModeOperations CreateModeOperations() => new Internal.ModeOperations(LimitedConfigurationChangeAttributeInfo);

        /// <inheritdoc />
        public IEnumerable<IDriverAttribute> CreateModeAttributes(AttributeCreationInfo attributeCreationInfo) => Internal.ModeAttributes.CreateModeAttributes(attributeCreationInfo);

        /// <inheritdoc />
        public IEnumerable<IRepeatedAttributesCollection> CreateModeRepeatedAttributesCollections(IEnumerable<IDriverAttribute> modeAttributes) => Internal.ModeRepeatedAttributesCollections.CreateModeRepeatedAttributesCollections();

        /// <inheritdoc />
        public IModeSettingsPanel CreateSettingsPanel() => new Internal.ModeSettingsPanel(SelectedPortAttributeInfo, DeembeddingFilePathAttributeInfo);

        /// <inheritdoc />
        public IEnumerable<IDriverAttribute> GetAttributesThatOverrideDriverDefault(IDictionary<string, IDriverAttribute> modeAttributesByTag, IDictionary<string, IRepeatedAttributesCollection> modeRepeatedAttributesCollectionsByIndexTag)
            => Internal.ModeAttributes.GetAttributesThatOverrideDriverDefault(modeAttributesByTag);

        /// <inheritdoc />
        public IEnumerable<IDriverAttribute> GetAttributesThatNeedToBeQueriedInErroredState(IDictionary<string, IDriverAttribute> modeAttributesByTag, IEnumerable<IDriverAttribute> attributes)
            => Internal.ModeAttributes.GetAttributesThatNeedTobeQueriedInErroredState(modeAttributesByTag, attributes);

        /// <inheritdoc />
        public IEnumerable<string> GetDataCaptureConfigurationAttributesTag()
            => Internal.ModeAttributes.GetDataCaptureConfigurationAttributesTag();

        /// <inheritdoc />
        public IMarkerCollection CreateModeMarkerCollection() => Internal.ModeMarkerCollection.CreateModeMarkerCollection();

        /// <inheritdoc />
        public IEnumerable<IMeasurement> CreateMeasurements(IEnumerable<IDriverAttribute> modeAttributes, IMarkerCollection modeMarkerCollection, AttributeCreationInfo attributeCreationInfo)
        {
            // Each call creates a new set of measurements, one per supported factory, in the order
            // the filter yields them.
            List<IMeasurement> measurements = new List<IMeasurement>();
            foreach (var lazy in GetSupportedMeasurementFactories())
            {
                // The Lazy creates each factory on first access and reuses the same instance
                // afterwards, so only the measurements are new on each call.
                measurements.Add(lazy.Value.CreateMeasurement(modeAttributes, modeMarkerCollection, attributeCreationInfo));
            }
            return measurements;
        }

        /// <inheritdoc />
        public IEnumerable<string> GetSupportedMeasurements()
        {
            // Unlike the enabled-attribute dictionary, this list is rebuilt from the filter on
            // every call.
            var measurements = new List<string>();
            GetSupportedMeasurementFactories().ForEach(factory => measurements.Add(factory.Value.MeasurementName));
            return measurements;
        }

        private IEnumerable<Lazy<IMeasurementFactory, IMeasurementFactoryInformation>> GetSupportedMeasurementFactories()
        {
            // string.Equals is an ordinal, case-sensitive match, so a factory must declare exactly
            // "Lte", the same name this factory exports.
            return MeasurementFactories.Where(factory => factory.Metadata.ModeName.Equals("Lte"));
        }
    }
}
