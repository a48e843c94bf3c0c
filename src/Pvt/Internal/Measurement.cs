/*
 * Defines the LTE power-versus-time measurement for the framework's base measurement model and
 * wires its pieces to helper factories. CreateAttributes builds the settings through
 * MeasurementAttributes and keeps the one whose tag matches the enabled tag. CreateTraces builds
 * the traces through MeasurementTraces and keeps all of them as the default visible set.
 * CreateResultCollections supplies the result collections, while the attributes, collections and
 * primary results built here stay empty. The null-forgiving properties depend on call order:
 * CreateAttributes must run before MeasurementEnabledAttribute is read, and CreateTraces before
 * DefaultVisibleTraces.
 */
using NationalInstruments.InstrumentFramework.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn.Resources;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;

using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.InstrumentFramework.RFmx.Lte.Pvt.Internal
{
    internal sealed class Measurement : BaseMeasurement
    {
        /// <summary>
        /// CreateAttributes looks the enabled attribute up by this tag string, which is the same
        /// nameof value MeasurementAttributes gives that attribute.
        /// </summary>
        readonly string _measurementEnabledTag = nameof(AttributeTag.PVT_MeasurementEnabled);

        readonly IMeasurementSettingsPanel _settingsPanel;
        IDriverAttribute? _measurementEnabledAttribute;
        IEnumerable<ITrace>? _defaultVisibleTraces;

        public Measurement(
            IEnumerable<IDriverAttribute> modeAttributes,
            IMarkerCollection modeMarkerCollection,
            AttributeCreationInfo attributeCreationInfo) : base(modeAttributes, modeMarkerCollection, attributeCreationInfo)
        {
            _settingsPanel = new SettingsPanel();
        }

        public static string MeasurementName => Strings.PowerVsTime;
        /// <summary>
        /// MeasurementAttributes imports this identifier through a static using and passes it when
        /// it creates the enabled attribute.
        /// </summary>
        public static int MeasurementEnabledAttributeIdentifier => 3182592;
        public override string Name => MeasurementName;

        public override string ShortName => Strings.PVT;

        public override bool SupportsCompositeMeasurement => true;

        /// <summary>
        /// The null-forgiving operator hides that this field holds null until CreateAttributes has
        /// assigned it.
        /// </summary>
        public override IDriverAttribute MeasurementEnabledAttribute => _measurementEnabledAttribute!;

        public override IMeasurementSettingsPanel SettingsPanel => _settingsPanel;

        /// <summary>
        /// Holds null until CreateTraces runs, after which every created trace counts as default
        /// visible.
        /// </summary>
        public override IEnumerable<ITrace> DefaultVisibleTraces => _defaultVisibleTraces!;

        public override IEnumerable<IDriverAttribute> PrimaryResultsAttributes => Enumerable.Empty<IDriverAttribute>();

        public override IEnumerable<IDriverAttribute> CreateAttributes()
        {
            var attributes = MeasurementAttributes.CreateMeasurementAttributes();
            // The lookup matches the tag string, not the attribute's position in the list.
            _measurementEnabledAttribute = AttributeUtility.GetAttributeFromTag(attributes, _measurementEnabledTag);

            return attributes;
        }

        /// <summary>
        /// Only these three tags are reported as data-capture configuration, so Averaging Type and
        /// the other settings are left out.
        /// </summary>
        private static readonly AttributeTag[] _attributesForDataCaptureConfiguration =
        {
            AttributeTag.PVT_MeasurementMethod,
            AttributeTag.PVT_Averaging_Enabled,
            AttributeTag.PVT_Averaging_Count
        };

        public override IEnumerable<string> GetDataCaptureConfigurationAttributesTag()
        {
            // Each enum value becomes its name, for example "PVT_Averaging_Count", which matches
            // the nameof tag given to that attribute when it was created.
            return _attributesForDataCaptureConfiguration.Select(x => x.ToString());
        }

        public override IEnumerable<IDriverAttribute> CreateResults() => Enumerable.Empty<IDriverAttribute>();

        public override IEnumerable<IRepeatedAttributesCollection> CreateAttributeCollections(AttributeCreationInfo attributeCreationInfo) => Enumerable.Empty<IRepeatedAttributesCollection>();

        public override IEnumerable<IRepeatedAttributesCollection> CreateResultCollections() => MeasurementResultsCollections.CreateResultsCollections();

        public override IEnumerable<ITrace> CreateTraces(IEnumerable<IDriverAttribute> modeAttributes, IEnumerable<IRepeatedAttributesCollection> measurementResultCollections, IMarkerCollection markerCollection)
        {
            var traces = MeasurementTraces.CreateMeasurementTraces(modeAttributes, measurementResultCollections, markerCollection);
            // Keeps the same sequence that is returned, so DefaultVisibleTraces and the caller
            // refer to one set of traces.
            _defaultVisibleTraces = traces;

            return traces;
        }

        protected override IEnumerable<IResultsTablesGrouping> CreateResultsTablesGroupings()
        {
            return CreateDefaultResultsTablesGroupings(new MeasurementResultsFormatter());
        }
    }
}
