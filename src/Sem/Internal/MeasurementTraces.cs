using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn.Resources;
using System.Collections.Generic;
using AttributeFactory = NationalInstruments.InstrumentFramework.RFmx.RFSigAn.AttributeFactory;
using TraceFactory = NationalInstruments.InstrumentFramework.RFSigAn.TraceFactory;

namespace NationalInstruments.InstrumentFramework.RFmx.Lte.Sem.Internal
{
    /// <summary>
    /// Builds the SEM trace: the measured spectrum with the composite mask as its second trace,
    /// on the mode's center frequency and reference level.
    /// </summary>
    internal sealed class MeasurementTraces
    {
        private static readonly string _measurementTraceEnabledTag = AttributeTag.SEM_AllTracesEnabled.ToString();
        private static readonly string _measurementEnabledTag = AttributeTag.SEM_MeasurementEnabled.ToString();

        private static readonly string _traceLabel = Strings.TraceLabel;

        /// <summary>
        /// Signal and result both at index 0; the spectrum and the mask are not broken out per
        /// subblock.
        /// </summary>
        private static readonly Dictionary<string, int> _selectorString = new Dictionary<string, int>
        {
            { "LTESignal", 0 },
            { "LTEResult", 0 }
        };

        /// <summary>
        /// Builds a single SEM trace; measurementResultCollections is not read here.
        /// </summary>
        public static IEnumerable<ITrace> CreateMeasurementTraces(IEnumerable<IDriverAttribute> modeAttributes, IEnumerable<IRepeatedAttributesCollection> measurementResultCollections, IMarkerCollection modeMarkerCollection)
        {
            var traceList = new List<ITrace>();

            // SEM has no power units setting, so no power units attribute is passed.
            traceList.Add(TraceFactory.CreateAcpTrace(
                CreateSpectrumAttribute(),
                CreateCompositeMaskAttribute(),
                modeAttributes.GetAttributeFromTag(AttributeTag.CenterFrequency.ToString()),
                modeAttributes.GetAttributeFromTag(AttributeTag.ReferenceLevelInDbmUnit.ToString()),
                CreateAttributesDeterminingTraceAvailability(modeAttributes),
                null,
                isTraceOnlySupportedInSingleModeSetup: false,
                modeMarkerCollection,
                -1,
                _traceLabel,
                TraceMonikers.SEMTrace));

            return traceList;
        }

        private static IDriverAttribute CreateSpectrumAttribute()
        {
            return AttributeFactory.CreateFloatSpectrumAttribute(
                AttributeAccess.ReadOnly,
                UpdateBehavior.InvalidateMeasurementColumn,
                0,
                _selectorString,
                secondaryCalculationPersistence: true,
                "SEM Spectrum Trace",
                AttributeTag.SEM_Trace_SpectrumTrace.ToString(),
                "",
                new MeasurementTraceStateChecker(_measurementEnabledTag, _measurementTraceEnabledTag),
                StaticModeOperations.FetchSemSpectrum,
                new DefaultMetricUnitsChecker(Units.DecibelMilliWatts));
        }

        private static IDriverAttribute CreateCompositeMaskAttribute()
        {
            // Fetched from the same SEM result as the spectrum; the fetch names the mask channel.
            return AttributeFactory.CreateFloatSpectrumAttribute(
                AttributeAccess.ReadOnly,
                UpdateBehavior.InvalidateMeasurementColumn,
                0,
                _selectorString,
                secondaryCalculationPersistence: true,
                "SEM Composite Mask Trace",
                AttributeTag.SEM_Trace_CompositeMaskTrace.ToString(),
                "",
                new MeasurementTraceStateChecker(_measurementEnabledTag, _measurementTraceEnabledTag),
                StaticModeOperations.FetchSemAbsoluteMaskTrace,
                new DefaultMetricUnitsChecker(Units.DecibelMilliWatts));
        }

        private static IEnumerable<IDriverAttribute> CreateAttributesDeterminingTraceAvailability(IEnumerable<IDriverAttribute> modeAttributes)
        {
            // Order matches the enabled flags the trace state checker tests: measurement first,
            // then all traces.
            return new List<IDriverAttribute>()
            {
                modeAttributes.GetAttributeFromTag(_measurementEnabledTag),
                modeAttributes.GetAttributeFromTag(_measurementTraceEnabledTag)
            };
        }
    }
}
