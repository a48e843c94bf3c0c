/*
 * Creates a one-element list holding the CHP spectrum trace. The trace's data attribute fetches
 * through StaticModeOperations.FetchChpSpectrum. Its axes use the center frequency and dBm
 * reference level attributes, found by tag in the mode attributes. Its availability comes from the
 * measurement-enabled and all-traces-enabled attributes, taken from that same list.
 */
using System.Collections.Generic;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn.Resources;


namespace NationalInstruments.InstrumentFramework.RFmx.Lte.Chp.Internal
{
    /// <summary>
    /// Builds the CHP spectrum trace, which shares the mode's center frequency and reference level
    /// attributes for its axes.
    /// </summary>
    internal sealed class MeasurementTraces
    {
        /// <summary>
        /// Each tag string serves twice: once for the availability lookup in the mode attributes,
        /// and once as input to the spectrum attribute's state checker.
        /// </summary>
        private static readonly string _measurementTraceEnabledTag = AttributeTag.CHP_AllTracesEnabled.ToString();
        private static readonly string _measurementEnabledTag = AttributeTag.CHP_MeasurementEnabled.ToString();
        /// <summary>
        /// Read once from the shared resource strings and used as the trace label.
        /// </summary>
        private static readonly string _traceLabel = Strings.TraceLabel;

        public static IEnumerable<ITrace> CreateMeasurementTraces(
            IEnumerable<IDriverAttribute> modeAttributes,
            IEnumerable<IRepeatedAttributesCollection> measurementResultCollections,
            IMarkerCollection modeMarkerCollection)
        {
            var collection = new List<ITrace>();
            // The trace is created with hasAssociatedDataCollections set to false and is tied to
            // the mode's marker collection.
            collection.Add(TraceFactory.CreateChPTrace(CreateSpectrumAttribute(),
                AttributeUtility.GetAttributeFromTag(modeAttributes, AttributeTag.CenterFrequency.ToString()),
                AttributeUtility.GetAttributeFromTag(modeAttributes, AttributeTag.ReferenceLevelInDbmUnit.ToString()),
                attributesDeterminingIfTraceIsAvailable: CreateAttributesDeterminingTraceAvailability(modeAttributes),
                hasAssociatedDataCollections: false, modeMarkerCollection, -1, label: _traceLabel, description: TraceMonikers.CHPTrace));
            return collection;
        }

        /// <summary>
        /// The spectrum is bound to LTE signal 0, result 0, the same context as the CHP subblock
        /// index attribute, and is measured in decibel ratio units.
        /// </summary>
        private static IDriverAttribute CreateSpectrumAttribute()
        {
            // Spectrum data is fetched by StaticModeOperations.FetchChpSpectrum rather than read
            // as a plain attribute value; the state checker needs both enabled tags before a
            // fetch.
            return AttributeFactory.CreateFloatSpectrumAttribute(AttributeAccess.ReadOnly,
                UpdateBehavior.AffectsResultsAndTraces,
                0,
                dictionaryOfContext: new Dictionary<string, int> { { "LTESignal", 0 }, { "LTEResult", 0 } },
                true,
                "CHP Trace",
                AttributeTag.CHP_Trace_SpectrumTrace.ToString(),
                string.Empty,
                new MeasurementTraceStateChecker(_measurementEnabledTag, _measurementTraceEnabledTag),
                StaticModeOperations.FetchChpSpectrum, new DefaultMetricUnitsChecker(Units.DecibelRatio));
        }

        private static IEnumerable<IDriverAttribute> CreateAttributesDeterminingTraceAvailability(IEnumerable<IDriverAttribute> modeAttributes)
        {
            // Both attributes are looked up in modeAttributes, so that sequence has to contain the
            // CHP enabled attributes for the trace to be gated by them.
            return new List<IDriverAttribute>() { AttributeUtility.GetAttributeFromTag(modeAttributes, _measurementEnabledTag),
                                                  AttributeUtility.GetAttributeFromTag(modeAttributes, _measurementTraceEnabledTag)};
        }
    }
}
