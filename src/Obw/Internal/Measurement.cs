/*
 * Plugs occupied bandwidth into the base measurement framework as a composite-capable measurement.
 * CreateAttributes builds the OBW settings and caches the measurement-enabled attribute found
 * among them. CreateTraces caches the traces it returns as the default visible set. Until those
 * calls run, MeasurementEnabledAttribute and DefaultVisibleTraces are null. Flat results and
 * setting collections are empty, results come from CreateResultCollections, and results tables use
 * the default groupings with this measurement's formatter.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.InstrumentFramework.RFSigAn;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn.Resources;

namespace NationalInstruments.InstrumentFramework.RFmx.Lte.Obw.Internal
{
    internal sealed class Measurement : BaseMeasurement
    {
        /// <summary>
        /// Returned as tag strings, in this order, by GetDataCaptureConfigurationAttributesTag: the
        /// sweep time pair first, then the averaging pair.
        /// </summary>
        private static readonly AttributeTag[] _attributesForDataCaptureConfiguration = new[]
        {
            AttributeTag.OBW_SweepTime_Auto,
            AttributeTag.OBW_SweepTime_Interval,
            AttributeTag.OBW_Averaging_Enabled,
            AttributeTag.OBW_Averaging_Count,
        };

        /// <summary>
        /// Used only in CreateAttributes to find the enabled attribute in the list it creates.
        /// </summary>
        private readonly string _measurementEnabledTag = AttributeTag.OBW_MeasurementEnabled.ToString();

        private readonly IMeasurementSettingsPanel _settingsPanel;

        /// <summary>
        /// Backs MeasurementEnabledAttribute and is set only by CreateAttributes.
        /// </summary>
        private IDriverAttribute _measurementEnabledAttribute;

        /// <summary>
        /// Backs DefaultVisibleTraces and is set only by CreateTraces; a later call replaces the
        /// cached set.
        /// </summary>
        private IEnumerable<ITrace> _defaultVisibleTraces;

        public Measurement(IEnumerable<IDriverAttribute> modeAttributes, IMarkerCollection modeMarkerCollection,
            AttributeCreationInfo attributeCreationInfo)
            : base(modeAttributes, modeMarkerCollection, attributeCreationInfo)
        {
            _settingsPanel = new SettingsPanel();
        }

        /// <summary>
        /// Also passed as measurementName to the enabled attribute, so the setting and the
        /// measurement share this name.
        /// </summary>
        public static string MeasurementName => "Occupied Bandwidth";

        /// <summary>
        /// Passed as the instrId of the measurement-enabled attribute built in
        /// MeasurementAttributes.
        /// </summary>
        public static int MeasurementEnabledAttributeIdentifier => 3170304;

        public override string Name => MeasurementName;

        public override string ShortName => Strings.OBW;

        public override bool SupportsCompositeMeasurement => true;

        public override IDriverAttribute MeasurementEnabledAttribute => _measurementEnabledAttribute;

        public override IMeasurementSettingsPanel SettingsPanel => _settingsPanel;

        public override IEnumerable<ITrace> DefaultVisibleTraces => _defaultVisibleTraces;

        /// <summary>
        /// OBW has no flat results; its results come only from the result collections.
        /// </summary>
        public override IEnumerable<IDriverAttribute> PrimaryResultsAttributes => Enumerable.Empty<IDriverAttribute>();

        public override IEnumerable<IDriverAttribute> CreateAttributes()
        {
            IEnumerable<IDriverAttribute> attributeList = MeasurementAttributes.CreateMeasurementAttributes();
            // Cached here so MeasurementEnabledAttribute can return it without searching the list
            // again.
            _measurementEnabledAttribute = AttributeUtility.GetAttributeFromTag(attributeList, _measurementEnabledTag);
            return attributeList;
        }

        public override IEnumerable<string> GetDataCaptureConfigurationAttributesTag()
        {
            // Each enum tag is turned into its name string lazily, when the caller enumerates the
            // result.
            return _attributesForDataCaptureConfiguration.Select(x => x.ToString());
        }

        public override IEnumerable<IDriverAttribute> CreateResults()
        {
            return Enumerable.Empty<IDriverAttribute>();
        }

        /// <summary>
        /// Occupied bandwidth has no repeated setting collections, so an empty sequence is
        /// returned.
        /// </summary>
        public override IEnumerable<IRepeatedAttributesCollection> CreateAttributeCollections(AttributeCreationInfo attributeCreationInfo)
        {
            return Enumerable.Empty<IRepeatedAttributesCollection>();
        }

        public override IEnumerable<IRepeatedAttributesCollection> CreateResultCollections()
        {
            return MeasurementResultsCollections.CreateResultsCollections();
        }

        public override IEnumerable<ITrace> CreateTraces(IEnumerable<IDriverAttribute> modeAttributes,
            IEnumerable<IRepeatedAttributesCollection> measurementResultCollections, IMarkerCollection markerCollection)
        {
            IEnumerable<ITrace> traces = MeasurementTraces.CreateMeasurementTraces(modeAttributes, measurementResultCollections, markerCollection);
            // The same sequence is stored and returned, so every trace created is visible by
            // default.
            _defaultVisibleTraces = traces;
            return traces;
        }

        protected override IEnumerable<IResultsTablesGrouping> CreateResultsTablesGroupings()
        {
            return CreateDefaultResultsTablesGroupings(new MeasurementResultsFormatter());
        }
    }
}
