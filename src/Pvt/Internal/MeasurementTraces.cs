/*
 * Builds the single PVT trace for the LTE mode. The trace is backed by a subblock collection whose
 * groups each hold a component carrier collection, with two waveform attributes per carrier.
 * CreateMeasurementTraces is the entry point: it picks the reference level and the two enable
 * attributes out of the mode attributes and passes them, with the collection tree, to
 * CreatePvtTrace. The tree mirrors the result tree in MeasurementResultsCollections. Here,
 * however, count and index attributes are inputs checked by a DefaultStateChecker, and the
 * per-carrier selectors use LTEcarrier rather than LTEcarrierResult.
 */
#pragma warning disable IDE0130
using System.Collections.Generic;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFmx.Lte.Resources;
using NationalInstruments.InstrumentFramework.RFSigAn;
using NationalInstruments.InstrumentFramework.RFmx.Lte.Internal;
using static NationalInstruments.InstrumentFramework.RFmx.RFSigAn.AttributeFactory;
using static NationalInstruments.InstrumentFramework.RFSigAn.RepeatedAttributeGroupFactory;
using static NationalInstruments.InstrumentFramework.RFSigAn.RepeatedAttributesCollectionFactory;
using static NationalInstruments.InstrumentFramework.RFSigAn.TraceFactory;

namespace NationalInstruments.InstrumentFramework.RFmx.Lte.Pvt.Internal
{
#pragma warning restore IDE0130
    internal sealed class MeasurementTraces
    {
        /// <summary>
        /// These two tags gate the trace attributes. Each waveform checker is built from both, and
        /// the same pair is looked up and handed to CreatePvtTrace as the attributes that determine
        /// trace availability.
        /// </summary>
        private static readonly string _measurementTraceEnabledTag = AttributeTag.PVT_AllTracesEnabled.ToString();
        private static readonly string _measurementEnabledTag = AttributeTag.PVT_MeasurementEnabled.ToString();
        /// <summary>
        /// Trace label taken from the shared RFSigAn resource strings, not from this mode's own
        /// Strings.
        /// </summary>
        private static readonly string _traceLabel = NationalInstruments.InstrumentFramework.RFSigAn.Resources.Strings.TraceLabel;

        private const string SubblockFolder = "Subblock";
        private const string CarrierFolder = "Carrier";

        /// <summary>
        /// Selector keys. The index passed down the tree is stored under SubblockSpecifier and
        /// CarrierSpecifier, while the signal and result keys stay fixed at 0.
        /// </summary>
        private const string SignalSpecifier = "LTESignal";
        private const string ResultSpecifier = "LTEResult";
        private const string SubblockSpecifier = "LTEsubblock";
        private const string CarrierSpecifier = "LTEcarrier";

        /// <summary>
        /// Returns a list with exactly one trace. The reference level attribute, looked up by tag
        /// from the mode attributes, is the only height-dependent control passed to the trace.
        /// </summary>
        public static IEnumerable<ITrace> CreateMeasurementTraces(IEnumerable<IDriverAttribute> modeAttributes, IEnumerable<IRepeatedAttributesCollection> measurementResultCollections, IMarkerCollection modeMarkerCollection)
        {
            var traces = new List<ITrace>();

            var heightDependentControls = new IDriverAttribute[]
            {
                AttributeUtility.GetAttributeFromTag(modeAttributes, AttributeTag.ReferenceLevelInDbmUnit.ToString()),
            };

            ITrace pvtTrace = CreatePvtTrace(CreatePvtTraceRepeatedAttributesCollection(), heightDependentControls, CreateAttributesDeterminingTraceAvailability(modeAttributes), _traceLabel, TraceMonikers.PVTTrace);

            traces.Add(pvtTrace);

            return traces;
        }

        /// <summary>
        /// Input-side counterpart of the result subblock collection. The count is selected by
        /// LTESignal 0, bounded to 1..int.MaxValue with a default of 1. The index attribute is
        /// immutable with the single choice 0, and CreateSubblockInstance builds each subblock
        /// group.
        /// </summary>
        public static IRepeatedAttributesCollection CreatePvtTraceRepeatedAttributesCollection()
        {
            var numberOfSubblocksAttribute = CreateIntegerCoercibleAttribute(AttributeAccess.Input, UpdateBehavior.StateDependency, ModeAttributes.NumberOfSubblocksId, new Dictionary<string, int>() { { SignalSpecifier, 0 } }, true, false,
                "Number of Subblocks", AttributeTag.PVT_Trace_NumberofSubblocks.ToString(), SubblockFolder, new DefaultStateChecker(), 1L, new DefaultMetricUnitsChecker(Units.Unitless),
                new Range(1L, int.MaxValue), true);

            return CreateRepeatedAttributesCollection(numberOfSubblocksAttribute,
                CreateEnumAttribute<long>(AttributeAccess.Input, UpdateBehavior.Immutable, 0,
                    new Dictionary<string, int>() { { SignalSpecifier, 0 }, { ResultSpecifier, 0 } }, false, false,
                    "Subblock Index", AttributeTag.PVT_Trace_SubblockIndex.ToString(), SubblockFolder, new DefaultStateChecker(), new Dictionary<long, string>() { { 0L, "0" } }, 0L, true, false),
                    CreateSubblockInstance);
        }

        /// <summary>
        /// Builds the carrier's signal power and absolute limit waveforms under one selector: the
        /// parent index attribute's selector with LTEcarrier and the carrier index appended. Each
        /// waveform fetches through its own StaticModeOperations delegate and is checked against
        /// both enable tags. Each also uses power-ratio units against time and defaults to NaN.
        /// </summary>
        private static List<IDriverAttribute> CreatePvtTraceAttributes(IDriverAttribute parentIndexAttribute, int index)
        {
            var carrierSelectorString = AttributeUtility.AppendSelectorString(parentIndexAttribute, CarrierSpecifier, index);
            List<IDriverAttribute> attributes = new List<IDriverAttribute>();
            var signalPowerTraceAttribute = CreateFloatWaveformAttribute(AttributeAccess.Output, UpdateBehavior.StateDependency, 0, carrierSelectorString, true,
                Strings.PvtSignalPowerTrace, AttributeTag.PVT_Trace_SignalPowerTrace.ToString(), string.Empty, new MeasurementTraceStateChecker(_measurementEnabledTag, _measurementTraceEnabledTag), StaticModeOperations.FetchPvtSignalPowerTrace,
                new DefaultMetricUnitsChecker(Units.PowerRatio), Units.Time, double.NaN);
            var pvtAbsoluteLimitTraceAttribute = CreateFloatWaveformAttribute(AttributeAccess.Output, UpdateBehavior.StateDependency, 0, carrierSelectorString, true,
                Strings.PvtAbsoluteLimitTrace, AttributeTag.PVT_Trace_AbsoluteLimitTrace.ToString(), string.Empty, new MeasurementTraceStateChecker(_measurementEnabledTag, _measurementTraceEnabledTag), StaticModeOperations.FetchPvtAbsoluteLimitTrace,
                new DefaultMetricUnitsChecker(Units.PowerRatio), Units.Time, double.NaN);

            attributes.Add(signalPowerTraceAttribute);
            attributes.Add(pvtAbsoluteLimitTraceAttribute);

            return attributes;
        }

        /// <summary>
        /// The order is measurement enabled first, then all traces enabled, matching the order of
        /// the tags given to each MeasurementTraceStateChecker.
        /// </summary>
        private static IEnumerable<IDriverAttribute> CreateAttributesDeterminingTraceAvailability(IEnumerable<IDriverAttribute> modeAttributes)
        {
            return new List<IDriverAttribute>()
            {
                AttributeUtility.GetAttributeFromTag(modeAttributes, _measurementEnabledTag),
                AttributeUtility.GetAttributeFromTag(modeAttributes, _measurementTraceEnabledTag)
            };
        }

        /// <summary>
        /// A subblock group carries no attributes of its own; its only content is the carrier
        /// collection built for its index.
        /// </summary>
        private static IRepeatedAttributeGroup CreateSubblockInstance(IRepeatedAttributesCollection parent, int index)
        {
            List<IDriverAttribute> emptyAttributeList = new List<IDriverAttribute>(0);
            // Create Trace Collections
            var carrierRepeatedAttributesCollections = CreateCarrierRepeatedAttributesCollection(index);

            // Return RepeatedAttributeGroup
            return CreateRepeatedAttributeGroup(emptyAttributeList, carrierRepeatedAttributesCollections);
        }

        /// <summary>
        /// For subblock index 2, the carrier count uses selector LTESignal 0, LTEsubblock 2, and
        /// the carrier index uses LTESignal 0, LTEResult 0, LTEsubblock 2. Unlike the result tree,
        /// the subblock key on the index attribute here is LTEsubblock, not LTEsubblockResult.
        /// </summary>
        private static List<IRepeatedAttributesCollection> CreateCarrierRepeatedAttributesCollection(int index)
        {
            var carrierRepeatedAttributesCollections = new List<IRepeatedAttributesCollection>();

            var numberOfComponentCarriersAttribute = CreateIntegerCoercibleAttribute(AttributeAccess.Input, UpdateBehavior.StateDependency, 3145743, new Dictionary<string, int>() { { SignalSpecifier, 0 }, { SubblockSpecifier, index } }, true, false,
                "Number of Component Carriers", AttributeTag.PVT_Trace_ComponentCarrier_NumberofComponentCarriers.ToString(), CarrierFolder, new DefaultStateChecker(), 1L, new DefaultMetricUnitsChecker(Units.Unitless),
                new Range(1L, int.MaxValue), true);

            carrierRepeatedAttributesCollections.Add(CreateRepeatedAttributesCollection(numberOfComponentCarriersAttribute,
                CreateEnumAttribute<long>(AttributeAccess.Input, UpdateBehavior.Immutable, 0,
                    new Dictionary<string, int>() { { SignalSpecifier, 0 }, { ResultSpecifier, 0 }, { SubblockSpecifier, index } }, false, false,
                    "Component Carrier Index", AttributeTag.PVT_Trace_ComponentCarrier_CarrierIndex.ToString(), CarrierFolder, new DefaultStateChecker(), new Dictionary<long, string>() { { 0L, "0" } }, 0L, true, false),
                    CreateCarrierInstance));
            return carrierRepeatedAttributesCollections;
        }

        /// <summary>
        /// Leaf group: the two waveform attributes keyed off this collection's index attribute,
        /// with no further collections beneath them.
        /// </summary>
        private static IRepeatedAttributeGroup CreateCarrierInstance(IRepeatedAttributesCollection parent, int index)
        {
            // Create Attribute Group
            List<IDriverAttribute> attributes = CreatePvtTraceAttributes(parent.IndexAttribute, index);

            // Create Subcollections
            List<IRepeatedAttributesCollection> emptyRepeatedAttributesCollections = new List<IRepeatedAttributesCollection>(0);

            return CreateRepeatedAttributeGroup(attributes, emptyRepeatedAttributesCollections);
        }
    }
}
