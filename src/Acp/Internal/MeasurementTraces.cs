/*
 * Declares the single ACP trace for this LTE measurement. The trace is assembled from two
 * read-only fetch attributes built here and from several existing mode attributes looked up by
 * tag. The spectrum attribute reads at a fixed signal/result selector. The absolute-power
 * attribute also gets a selector builder, which is given the count tags for carriers, subblocks
 * and the three offset kinds. Both fetch attributes and the trace's availability list use the same
 * two enable tags, so their state checks and the trace's availability inputs stay tied to the same
 * settings.
 */
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn.Resources;
using System.Collections.Generic;
using AttributeFactory = NationalInstruments.InstrumentFramework.RFmx.RFSigAn.AttributeFactory;
using TraceFactory = NationalInstruments.InstrumentFramework.RFSigAn.TraceFactory;

namespace NationalInstruments.InstrumentFramework.RFmx.Lte.Acp.Internal
{
    /// <summary>
    /// Handles creating the measurement trace declarations for X-Series and M-Series instruments.
    /// </summary>
    internal sealed class MeasurementTraces
    {
        // selector constants used to filter subblock traces
        private const string SignalSpecifier = "LTESignal";
        private const string ResultSpecifier = "LTEResult";
        /// <summary>
        /// These three specifiers are handed to the selector builder in
        /// CreateAbsolutePowerAttribute. SubblockSpecifier is also a key of
        /// _subblockSelectorString.
        /// </summary>
        private const string SubblockSpecifier = "LTEsubblock";
        private const string CarrierSpecifier = "LTEcarrier";
        private const string OffsetSpecifier = "LTEoffset";

        /// <summary>
        /// These tags are resolved once and reused by both state checkers and by
        /// CreateAttributesDeterminingTraceAvailability, so all three consult the same two
        /// attributes.
        /// </summary>
        private static readonly string _measurementTraceEnabledTag = AttributeTag.ACP_AllTracesEnabled.ToString();
        private static readonly string _measurementEnabledTag = AttributeTag.ACP_MeasurementEnabled.ToString();

        private static readonly string _traceLabel = Strings.TraceLabel;

        /// <summary>
        /// Only the tag names are kept here; they are passed as strings to the selector builder for
        /// the absolute power trace.
        /// </summary>
        private static readonly string _numberOfCarriersTag = AttributeTag.ComponentCarrier_NumberofComponentCarriers.ToString();
        private static readonly string _numberOfSubblocksTag = AttributeTag.NumberofSubblocks.ToString();
        private static readonly string _numberOfEUTRAOffsetsTag = AttributeTag.ACP_Offset_NumberofEUTRAOffsets.ToString();
        private static readonly string _numberOfUTRAOffsetsTag = AttributeTag.ACP_Offset_NumberofUTRAOffsets.ToString();
        private static readonly string _numberOfGSMOffsetsTag = AttributeTag.ACP_Offset_NumberofGSMOffsets.ToString();

        /// <summary>
        /// A fixed selector with every index at 0. Both fetch attributes use it as their base
        /// selector.
        /// </summary>
        private static readonly Dictionary<string, int> _selectorString = new Dictionary<string, int>
        {
            { SignalSpecifier, 0 },
            { ResultSpecifier, 0 }
        };

        /// <summary>
        /// The base selector for the absolute-power builder: the same entries as _selectorString
        /// plus a subblock entry starting at 0.
        /// </summary>
        private static readonly Dictionary<string, int> _subblockSelectorString = new Dictionary<string, int>
        {
            { SignalSpecifier, 0 },
            { ResultSpecifier, 0 },
            { SubblockSpecifier, 0 }
        };

        /// <summary>
        /// Builds a single ACP trace; measurementResultCollections is not read here.
        /// </summary>
        public static IEnumerable<ITrace> CreateMeasurementTraces(IEnumerable<IDriverAttribute> modeAttributes, IEnumerable<IRepeatedAttributesCollection> measurementResultCollections, IMarkerCollection modeMarkerCollection)
        {
            var traceList = new List<ITrace>();

            // create trace object and add to trace list
            traceList.Add(TraceFactory.CreateAcpTrace(
                CreateSpectrumAttribute(),
                CreateAbsolutePowerAttribute(),
                modeAttributes.GetAttributeFromTag(AttributeTag.CenterFrequency.ToString()),
                modeAttributes.GetAttributeFromTag(AttributeTag.ReferenceLevelInDbmUnit.ToString()),
                CreateAttributesDeterminingTraceAvailability(modeAttributes),
                modeAttributes.GetAttributeFromTag(AttributeTag.ACP_PowerUnits.ToString()),
                isTraceOnlySupportedInSingleModeSetup: false,
                modeMarkerCollection,
                -1,
                _traceLabel,
                TraceMonikers.ACPTrace));

            return traceList;
        }

        /// <summary>
        /// A read-only spectrum attribute fetched through StaticModeOperations.FetchAcpSpectrum at
        /// the fixed selector. It gets a PowerUnitsChecker on ACP_PowerUnits, which is the same tag
        /// the trace receives as its units attribute.
        /// </summary>
        private static IDriverAttribute CreateSpectrumAttribute()
        {
            return AttributeFactory.CreateFloatSpectrumAttribute(
                AttributeAccess.ReadOnly,
                UpdateBehavior.InvalidateMeasurementColumn,
                0,
                _selectorString,
                secondaryCalculationPersistence: true,
                "ACP Spectrum Trace",
                AttributeTag.ACP_Trace_SpectrumTrace.ToString(),
                "",
                new MeasurementTraceStateChecker(_measurementEnabledTag, _measurementTraceEnabledTag),
                StaticModeOperations.FetchAcpSpectrum,
                new PowerUnitsChecker(AttributeTag.ACP_PowerUnits.ToString()));
        }

        /// <summary>
        /// The array counterpart of the spectrum attribute. It has the same access, update
        /// behaviour, state checker and units tag. It is fetched by FetchAbsolutePowerTrace, with
        /// selectors produced by AcpTraceSelectorStringsBuilder from _subblockSelectorString rather
        /// than the single fixed selector alone.
        /// </summary>
        private static IDriverAttribute CreateAbsolutePowerAttribute()
        {
            return AttributeFactory.CreateFloatSpectrumArrayAttribute(
                AttributeAccess.ReadOnly,
                UpdateBehavior.InvalidateMeasurementColumn,
                0,
                _selectorString,
                secondaryCalculationPersistence: true,
                "ACP Absolute Power Trace",
                AttributeTag.ACP_Trace_AbsolutePowerTrace.ToString(),
                "",
                new MeasurementTraceStateChecker(_measurementEnabledTag, _measurementTraceEnabledTag),
                new AcpTraceSelectorStringsBuilder(_numberOfCarriersTag, _numberOfSubblocksTag,
                    _numberOfEUTRAOffsetsTag, _numberOfUTRAOffsetsTag, _numberOfGSMOffsetsTag, _subblockSelectorString, SubblockSpecifier, CarrierSpecifier, OffsetSpecifier),
                StaticModeOperations.FetchAbsolutePowerTrace,
                new PowerUnitsChecker(AttributeTag.ACP_PowerUnits.ToString()));
        }

        /// <summary>
        /// Looks up the two enable attributes in the mode attributes. The list order is
        /// measurement-enabled, then all-traces-enabled, which mirrors the argument order given to
        /// MeasurementTraceStateChecker.
        /// </summary>
        private static IEnumerable<IDriverAttribute> CreateAttributesDeterminingTraceAvailability(IEnumerable<IDriverAttribute> modeAttributes)
        {
            return new List<IDriverAttribute>()
            {
                modeAttributes.GetAttributeFromTag(_measurementEnabledTag),
                modeAttributes.GetAttributeFromTag(_measurementTraceEnabledTag)
            };
        }
    }
}
