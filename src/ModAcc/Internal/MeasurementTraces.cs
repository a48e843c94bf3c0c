/*
 * Builds the list of LTE ModAcc measurement traces and, for each one, the attribute tree used to
 * find and fetch its result. CreateMeasurementTraces gives TraceFactory one repeated collection
 * per trace. That collection is keyed by a subblock count and a subblock index, and each subblock
 * instance nests a carrier collection keyed by a component carrier count and index. The carrier
 * instances hold the read-only trace attributes. Selector dictionaries gain one key per level:
 * signal, then subblock, then carrier, each added to the keys of the parent index attribute. Each
 * trace attribute gets its own newly built state checker, made from the measurement and trace
 * enable tags, the link direction and, for some uplink traces, the carrier bandwidth type; only
 * static tags and two units checkers are shared.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.InstrumentFramework.RFSigAn;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn.Resources;
using NationalInstruments.InstrumentFramework.RFmx.Lte.Internal;
using LteStrings = NationalInstruments.InstrumentFramework.RFmx.Lte.Resources.Strings;

namespace NationalInstruments.InstrumentFramework.RFmx.Lte.ModAcc.Internal
{
    /// <summary>
    /// Every member is static, so repeated calls to CreateMeasurementTraces build separate
    /// attribute trees; the static units checkers are the only objects they share.
    /// </summary>
    internal sealed class MeasurementTraces
    {
        /// <summary>
        /// Keys of the selector dictionaries. Signal and result keys sit on the subblock-level
        /// attributes, the subblock key is added for attributes inside one subblock, and the
        /// carrier key is added for attributes inside one component carrier.
        /// </summary>
        private const string SignalSpecifier = "LTESignal";
        private const string ResultSpecifier = "LTEResult";
        private const string SubblockSpecifier = "LTEsubblock";
        private const string CarrierSpecifier = "LTEcarrier";
        /// <summary>
        /// Folder names for grouping attributes. The subblock count, the subblock index and the
        /// subblock in-band emissions trace go in the subblock folder; the carrier count, the
        /// carrier index and every per-carrier trace go in the carrier folder.
        /// </summary>
        private const string SubblockFolder = "Subblock";
        private const string CarrierFolder = "Carrier";

        private static ISelectorStringsBuilder _selectorStringsBuilder;

        private static readonly Dictionary<string, int> _subblockSelectorString = new Dictionary<string, int>
        {
            { SignalSpecifier, 0 },
            { SubblockSpecifier, 0 },
        };

        private static readonly Dictionary<string, int> _carrierSelectorString = new Dictionary<string, int>
        {
            { SignalSpecifier, 0 },
            { SubblockSpecifier, 0 },
            { CarrierSpecifier, 0 },
        };

        /// <summary>
        /// Tag strings are computed once from AttributeTag values. They serve as lookup keys into
        /// the mode attributes and as constructor arguments for the state checkers, so changing one
        /// changes which mode attribute controls the visibility of every trace built here.
        /// </summary>
        private static readonly string _measurementTraceEnabledTag = AttributeTag.ModAcc_AllTracesEnabled.ToString();
        private static readonly string _measurementEnabledTag = AttributeTag.ModAcc_MeasurementEnabled.ToString();
        private static readonly string _numberofSubblocksTag = AttributeTag.NumberofSubblocks.ToString();
        private static readonly string _numberOfCarriersTag = AttributeTag.ComponentCarrier_NumberofComponentCarriers.ToString();
        private static readonly string _traceLabel = Strings.TraceLabel;
        private static readonly string _eVMUnitsTag = AttributeTag.ModAcc_EVMUnit.ToString();
        /// <summary>
        /// The link direction tag is used twice: in the availability list handed to every trace and
        /// inside every LinkDirectionStateChecker built by the direction-specific checker factories
        /// below.
        /// </summary>
        private static readonly string _linkDirectionTag = AttributeTag.LinkDirection.ToString();
        /// <summary>
        /// Read only by CreateBandwidthBasedUplinkTraceStateChecker. No subblock or carrier index
        /// goes with it, so every subblock and carrier instance of PUSCH, NPUSCH, SRS and subblock
        /// in-band emissions is judged by this one attribute.
        /// </summary>
        private static readonly string _componentCarrierBandwidthAtFirstSubblockFirstCarrierTag = AttributeTag.ComponentCarrier_BandwidthAtFirstSubblockFirstCarrier.ToString();
        /// <summary>
        /// One EVMUnitsChecker instance, built from the EVM unit tag, is shared by all EVM traces
        /// and by both magnitude error traces. Static initializers run in textual order, so
        /// _eVMUnitsTag must stay declared above this line; if the two were swapped, the checker
        /// would be built with a null tag.
        /// </summary>
        private static readonly EVMUnitsChecker _eVMUnitsChecker = new EVMUnitsChecker(_eVMUnitsTag);
        /// <summary>
        /// Shared by the RMS and maximum phase error traces, the only traces here measured in
        /// radians or degrees.
        /// </summary>
        private static readonly DefaultMetricUnitsChecker _phaseUnitsChecker = new DefaultMetricUnitsChecker(Units.RadiansOrDegrees);

        private static ISelectorStringsBuilder ModAccSelectorStringsBuilder
        {
            get { return _selectorStringsBuilder; }
            set { _selectorStringsBuilder = value; }
        }

        /// <summary>
        /// Create list of traces for ModAcc Measurement.
        /// </summary>
        /// <returns> List of Traces </returns>
        public static IEnumerable<ITrace> CreateMeasurementTraces(IEnumerable<IDriverAttribute> modeAttributes, IEnumerable<IRepeatedAttributesCollection> modeRepeatedAttributesCollections, IMarkerCollection modeMarkerCollection)
        {
            var _ = AttributeUtility.GetAttributeFromTag(modeAttributes, _eVMUnitsTag);
            // The center frequency and reference level attributes are passed only to the spectral
            // flatness trace. The other traces get just the availability list below.
            var centerFrequencyAttribute = AttributeUtility.GetAttributeFromTag(modeAttributes, AttributeTag.CenterFrequency.ToString());
            var referenceLevelAttribute = AttributeUtility.GetAttributeFromTag(modeAttributes, AttributeTag.ReferenceLevelInDbmUnit.ToString());
            // Built once per call and passed to every trace in the list. All traces therefore read
            // the same three mode attributes (measurement enabled, all traces enabled, link
            // direction) to decide availability.
            var attributesDeterminingTraceAvailability = CreateAttributesDeterminingTraceAvailability(modeAttributes);

            // The order of entries is the order in which traces are returned. Every entry starts
            // with a fresh subblock collection built around a subblock-instance delegate; the
            // collection uses that delegate to create each subblock instance. Constellation
            // entries add a label and moniker. ModAcc entries also add an x-axis label
            // (Subcarrier, Slot or Symbol), AxisType.Lines and PlotType.XyLine. The subblock
            // in-band emissions label is interpolated here and again in its subblock instance, so
            // the two strings must stay in step.
            var lteTraces = new List<ITrace>()
            {
                TraceFactory.CreateConstellationTrace(CreateTraceRepeatedAttributesCollection(CreatePUSCHConstellationTraceSubblockInstance), attributesDeterminingTraceAvailability, Strings.ModAccPUSCHConstellationTraceLabel, TraceMonikers.ModAccPUSCHConstellationTrace),
                TraceFactory.CreateConstellationTrace(CreateTraceRepeatedAttributesCollection(CreateNPUSCHConstellationTraceSubblockInstance), attributesDeterminingTraceAvailability, Strings.ModAccNPUSCHConstellationTraceLabel, TraceMonikers.ModAccNPUSCHConstellationTrace),
                TraceFactory.CreateConstellationTrace(CreateTraceRepeatedAttributesCollection(CreatePSSCHConstellationTraceSubblockInstance), attributesDeterminingTraceAvailability, Strings.ModAccPSSCHConstellationTraceLabel, TraceMonikers.ModAccPSSCHConstellationTrace),
                TraceFactory.CreateConstellationTrace(CreateTraceRepeatedAttributesCollection(CreatePDSCHConstellationTraceSubblockInstance), attributesDeterminingTraceAvailability, LteStrings.ModAccPDSCHConstellationTraceLabel, TraceMonikers.ModAccPDSCHConstellationTrace),
                TraceFactory.CreateModAccTrace(
                    CreateTraceRepeatedAttributesCollection(CreateEVMPerSubcarrierTraceSubblockInstance),
                    attributesDeterminingTraceAvailability,
                    Strings.Subcarrier,
                    Strings.ModAccRMSEVMPerSubcarrierTraceLabel,
                    TraceMonikers.ModAccRMSEVMPerSubcarrierTrace,
                    AxisType.Lines,
                    PlotType.XyLine),
                TraceFactory.CreateModAccTrace(
                    CreateTraceRepeatedAttributesCollection(CreateMaxEVMPerSubcarrierTraceSubblockInstance),
                    attributesDeterminingTraceAvailability,
                    Strings.Subcarrier,
                    Strings.ModAccMaxEVMPerSubcarrierTraceLabel,
                    TraceMonikers.ModAccMaximumEVMPerSubcarrierTrace,
                    AxisType.Lines,
                    PlotType.XyLine),
                TraceFactory.CreateModAccTrace(
                    CreateTraceRepeatedAttributesCollection(CreateEVMPerSlotTraceSubblockInstance),
                    attributesDeterminingTraceAvailability,
                    Strings.Slot,
                    Strings.ModAccRMSEVMPerSlotTraceLabel,
                    TraceMonikers.ModAccRMSEVMPerSlotTrace,
                    AxisType.Lines,
                    PlotType.XyLine),
                TraceFactory.CreateModAccTrace(
                    CreateTraceRepeatedAttributesCollection(CreateMaxEVMPerSlotTraceSubblockInstance),
                    attributesDeterminingTraceAvailability,
                    Strings.Slot,
                    Strings.ModAccMaxEVMPerSlotTraceLabel,
                    TraceMonikers.ModAccMaximumEVMPerSlotTrace,
                    AxisType.Lines,
                    PlotType.XyLine),
                TraceFactory.CreateModAccTrace(
                    CreateTraceRepeatedAttributesCollection(CreateMaxFrequencyErrorPerSlotTraceSubblockInstance),
                    attributesDeterminingTraceAvailability,
                    Strings.Slot,
                    LteStrings.ModAccMaxFrequencyErrorPerSlotTraceLabel,
                    TraceMonikers.ModAccMaximumFrequencyErrorPerSlotTrace,
                    AxisType.Lines,
                    PlotType.XyLine),
                TraceFactory.CreateModAccTrace(
                    CreateTraceRepeatedAttributesCollection(CreateEVMPerSymbolTraceSubblockInstance),
                    attributesDeterminingTraceAvailability,
                    Strings.Symbol,
                    Strings.ModAccRMSEVMPerSymbolTraceLabel,
                    TraceMonikers.ModAccRMSEVMPerSymbolTrace,
                    AxisType.Lines,
                    PlotType.XyLine),
                TraceFactory.CreateModAccTrace(
                    CreateTraceRepeatedAttributesCollection(CreateMaxEVMPerSymbolTraceSubblockInstance),
                    attributesDeterminingTraceAvailability,
                    Strings.Symbol,
                    Strings.ModAccMaxEVMPerSymbolTraceLabel,
                    TraceMonikers.ModAccMaximumEVMPerSymbolTrace,
                    AxisType.Lines,
                    PlotType.XyLine),
                TraceFactory.CreateModAccTrace(
                    CreateTraceRepeatedAttributesCollection(CreateEVMHighPerSymbolTraceSubblockInstance),
                    attributesDeterminingTraceAvailability,
                    Strings.Symbol,
                    Strings.ModAccEVMHighPerSymbolTraceLabel,
                    TraceMonikers.ModAccEVMHighPerSymbolTrace,
                    AxisType.Lines,
                    PlotType.XyLine),
                TraceFactory.CreateModAccTrace(
                    CreateTraceRepeatedAttributesCollection(CreateEVMLowPerSymbolTraceSubblockInstance),
                    attributesDeterminingTraceAvailability,
                    Strings.Symbol,
                    Strings.ModAccEVMLowPerSymbolTraceLabel,
                    TraceMonikers.ModAccEVMLowPerSymbolTrace,
                    AxisType.Lines,
                    PlotType.XyLine),
                TraceFactory.CreateModAccTrace(
                    CreateTraceRepeatedAttributesCollection(CreateRMSMagnitudeErrorPerSymbolTraceSubblockInstance),
                    attributesDeterminingTraceAvailability,
                    Strings.Symbol,
                    Strings.ModAccRMSMagnitudeErrorPerSymbolTraceLabel,
                    TraceMonikers.ModAccRMSMagnitudeErrorPerSymbolTrace,
                    AxisType.Lines,
                    PlotType.XyLine),
                TraceFactory.CreateModAccTrace(
                    CreateTraceRepeatedAttributesCollection(CreateMaxMagnitudeErrorPerSymbolTraceSubblockInstance),
                    attributesDeterminingTraceAvailability,
                    Strings.Symbol,
                    Strings.ModAccMaxMagnitudeErrorPerSymbolTraceLabel,
                    TraceMonikers.ModAccMaximumMagnitudeErrorPerSymbolTrace,
                    AxisType.Lines,
                    PlotType.XyLine),
                TraceFactory.CreateModAccTrace(
                    CreateTraceRepeatedAttributesCollection(CreateRMSPhaseErrorPerSymbolTraceSubblockInstance),
                    attributesDeterminingTraceAvailability,
                    Strings.Symbol,
                    Strings.ModAccRMSPhaseErrorPerSymbolTraceLabel,
                    TraceMonikers.ModAccRMSPhaseErrorPerSymbolTrace,
                    AxisType.Lines,
                    PlotType.XyLine),
                TraceFactory.CreateModAccTrace(
                    CreateTraceRepeatedAttributesCollection(CreateMaxPhaseErrorPerSymbolTraceSubblockInstance),
                    attributesDeterminingTraceAvailability,
                    Strings.Symbol,
                    Strings.ModAccMaxPhaseErrorPerSymbolTraceLabel,
                    TraceMonikers.ModAccMaximumPhaseErrorPerSymbolTrace,
                    AxisType.Lines,
                    PlotType.XyLine),
                TraceFactory.CreateConstellationTrace(CreateTraceRepeatedAttributesCollection(CreateSRSConstellationTraceSubblockInstance), attributesDeterminingTraceAvailability, Strings.ModAccSRSConstellationTraceLabel, TraceMonikers.ModAccSRSConstellationTrace),
                TraceFactory.CreateConstellationTrace(CreateTraceRepeatedAttributesCollection(CreateQPSKConstellationTraceSubblockInstance), attributesDeterminingTraceAvailability, Strings.ModAccQPSKConstellationTraceLabel, TraceMonikers.ModAccQPSKConstellationTrace),
                TraceFactory.CreateConstellationTrace(CreateTraceRepeatedAttributesCollection(Create16QAMConstellationTraceSubblockInstance), attributesDeterminingTraceAvailability, Strings.ModAcc16QAMConstellationTraceLabel, TraceMonikers.ModAcc16QAMConstellationTrace),
                TraceFactory.CreateConstellationTrace(CreateTraceRepeatedAttributesCollection(Create64QAMConstellationTraceSubblockInstance), attributesDeterminingTraceAvailability, Strings.ModAcc64QAMConstellationTraceLabel, TraceMonikers.ModAcc64QAMConstellationTrace),
                TraceFactory.CreateConstellationTrace(CreateTraceRepeatedAttributesCollection(Create256QAMConstellationTraceSubblockInstance), attributesDeterminingTraceAvailability, Strings.ModAcc256QAMConstellationTraceLabel, TraceMonikers.ModAcc256QAMConstellationTrace),
                TraceFactory.CreateConstellationTrace(CreateTraceRepeatedAttributesCollection(Create1024QAMConstellationTraceSubblockInstance), attributesDeterminingTraceAvailability, Strings.ModAcc1024QAMConstellationTraceLabel, TraceMonikers.ModAcc1024QAMConstellationTrace),
                TraceFactory.CreateConstellationTrace(CreateTraceRepeatedAttributesCollection(CreateCSRSConstellationTraceSubblockInstance), attributesDeterminingTraceAvailability, Strings.ModAccCSRSConstellationTraceLabel, TraceMonikers.ModAccCSRSConstellationTrace),
                TraceFactory.CreateConstellationTrace(CreateTraceRepeatedAttributesCollection(CreatePBCHConstellationTraceSubblockInstance), attributesDeterminingTraceAvailability, Strings.ModAccPBCHConstellationTraceLabel, TraceMonikers.ModAccPBCHConstellationTrace),
                TraceFactory.CreateConstellationTrace(CreateTraceRepeatedAttributesCollection(CreatePCFICHConstellationTraceSubblockInstance), attributesDeterminingTraceAvailability, Strings.ModAccPCFICHConstellationTraceLabel, TraceMonikers.ModAccPCFICHConstellationTrace),
                TraceFactory.CreateConstellationTrace(CreateTraceRepeatedAttributesCollection(CreatePDCCHConstellationTraceSubblockInstance), attributesDeterminingTraceAvailability, Strings.ModAccPDCCHConstellationTraceLabel, TraceMonikers.ModAccPDCCHConstellationTrace),
                TraceFactory.CreateConstellationTrace(CreateTraceRepeatedAttributesCollection(CreatePHICHConstellationTraceSubblockInstance), attributesDeterminingTraceAvailability, Strings.ModAccPHICHConstellationTraceLabel, TraceMonikers.ModAccPHICHConstellationTrace),
                TraceFactory.CreateConstellationTrace(CreateTraceRepeatedAttributesCollection(CreatePSSConstellationTraceSubblockInstance), attributesDeterminingTraceAvailability, Strings.ModAccPSSConstellationTraceLabel, TraceMonikers.ModAccPSSConstellationTrace),
                TraceFactory.CreateConstellationTrace(CreateTraceRepeatedAttributesCollection(CreateSSSConstellationTraceSubblockInstance), attributesDeterminingTraceAvailability, Strings.ModAccSSSConstellationTraceLabel, TraceMonikers.ModAccSSSConstellationTrace),
                TraceFactory.CreateSpectralFlatnessTrace(CreateTraceRepeatedAttributesCollection(CreateSpectralFlatnessTraceSubblockInstance), centerFrequencyAttribute, referenceLevelAttribute, attributesDeterminingTraceAvailability, Strings.ModAccSpectralFlatnessTraceLabel, TraceMonikers.ModAccSpectralFlatnessTrace),
                TraceFactory.CreateInBandEmissionsTrace(CreateTraceRepeatedAttributesCollection(CreateInBandEmissionsTraceSubblockInstance), attributesDeterminingTraceAvailability, Strings.ResourceBlock, Strings.ModAccIBETraceLabel, TraceMonikers.ModAccInBandEmissionsTrace),
                TraceFactory.CreateSubblockInBandEmissionsTrace(CreateTraceRepeatedAttributesCollection(CreateSubblockInBandEmissionsTraceSubblockInstance), attributesDeterminingTraceAvailability, $"Subblock {Strings.ModAccIBETraceLabel}", TraceMonikers.ModAccSubblockInBandEmissionsTrace),
            };
            // The list is already built when it is returned, so enumerating the result more than
            // once does not rebuild the traces.
            return lteTraces;
        }

        /// <summary>
        /// Every trace's top-level collection goes through this method, which makes it the single
        /// place to change how the subblock level is built for all traces at once.
        /// </summary>
        private static IRepeatedAttributesCollection CreateTraceRepeatedAttributesCollection(RepeatedAttributesCollectionFactory.CreateInstanceDelegate createInstanceDelegate)
        {
            return CreateSubblockRepeatedAttributesCollection(createInstanceDelegate);
        }

        /// <summary>
        /// Subblock-level instance for the PUSCH constellation. It has no attributes of its own;
        /// its only child is one carrier collection for this subblock. The parent argument is
        /// ignored, and index becomes the subblock key of the carrier count and index attributes.
        /// For example, subblock 2 gives a carrier count selector of LTESignal 0 and LTEsubblock 2.
        /// </summary>
        private static IRepeatedAttributeGroup CreatePUSCHConstellationTraceSubblockInstance(IRepeatedAttributesCollection parent, int index)
        {
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(new List<IDriverAttribute>(), CreateTraceCarrierRepeatedAttributesCollection(index, CreatePUSCHConstellationTraceCarrierInstance));
        }

        /// <summary>
        /// Same shape as the PUSCH subblock instance; its carrier instances use the NB-IoT
        /// bandwidth variant of the uplink checker.
        /// </summary>
        private static IRepeatedAttributeGroup CreateNPUSCHConstellationTraceSubblockInstance(IRepeatedAttributesCollection parent, int index)
        {
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(new List<IDriverAttribute>(), CreateTraceCarrierRepeatedAttributesCollection(index, CreateNPUSCHConstellationTraceCarrierInstance));
        }

        /// <summary>
        /// Subblock-level wrapper whose carriers hold the PSSCH constellation, visible only for
        /// sidelink according to its carrier-level checker.
        /// </summary>
        private static IRepeatedAttributeGroup CreatePSSCHConstellationTraceSubblockInstance(IRepeatedAttributesCollection parent, int index)
        {
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(new List<IDriverAttribute>(), CreateTraceCarrierRepeatedAttributesCollection(index, CreatePSSCHConstellationTraceCarrierInstance));
        }

        /// <summary>
        /// Subblock-level wrapper for RMS EVM per subcarrier; its carrier trace is gated by the
        /// measurement checker alone, with no link direction condition.
        /// </summary>
        private static IRepeatedAttributeGroup CreateEVMPerSubcarrierTraceSubblockInstance(IRepeatedAttributesCollection parent, int index)
        {
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(new List<IDriverAttribute>(), CreateTraceCarrierRepeatedAttributesCollection(index, CreateEVMPerSubcarrierTraceCarrierInstance));
        }

        /// <summary>
        /// Subblock-level wrapper for maximum EVM per subcarrier; unlike the RMS variant, its
        /// carrier trace is limited to uplink or sidelink.
        /// </summary>
        private static IRepeatedAttributeGroup CreateMaxEVMPerSubcarrierTraceSubblockInstance(IRepeatedAttributesCollection parent, int index)
        {
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(new List<IDriverAttribute>(), CreateTraceCarrierRepeatedAttributesCollection(index, CreateMaxEVMPerSubcarrierTraceCarrierInstance));
        }

        /// <summary>
        /// Subblock-level wrapper for RMS EVM per slot, whose carrier trace uses the
        /// measurement-only checker.
        /// </summary>
        private static IRepeatedAttributeGroup CreateEVMPerSlotTraceSubblockInstance(IRepeatedAttributesCollection parent, int index)
        {
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(new List<IDriverAttribute>(), CreateTraceCarrierRepeatedAttributesCollection(index, CreateEVMPerSlotTraceCarrierInstance));
        }

        /// <summary>
        /// Subblock-level wrapper for maximum EVM per slot, whose carrier trace uses the
        /// uplink-or-sidelink checker.
        /// </summary>
        private static IRepeatedAttributeGroup CreateMaxEVMPerSlotTraceSubblockInstance(IRepeatedAttributesCollection parent, int index)
        {
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(new List<IDriverAttribute>(), CreateTraceCarrierRepeatedAttributesCollection(index, CreateMaxEVMPerSlotTraceCarrierInstance));
        }

        /// <summary>
        /// Subblock-level wrapper for maximum frequency error per slot. It is the only trace here
        /// whose carrier checker allows uplink or downlink.
        /// </summary>
        private static IRepeatedAttributeGroup CreateMaxFrequencyErrorPerSlotTraceSubblockInstance(IRepeatedAttributesCollection parent, int index)
        {
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(new List<IDriverAttribute>(), CreateTraceCarrierRepeatedAttributesCollection(index, CreateMaxFrequencyErrorPerSlotTraceCarrierInstance));
        }

        /// <summary>
        /// Subblock-level wrapper for RMS EVM per symbol, whose carrier trace uses the
        /// measurement-only checker.
        /// </summary>
        private static IRepeatedAttributeGroup CreateEVMPerSymbolTraceSubblockInstance(IRepeatedAttributesCollection parent, int index)
        {
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(new List<IDriverAttribute>(), CreateTraceCarrierRepeatedAttributesCollection(index, CreateEVMPerSymbolTraceCarrierInstance));
        }

        /// <summary>
        /// Subblock-level wrapper for maximum EVM per symbol, whose carrier trace uses the
        /// uplink-or-sidelink checker.
        /// </summary>
        private static IRepeatedAttributeGroup CreateMaxEVMPerSymbolTraceSubblockInstance(IRepeatedAttributesCollection parent, int index)
        {
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(new List<IDriverAttribute>(), CreateTraceCarrierRepeatedAttributesCollection(index, CreateMaxEVMPerSymbolTraceCarrierInstance));
        }

        /// <summary>
        /// Subblock-level wrapper for EVM high per symbol, whose carrier trace uses the
        /// measurement-only checker.
        /// </summary>
        private static IRepeatedAttributeGroup CreateEVMHighPerSymbolTraceSubblockInstance(IRepeatedAttributesCollection parent, int index)
        {
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(new List<IDriverAttribute>(), CreateTraceCarrierRepeatedAttributesCollection(index, CreateEVMHighPerSymbolTraceCarrierInstance));
        }

        /// <summary>
        /// Subblock-level wrapper for EVM low per symbol, whose carrier trace uses the
        /// measurement-only checker like the EVM high trace.
        /// </summary>
        private static IRepeatedAttributeGroup CreateEVMLowPerSymbolTraceSubblockInstance(IRepeatedAttributesCollection parent, int index)
        {
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(new List<IDriverAttribute>(), CreateTraceCarrierRepeatedAttributesCollection(index, CreateEVMLowPerSymbolTraceCarrierInstance));
        }

        /// <summary>
        /// Subblock-level wrapper for RMS magnitude error per symbol; its carrier trace uses the
        /// shared EVM units checker.
        /// </summary>
        private static IRepeatedAttributeGroup CreateRMSMagnitudeErrorPerSymbolTraceSubblockInstance(IRepeatedAttributesCollection parent, int index)
        {
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(new List<IDriverAttribute>(), CreateTraceCarrierRepeatedAttributesCollection(index, CreateRMSMagnitudeErrorPerSymbolTraceCarrierInstance));
        }

        /// <summary>
        /// Subblock-level wrapper for maximum magnitude error per symbol; its carrier trace also
        /// uses the shared EVM units checker.
        /// </summary>
        private static IRepeatedAttributeGroup CreateMaxMagnitudeErrorPerSymbolTraceSubblockInstance(IRepeatedAttributesCollection parent, int index)
        {
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(new List<IDriverAttribute>(), CreateTraceCarrierRepeatedAttributesCollection(index, CreateMaxMagnitudeErrorPerSymbolTraceCarrierInstance));
        }

        /// <summary>
        /// Subblock-level wrapper for RMS phase error per symbol; its carrier trace uses the shared
        /// phase units checker.
        /// </summary>
        private static IRepeatedAttributeGroup CreateRMSPhaseErrorPerSymbolTraceSubblockInstance(IRepeatedAttributesCollection parent, int index)
        {
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(new List<IDriverAttribute>(), CreateTraceCarrierRepeatedAttributesCollection(index, CreateRMSPhaseErrorPerSymbolTraceCarrierInstance));
        }

        /// <summary>
        /// Subblock-level wrapper for maximum phase error per symbol; its carrier trace uses the
        /// shared phase units checker.
        /// </summary>
        private static IRepeatedAttributeGroup CreateMaxPhaseErrorPerSymbolTraceSubblockInstance(IRepeatedAttributesCollection parent, int index)
        {
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(new List<IDriverAttribute>(), CreateTraceCarrierRepeatedAttributesCollection(index, CreateMaxPhaseErrorPerSymbolTraceCarrierInstance));
        }

        /// <summary>
        /// Subblock-level wrapper for spectral flatness, whose carrier instance holds three
        /// spectrum attributes rather than one.
        /// </summary>
        private static IRepeatedAttributeGroup CreateSpectralFlatnessTraceSubblockInstance(IRepeatedAttributesCollection parent, int index)
        {
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(new List<IDriverAttribute>(), CreateTraceCarrierRepeatedAttributesCollection(index, CreateSpectralFlatnessTraceCarrierInstance));
        }

        /// <summary>
        /// Subblock-level wrapper for in-band emissions, whose carrier instance holds a trace
        /// attribute and a mask attribute.
        /// </summary>
        private static IRepeatedAttributeGroup CreateInBandEmissionsTraceSubblockInstance(IRepeatedAttributesCollection parent, int index)
        {
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(new List<IDriverAttribute>(), CreateTraceCarrierRepeatedAttributesCollection(index, CreateInBandEmissionsTraceCarrierInstance));
        }

        /// <summary>
        /// Unlike the other subblock instances, this one carries its trace attribute directly and
        /// passes an empty child list, so there is no carrier level. The selector comes from
        /// parent.IndexAttribute, the Subblock Index attribute with signal and result keys, with
        /// the subblock key for this index added. It is the only trace here built as a point array,
        /// with a dBc units checker, Units.None and two legend labels: emissions and mask.
        /// </summary>
        private static IRepeatedAttributeGroup CreateSubblockInBandEmissionsTraceSubblockInstance(IRepeatedAttributesCollection parent, int index)
        {
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(
                CreateXYArrayAttributes(
                    parent.IndexAttribute,
                    index,
                    $"Subblock {Strings.ModAccIBETraceLabel}",
                    AttributeTag.ModAcc_Trace_SubblockInBandEmissionsTrace.ToString(),
                    StaticModeOperations.FetchModAccSubblockInBandEmissionsTrace,
                    new DefaultMetricUnitsChecker(Units.DecibelRelativeToCarrier),
                    CreateBandwidthBasedUplinkTraceStateChecker(BandwidthType.LTEBandwidth),
                    Units.None,
                    new string[] { Strings.ModAccIBETraceLabel, LteStrings.ModAccInBandEmissionMaskPlotLabel }),
                new List<IRepeatedAttributesCollection>());
        }

        /// <summary>
        /// Subblock-level wrapper for the SRS constellation, whose carriers use the LTE bandwidth
        /// variant of the uplink checker.
        /// </summary>
        private static IRepeatedAttributeGroup CreateSRSConstellationTraceSubblockInstance(IRepeatedAttributesCollection parent, int index)
        {
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(new List<IDriverAttribute>(), CreateTraceCarrierRepeatedAttributesCollection(index, CreateSRSConstellationTraceCarrierInstance));
        }

        /// <summary>
        /// Subblock-level wrapper for the QPSK constellation; its carrier trace is fetched by the
        /// PDSCH QPSK fetch and shown only for downlink.
        /// </summary>
        private static IRepeatedAttributeGroup CreateQPSKConstellationTraceSubblockInstance(IRepeatedAttributesCollection parent, int index)
        {
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(new List<IDriverAttribute>(), CreateTraceCarrierRepeatedAttributesCollection(index, CreateQPSKConstellationTraceCarrierInstance));
        }

        /// <summary>
        /// Subblock-level wrapper for the 16QAM constellation; its carrier trace is fetched by the
        /// PDSCH 16QAM fetch and shown only for downlink.
        /// </summary>
        private static IRepeatedAttributeGroup Create16QAMConstellationTraceSubblockInstance(IRepeatedAttributesCollection parent, int index)
        {
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(new List<IDriverAttribute>(), CreateTraceCarrierRepeatedAttributesCollection(index, Create16QAMConstellationTraceCarrierInstance));
        }

        /// <summary>
        /// Subblock-level wrapper for the 64QAM constellation, downlink only at carrier level.
        /// </summary>
        private static IRepeatedAttributeGroup Create64QAMConstellationTraceSubblockInstance(IRepeatedAttributesCollection parent, int index)
        {
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(new List<IDriverAttribute>(), CreateTraceCarrierRepeatedAttributesCollection(index, Create64QAMConstellationTraceCarrierInstance));
        }

        /// <summary>
        /// Subblock-level wrapper for the 256QAM constellation, downlink only at carrier level.
        /// </summary>
        private static IRepeatedAttributeGroup Create256QAMConstellationTraceSubblockInstance(IRepeatedAttributesCollection parent, int index)
        {
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(new List<IDriverAttribute>(), CreateTraceCarrierRepeatedAttributesCollection(index, Create256QAMConstellationTraceCarrierInstance));
        }

        /// <summary>
        /// Subblock-level wrapper for the 1024QAM constellation, downlink only at carrier level.
        /// </summary>
        private static IRepeatedAttributeGroup Create1024QAMConstellationTraceSubblockInstance(IRepeatedAttributesCollection parent, int index)
        {
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(new List<IDriverAttribute>(), CreateTraceCarrierRepeatedAttributesCollection(index, Create1024QAMConstellationTraceCarrierInstance));
        }

        /// <summary>
        /// Subblock-level wrapper for the PDSCH constellation. It appears fourth in the returned
        /// list but is built like the downlink modulation constellations.
        /// </summary>
        private static IRepeatedAttributeGroup CreatePDSCHConstellationTraceSubblockInstance(IRepeatedAttributesCollection parent, int index)
        {
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(new List<IDriverAttribute>(), CreateTraceCarrierRepeatedAttributesCollection(index, CreatePDSCHConstellationTraceCarrierInstance));
        }

        /// <summary>
        /// Subblock-level wrapper for the CSRS constellation, downlink only at carrier level.
        /// </summary>
        private static IRepeatedAttributeGroup CreateCSRSConstellationTraceSubblockInstance(IRepeatedAttributesCollection parent, int index)
        {
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(new List<IDriverAttribute>(), CreateTraceCarrierRepeatedAttributesCollection(index, CreateCSRSConstellationTraceCarrierInstance));
        }

        /// <summary>
        /// Subblock-level wrapper for the PBCH constellation, downlink only at carrier level.
        /// </summary>
        private static IRepeatedAttributeGroup CreatePBCHConstellationTraceSubblockInstance(IRepeatedAttributesCollection parent, int index)
        {
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(new List<IDriverAttribute>(), CreateTraceCarrierRepeatedAttributesCollection(index, CreatePBCHConstellationTraceCarrierInstance));
        }

        /// <summary>
        /// Subblock-level wrapper for the PCFICH constellation, downlink only at carrier level.
        /// </summary>
        private static IRepeatedAttributeGroup CreatePCFICHConstellationTraceSubblockInstance(IRepeatedAttributesCollection parent, int index)
        {
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(new List<IDriverAttribute>(), CreateTraceCarrierRepeatedAttributesCollection(index, CreatePCFICHConstellationTraceCarrierInstance));
        }

        /// <summary>
        /// Subblock-level wrapper for the PDCCH constellation, downlink only at carrier level.
        /// </summary>
        private static IRepeatedAttributeGroup CreatePDCCHConstellationTraceSubblockInstance(IRepeatedAttributesCollection parent, int index)
        {
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(new List<IDriverAttribute>(), CreateTraceCarrierRepeatedAttributesCollection(index, CreatePDCCHConstellationTraceCarrierInstance));
        }

        /// <summary>
        /// Subblock-level wrapper for the PHICH constellation, downlink only at carrier level.
        /// </summary>
        private static IRepeatedAttributeGroup CreatePHICHConstellationTraceSubblockInstance(IRepeatedAttributesCollection parent, int index)
        {
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(new List<IDriverAttribute>(), CreateTraceCarrierRepeatedAttributesCollection(index, CreatePHICHConstellationTraceCarrierInstance));
        }

        /// <summary>
        /// Subblock-level wrapper for the PSS constellation, downlink only at carrier level.
        /// </summary>
        private static IRepeatedAttributeGroup CreatePSSConstellationTraceSubblockInstance(IRepeatedAttributesCollection parent, int index)
        {
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(new List<IDriverAttribute>(), CreateTraceCarrierRepeatedAttributesCollection(index, CreatePSSConstellationTraceCarrierInstance));
        }

        /// <summary>
        /// Subblock-level wrapper for the SSS constellation, downlink only at carrier level.
        /// </summary>
        private static IRepeatedAttributeGroup CreateSSSConstellationTraceSubblockInstance(IRepeatedAttributesCollection parent, int index)
        {
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(new List<IDriverAttribute>(), CreateTraceCarrierRepeatedAttributesCollection(index, CreateSSSConstellationTraceCarrierInstance));
        }

        /// <summary>
        /// Forwards to CreateCarrierRepeatedAttributesCollection. Index is the subblock index of
        /// the calling subblock instance, not a carrier index.
        /// </summary>
        private static List<IRepeatedAttributesCollection> CreateTraceCarrierRepeatedAttributesCollection(int index, RepeatedAttributesCollectionFactory.CreateInstanceDelegate createInstanceDelegate)
        {
            return CreateCarrierRepeatedAttributesCollection(index, createInstanceDelegate);
        }

        /// <summary>
        /// Carrier-level instance for PUSCH. Here parent is the carrier collection, so
        /// parent.IndexAttribute is Component Carrier Index; for subblock 1 its selector holds
        /// LTESignal 0, LTEResult 0 and LTEsubblock 1, and the carrier key with this carrier index
        /// is added. The trace needs both the LTE bandwidth check and the uplink check, and it
        /// passes data and DMRS legend labels.
        /// </summary>
        private static IRepeatedAttributeGroup CreatePUSCHConstellationTraceCarrierInstance(IRepeatedAttributesCollection parent, int index)
        {
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(
                CreateConstellationTraceAttributes(
                    parent.IndexAttribute,
                    index,
                    Strings.ModAccPUSCHConstellationTraceLabel,
                    AttributeTag.ModAcc_Trace_PUSCH_ConstellationTrace.ToString(),
                    StaticModeOperations.FetchPUSCHConstellationTrace,
                    CreateBandwidthBasedUplinkTraceStateChecker(BandwidthType.LTEBandwidth),
                    new string[] { LteStrings.DataConstellation, LteStrings.DMRSConstellation }),
                new List<IRepeatedAttributesCollection>());
        }

        /// <summary>
        /// Same as PUSCH except for the tag, the fetch and BandwidthType.NBIoTBandwidth, so this
        /// trace and the PUSCH trace depend on opposite bandwidth types of the first carrier.
        /// </summary>
        private static IRepeatedAttributeGroup CreateNPUSCHConstellationTraceCarrierInstance(IRepeatedAttributesCollection parent, int index)
        {
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(
                CreateConstellationTraceAttributes(
                    parent.IndexAttribute,
                    index,
                    Strings.ModAccNPUSCHConstellationTraceLabel,
                    AttributeTag.ModAcc_Trace_NPUSCH_ConstellationTrace.ToString(),
                    StaticModeOperations.FetchNPUSCHConstellationTrace,
                    CreateBandwidthBasedUplinkTraceStateChecker(BandwidthType.NBIoTBandwidth),
                    new string[] { LteStrings.DataConstellation, LteStrings.DMRSConstellation }),
                new List<IRepeatedAttributesCollection>());
        }

        /// <summary>
        /// Like PUSCH, it has data and DMRS legend labels, but it is gated by the sidelink checker
        /// with no bandwidth condition.
        /// </summary>
        private static IRepeatedAttributeGroup CreatePSSCHConstellationTraceCarrierInstance(IRepeatedAttributesCollection parent, int index)
        {
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(
                CreateConstellationTraceAttributes(
                    parent.IndexAttribute,
                    index,
                    Strings.ModAccPSSCHConstellationTraceLabel,
                    AttributeTag.ModAcc_Trace_PSSCH_ConstellationTrace.ToString(),
                    StaticModeOperations.FetchPSSCHConstellationTrace,
                    CreateSidelinkTraceStateChecker(),
                    new string[] { LteStrings.DataConstellation, LteStrings.DMRSConstellation }),
                new List<IRepeatedAttributesCollection>());
        }

        /// <summary>
        /// RMS EVM per subcarrier. The measurement-only checker puts no link direction limit on it,
        /// and its units follow the EVM unit attribute through the shared checker.
        /// </summary>
        private static IRepeatedAttributeGroup CreateEVMPerSubcarrierTraceCarrierInstance(IRepeatedAttributesCollection parent, int index)
        {
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(
                CreateWaveformTraceAttributes(
                    parent.IndexAttribute,
                    index,
                    Strings.ModAccRMSEVMPerSubcarrierTraceLabel,
                    AttributeTag.ModAcc_Trace_RMSEVMPerSubcarrierTrace.ToString(),
                    StaticModeOperations.FetchModAccRMSEVMPerSubcarrierTrace,
                    _eVMUnitsChecker,
                    CreateMeasurementTraceStateChecker()),
                    new List<IRepeatedAttributesCollection>());
        }

        /// <summary>
        /// Maximum EVM per subcarrier, built like the RMS variant but limited to uplink or
        /// sidelink.
        /// </summary>
        private static IRepeatedAttributeGroup CreateMaxEVMPerSubcarrierTraceCarrierInstance(IRepeatedAttributesCollection parent, int index)
        {
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(
                CreateWaveformTraceAttributes(
                    parent.IndexAttribute,
                    index,
                    Strings.ModAccMaxEVMPerSubcarrierTraceLabel,
                    AttributeTag.ModAcc_Trace_MaximumEVMPerSubcarrierTrace.ToString(),
                    StaticModeOperations.FetchModAccMaximumEVMPerSubcarrierTrace,
                    _eVMUnitsChecker,
                    CreateUplinkOrSidelinkTraceStateChecker()),
                    new List<IRepeatedAttributesCollection>());
        }

        /// <summary>
        /// RMS EVM per slot, with the EVM units checker and the measurement-only checker.
        /// </summary>
        private static IRepeatedAttributeGroup CreateEVMPerSlotTraceCarrierInstance(IRepeatedAttributesCollection parent, int index)
        {
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(
                CreateWaveformTraceAttributes(
                    parent.IndexAttribute,
                    index,
                    Strings.ModAccRMSEVMPerSlotTraceLabel,
                    AttributeTag.ModAcc_Trace_RMSEVMPerSlotTrace.ToString(),
                    StaticModeOperations.FetchModAccRMSEVMPerSlotTrace,
                    _eVMUnitsChecker,
                    CreateMeasurementTraceStateChecker()),
                    new List<IRepeatedAttributesCollection>());
        }

        /// <summary>
        /// Maximum EVM per slot, limited to uplink or sidelink.
        /// </summary>
        private static IRepeatedAttributeGroup CreateMaxEVMPerSlotTraceCarrierInstance(IRepeatedAttributesCollection parent, int index)
        {
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(
                CreateWaveformTraceAttributes(
                    parent.IndexAttribute,
                    index,
                    Strings.ModAccMaxEVMPerSlotTraceLabel,
                    AttributeTag.ModAcc_Trace_MaximumEVMPerSlotTrace.ToString(),
                    StaticModeOperations.FetchModAccMaximumEVMPerSlotTrace,
                    _eVMUnitsChecker,
                    CreateUplinkOrSidelinkTraceStateChecker()),
                    new List<IRepeatedAttributesCollection>());
        }

        /// <summary>
        /// Maximum frequency error per slot. It gets its own Hertz units checker instead of the
        /// shared EVM one and is shown for uplink or downlink.
        /// </summary>
        private static IRepeatedAttributeGroup CreateMaxFrequencyErrorPerSlotTraceCarrierInstance(IRepeatedAttributesCollection parent, int index)
        {
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(
                CreateWaveformTraceAttributes(
                    parent.IndexAttribute,
                    index,
                    LteStrings.ModAccMaxFrequencyErrorPerSlotTraceLabel,
                    AttributeTag.ModAcc_Trace_MaximumFrequencyErrorPerSlotTrace.ToString(),
                    StaticModeOperations.FetchModAccMaximumFrequencyErrorPerSlotTrace,
                    new DefaultMetricUnitsChecker(Units.Hertz),
                    CreateUplinkOrDownlinkTraceStateChecker()),
                    new List<IRepeatedAttributesCollection>());
        }

        /// <summary>
        /// RMS EVM per symbol, with the measurement-only checker.
        /// </summary>
        private static IRepeatedAttributeGroup CreateEVMPerSymbolTraceCarrierInstance(IRepeatedAttributesCollection parent, int index)
        {
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(
                CreateWaveformTraceAttributes(
                    parent.IndexAttribute,
                    index,
                    Strings.ModAccRMSEVMPerSymbolTraceLabel,
                    AttributeTag.ModAcc_Trace_RMSEVMPerSymbolTrace.ToString(),
                    StaticModeOperations.FetchModAccRMSEVMPerSymbolTrace,
                    _eVMUnitsChecker,
                    CreateMeasurementTraceStateChecker()),
                    new List<IRepeatedAttributesCollection>());
        }

        /// <summary>
        /// Maximum EVM per symbol, limited to uplink or sidelink.
        /// </summary>
        private static IRepeatedAttributeGroup CreateMaxEVMPerSymbolTraceCarrierInstance(IRepeatedAttributesCollection parent, int index)
        {
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(
                CreateWaveformTraceAttributes(
                    parent.IndexAttribute,
                    index,
                    Strings.ModAccMaxEVMPerSymbolTraceLabel,
                    AttributeTag.ModAcc_Trace_MaximumEVMPerSymbolTrace.ToString(),
                    StaticModeOperations.FetchModAccMaximumEVMPerSymbolTrace,
                    _eVMUnitsChecker,
                    CreateUplinkOrSidelinkTraceStateChecker()),
                    new List<IRepeatedAttributesCollection>());
        }

        /// <summary>
        /// EVM high per symbol, with the measurement-only checker and EVM units.
        /// </summary>
        private static IRepeatedAttributeGroup CreateEVMHighPerSymbolTraceCarrierInstance(IRepeatedAttributesCollection parent, int index)
        {
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(
                CreateWaveformTraceAttributes(
                    parent.IndexAttribute,
                    index,
                    Strings.ModAccEVMHighPerSymbolTraceLabel,
                    AttributeTag.ModAcc_Trace_EVMHighPerSymbolTrace.ToString(),
                    StaticModeOperations.FetchModAccEVMHighPerSymbolTrace,
                    _eVMUnitsChecker,
                    CreateMeasurementTraceStateChecker()),
                    new List<IRepeatedAttributesCollection>());
        }

        /// <summary>
        /// EVM low per symbol, built the same way as the EVM high trace except for the tag, label
        /// and fetch.
        /// </summary>
        private static IRepeatedAttributeGroup CreateEVMLowPerSymbolTraceCarrierInstance(IRepeatedAttributesCollection parent, int index)
        {
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(
                CreateWaveformTraceAttributes(
                    parent.IndexAttribute,
                    index,
                    Strings.ModAccEVMLowPerSymbolTraceLabel,
                    AttributeTag.ModAcc_Trace_EVMLowPerSymbolTrace.ToString(),
                    StaticModeOperations.FetchModAccEVMLowPerSymbolTrace,
                    _eVMUnitsChecker,
                    CreateMeasurementTraceStateChecker()),
                    new List<IRepeatedAttributesCollection>());
        }

        /// <summary>
        /// RMS magnitude error per symbol. It uses the EVM units checker, so its units follow the
        /// EVM unit attribute, and it is limited to uplink or sidelink.
        /// </summary>
        private static IRepeatedAttributeGroup CreateRMSMagnitudeErrorPerSymbolTraceCarrierInstance(IRepeatedAttributesCollection parent, int index)
        {
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(
                CreateWaveformTraceAttributes(
                    parent.IndexAttribute,
                    index,
                    Strings.ModAccRMSMagnitudeErrorPerSymbolTraceLabel,
                    AttributeTag.ModAcc_Trace_RMSMagnitudeErrorPerSymbolTrace.ToString(),
                    StaticModeOperations.FetchModAccRMSMagnitudeErrorPerSymbolTrace,
                    _eVMUnitsChecker,
                    CreateUplinkOrSidelinkTraceStateChecker()),
                    new List<IRepeatedAttributesCollection>());
        }

        /// <summary>
        /// Maximum magnitude error per symbol, with EVM units and the uplink-or-sidelink checker.
        /// </summary>
        private static IRepeatedAttributeGroup CreateMaxMagnitudeErrorPerSymbolTraceCarrierInstance(IRepeatedAttributesCollection parent, int index)
        {
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(
                CreateWaveformTraceAttributes(
                    parent.IndexAttribute,
                    index,
                    Strings.ModAccMaxMagnitudeErrorPerSymbolTraceLabel,
                    AttributeTag.ModAcc_Trace_MaximumMagnitudeErrorPerSymbolTrace.ToString(),
                    StaticModeOperations.FetchModAccMaximumMagnitudeErrorPerSymbolTrace,
                    _eVMUnitsChecker,
                    CreateUplinkOrSidelinkTraceStateChecker()),
                    new List<IRepeatedAttributesCollection>());
        }

        /// <summary>
        /// RMS phase error per symbol, with the shared radians-or-degrees checker and the
        /// uplink-or-sidelink checker.
        /// </summary>
        private static IRepeatedAttributeGroup CreateRMSPhaseErrorPerSymbolTraceCarrierInstance(IRepeatedAttributesCollection parent, int index)
        {
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(
                CreateWaveformTraceAttributes(
                    parent.IndexAttribute,
                    index,
                    Strings.ModAccRMSPhaseErrorPerSymbolTraceLabel,
                    AttributeTag.ModAcc_Trace_RMSPhaseErrorPerSymbolTrace.ToString(),
                    StaticModeOperations.FetchModAccRMSPhaseErrorPerSymbolTrace,
                    _phaseUnitsChecker,
                    CreateUplinkOrSidelinkTraceStateChecker()),
                    new List<IRepeatedAttributesCollection>());
        }

        /// <summary>
        /// Maximum phase error per symbol, built like the RMS phase error trace.
        /// </summary>
        private static IRepeatedAttributeGroup CreateMaxPhaseErrorPerSymbolTraceCarrierInstance(IRepeatedAttributesCollection parent, int index)
        {
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(
                CreateWaveformTraceAttributes(
                    parent.IndexAttribute,
                    index,
                    Strings.ModAccMaxPhaseErrorPerSymbolTraceLabel,
                    AttributeTag.ModAcc_Trace_MaximumPhaseErrorPerSymbolTrace.ToString(),
                    StaticModeOperations.FetchModAccMaximumPhaseErrorPerSymbolTrace,
                    _phaseUnitsChecker,
                    CreateUplinkOrSidelinkTraceStateChecker()),
                    new List<IRepeatedAttributesCollection>());
        }

        /// <summary>
        /// The carrier instance holds two waveform attributes, the emissions trace and then the
        /// mask, each with its own dBc units checker and its own uplink-or-sidelink checker.
        /// AddRange keeps the emissions trace first in the group.
        /// </summary>
        private static IRepeatedAttributeGroup CreateInBandEmissionsTraceCarrierInstance(IRepeatedAttributesCollection parent, int index)
        {
            var traceAttributes = CreateWaveformTraceAttributes(
                    parent.IndexAttribute,
                    index,
                    Strings.ModAccIBETraceLabel,
                    AttributeTag.ModAcc_Trace_InBandEmissionsTrace.ToString(),
                    StaticModeOperations.FetchModAccInBandEmissionsTrace,
                    new DefaultMetricUnitsChecker(Units.DecibelRelativeToCarrier),
                    CreateUplinkOrSidelinkTraceStateChecker());
            // The mask shares the selector derivation with the trace, so both read the same
            // subblock and carrier.
            traceAttributes.AddRange(CreateWaveformTraceAttributes(
                    parent.IndexAttribute,
                    index,
                    LteStrings.ModAccInBandEmissionMaskPlotLabel,
                    AttributeTag.ModAcc_Trace_InBandEmissionsMaskTrace.ToString(),
                    StaticModeOperations.FetchModAccInBandEmissionsMaskTrace,
                    new DefaultMetricUnitsChecker(Units.DecibelRelativeToCarrier),
                    CreateUplinkOrSidelinkTraceStateChecker()));
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(
                traceAttributes,
                new List<IRepeatedAttributesCollection>());
        }

        /// <summary>
        /// The carrier instance holds three spectrum attributes in a fixed order: spectrum, upper
        /// mask, lower mask. Each has its own dBc units checker and its own uplink-or-sidelink
        /// checker.
        /// </summary>
        private static IRepeatedAttributeGroup CreateSpectralFlatnessTraceCarrierInstance(IRepeatedAttributesCollection parent, int index)
        {
            var traceAttributes = CreateSpectrumTraceAttributes(
                    parent.IndexAttribute,
                    index,
                    Strings.ModAccSpectralFlatnessTraceLabel,
                    AttributeTag.ModAcc_Trace_SpectralFlatness_SpectrumTrace.ToString(),
                    StaticModeOperations.FetchSpectralFlatnessSpectrumTrace,
                    new DefaultMetricUnitsChecker(Units.DecibelRelativeToCarrier),
                    CreateUplinkOrSidelinkTraceStateChecker());
            // Appended after the spectrum, so the upper mask is second in the group.
            traceAttributes.AddRange(CreateSpectrumTraceAttributes(
                    parent.IndexAttribute,
                    index,
                    LteStrings.ModAccSpectralFlatnessUpperMaskPlotLabel,
                    AttributeTag.ModAcc_Trace_SpectralFlatness_UpperMaskTrace.ToString(),
                    StaticModeOperations.FetchSpectralFlatnessUpperLimitTrace,
                    new DefaultMetricUnitsChecker(Units.DecibelRelativeToCarrier),
                    CreateUplinkOrSidelinkTraceStateChecker()));
            // The lower mask is appended last, third in the group.
            traceAttributes.AddRange(CreateSpectrumTraceAttributes(
                    parent.IndexAttribute,
                    index,
                    LteStrings.ModAccSpectralFlatnessLowerMaskPlotLabel,
                    AttributeTag.ModAcc_Trace_SpectralFlatness_LowerMaskTrace.ToString(),
                    StaticModeOperations.FetchSpectralFlatnessLowerLimitTrace,
                    new DefaultMetricUnitsChecker(Units.DecibelRelativeToCarrier),
                    CreateUplinkOrSidelinkTraceStateChecker()));
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(
                traceAttributes,
                new List<IRepeatedAttributesCollection>());
        }

        /// <summary>
        /// SRS uses the LTE bandwidth and uplink gate like PUSCH, but passes no legend labels, so
        /// the helper substitutes an empty sequence.
        /// </summary>
        private static IRepeatedAttributeGroup CreateSRSConstellationTraceCarrierInstance(IRepeatedAttributesCollection parent, int index)
        {
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(
                CreateConstellationTraceAttributes(
                    parent.IndexAttribute,
                    index,
                    Strings.ModAccSRSConstellationTraceLabel,
                    AttributeTag.ModAcc_Trace_SRS_ConstellationTrace.ToString(),
                    StaticModeOperations.FetchSRSConstellationTrace,
                    CreateBandwidthBasedUplinkTraceStateChecker(BandwidthType.LTEBandwidth)),
                new List<IRepeatedAttributesCollection>());
        }

        /// <summary>
        /// QPSK constellation, fetched by the PDSCH QPSK fetch and gated by the downlink checker,
        /// with no legend labels.
        /// </summary>
        private static IRepeatedAttributeGroup CreateQPSKConstellationTraceCarrierInstance(IRepeatedAttributesCollection parent, int index)
        {
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(
                CreateConstellationTraceAttributes(
                    parent.IndexAttribute,
                    index,
                    Strings.ModAccQPSKConstellationTraceLabel,
                    AttributeTag.ModAcc_Trace_QPSK_ConstellationTrace.ToString(),
                    StaticModeOperations.FetchPDSCHQPSKConstellationTrace,
                    CreateDownlinkTraceStateChecker()),
                new List<IRepeatedAttributesCollection>());
        }

        /// <summary>
        /// 16QAM constellation, fetched by the PDSCH 16QAM fetch and downlink only.
        /// </summary>
        private static IRepeatedAttributeGroup Create16QAMConstellationTraceCarrierInstance(IRepeatedAttributesCollection parent, int index)
        {
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(
                CreateConstellationTraceAttributes(
                    parent.IndexAttribute,
                    index,
                    Strings.ModAcc16QAMConstellationTraceLabel,
                    AttributeTag.ModAcc_Trace_16QAM_ConstellationTrace.ToString(),
                    StaticModeOperations.FetchPDSCH16QAMConstellationTrace,
                    CreateDownlinkTraceStateChecker()),
                new List<IRepeatedAttributesCollection>());
        }

        /// <summary>
        /// 64QAM constellation, fetched by the PDSCH 64QAM fetch and downlink only.
        /// </summary>
        private static IRepeatedAttributeGroup Create64QAMConstellationTraceCarrierInstance(IRepeatedAttributesCollection parent, int index)
        {
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(
                CreateConstellationTraceAttributes(
                    parent.IndexAttribute,
                    index,
                    Strings.ModAcc64QAMConstellationTraceLabel,
                    AttributeTag.ModAcc_Trace_64QAM_ConstellationTrace.ToString(),
                    StaticModeOperations.FetchPDSCH64QAMConstellationTrace,
                    CreateDownlinkTraceStateChecker()),
                new List<IRepeatedAttributesCollection>());
        }

        /// <summary>
        /// 256QAM constellation, fetched by the PDSCH 256QAM fetch and downlink only.
        /// </summary>
        private static IRepeatedAttributeGroup Create256QAMConstellationTraceCarrierInstance(IRepeatedAttributesCollection parent, int index)
        {
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(
                CreateConstellationTraceAttributes(
                    parent.IndexAttribute,
                    index,
                    Strings.ModAcc256QAMConstellationTraceLabel,
                    AttributeTag.ModAcc_Trace_256QAM_ConstellationTrace.ToString(),
                    StaticModeOperations.FetchPDSCH256QAMConstellationTrace,
                    CreateDownlinkTraceStateChecker()),
                new List<IRepeatedAttributesCollection>());
        }

        /// <summary>
        /// 1024QAM constellation, fetched by the PDSCH 1024QAM fetch and downlink only.
        /// </summary>
        private static IRepeatedAttributeGroup Create1024QAMConstellationTraceCarrierInstance(IRepeatedAttributesCollection parent, int index)
        {
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(
                CreateConstellationTraceAttributes(
                    parent.IndexAttribute,
                    index,
                    Strings.ModAcc1024QAMConstellationTraceLabel,
                    AttributeTag.ModAcc_Trace_1024QAM_ConstellationTrace.ToString(),
                    StaticModeOperations.FetchPDSCH1024QAMConstellationTrace,
                    CreateDownlinkTraceStateChecker()),
                new List<IRepeatedAttributesCollection>());
        }

        /// <summary>
        /// PDSCH constellation; its label comes from LteStrings rather than Strings, matching the
        /// label used for this trace in CreateMeasurementTraces.
        /// </summary>
        private static IRepeatedAttributeGroup CreatePDSCHConstellationTraceCarrierInstance(IRepeatedAttributesCollection parent, int index)
        {
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(
                CreateConstellationTraceAttributes(
                    parent.IndexAttribute,
                    index,
                    LteStrings.ModAccPDSCHConstellationTraceLabel,
                    AttributeTag.ModAcc_Trace_PDSCH_ConstellationTrace.ToString(),
                    StaticModeOperations.FetchPDSCHConstellationTrace,
                    CreateDownlinkTraceStateChecker()),
                new List<IRepeatedAttributesCollection>());
        }

        /// <summary>
        /// CSRS constellation, downlink only, with no legend labels.
        /// </summary>
        private static IRepeatedAttributeGroup CreateCSRSConstellationTraceCarrierInstance(IRepeatedAttributesCollection parent, int index)
        {
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(
                CreateConstellationTraceAttributes(
                    parent.IndexAttribute,
                    index,
                    Strings.ModAccCSRSConstellationTraceLabel,
                    AttributeTag.ModAcc_Trace_CSRS_ConstellationTrace.ToString(),
                    StaticModeOperations.FetchCSRSConstellationTrace,
                    CreateDownlinkTraceStateChecker()),
                new List<IRepeatedAttributesCollection>());
        }

        /// <summary>
        /// PBCH constellation, downlink only, with no legend labels.
        /// </summary>
        private static IRepeatedAttributeGroup CreatePBCHConstellationTraceCarrierInstance(IRepeatedAttributesCollection parent, int index)
        {
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(
                CreateConstellationTraceAttributes(
                    parent.IndexAttribute,
                    index,
                    Strings.ModAccPBCHConstellationTraceLabel,
                    AttributeTag.ModAcc_Trace_PBCH_ConstellationTrace.ToString(),
                    StaticModeOperations.FetchPBCHConstellationTrace,
                    CreateDownlinkTraceStateChecker()),
                new List<IRepeatedAttributesCollection>());
        }

        /// <summary>
        /// PCFICH constellation, downlink only, with no legend labels.
        /// </summary>
        private static IRepeatedAttributeGroup CreatePCFICHConstellationTraceCarrierInstance(IRepeatedAttributesCollection parent, int index)
        {
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(
                CreateConstellationTraceAttributes(
                    parent.IndexAttribute,
                    index,
                    Strings.ModAccPCFICHConstellationTraceLabel,
                    AttributeTag.ModAcc_Trace_PCFICH_ConstellationTrace.ToString(),
                    StaticModeOperations.FetchPCFICHConstellationTrace,
                    CreateDownlinkTraceStateChecker()),
                new List<IRepeatedAttributesCollection>());
        }

        /// <summary>
        /// PDCCH constellation, downlink only, with no legend labels.
        /// </summary>
        private static IRepeatedAttributeGroup CreatePDCCHConstellationTraceCarrierInstance(IRepeatedAttributesCollection parent, int index)
        {
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(
                CreateConstellationTraceAttributes(
                    parent.IndexAttribute,
                    index,
                    Strings.ModAccPDCCHConstellationTraceLabel,
                    AttributeTag.ModAcc_Trace_PDCCH_ConstellationTrace.ToString(),
                    StaticModeOperations.FetchPDCCHConstellationTrace,
                    CreateDownlinkTraceStateChecker()),
                new List<IRepeatedAttributesCollection>());
        }

        /// <summary>
        /// PHICH constellation, downlink only, with no legend labels.
        /// </summary>
        private static IRepeatedAttributeGroup CreatePHICHConstellationTraceCarrierInstance(IRepeatedAttributesCollection parent, int index)
        {
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(
                CreateConstellationTraceAttributes(
                    parent.IndexAttribute,
                    index,
                    Strings.ModAccPHICHConstellationTraceLabel,
                    AttributeTag.ModAcc_Trace_PHICH_ConstellationTrace.ToString(),
                    StaticModeOperations.FetchPHICHConstellationTrace,
                    CreateDownlinkTraceStateChecker()),
                new List<IRepeatedAttributesCollection>());
        }

        /// <summary>
        /// PSS constellation, downlink only, with no legend labels.
        /// </summary>
        private static IRepeatedAttributeGroup CreatePSSConstellationTraceCarrierInstance(IRepeatedAttributesCollection parent, int index)
        {
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(
                CreateConstellationTraceAttributes(
                    parent.IndexAttribute,
                    index,
                    Strings.ModAccPSSConstellationTraceLabel,
                    AttributeTag.ModAcc_Trace_PSS_ConstellationTrace.ToString(),
                    StaticModeOperations.FetchPSSConstellationTrace,
                    CreateDownlinkTraceStateChecker()),
                new List<IRepeatedAttributesCollection>());
        }

        /// <summary>
        /// SSS constellation, downlink only, with no legend labels.
        /// </summary>
        private static IRepeatedAttributeGroup CreateSSSConstellationTraceCarrierInstance(IRepeatedAttributesCollection parent, int index)
        {
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(
                CreateConstellationTraceAttributes(
                    parent.IndexAttribute,
                    index,
                    Strings.ModAccSSSConstellationTraceLabel,
                    AttributeTag.ModAcc_Trace_SSS_ConstellationTrace.ToString(),
                    StaticModeOperations.FetchSSSConstellationTrace,
                    CreateDownlinkTraceStateChecker()),
                new List<IRepeatedAttributesCollection>());
        }

        /// <summary>
        /// Builds the top level of every trace tree. Each call creates a new count and index pair,
        /// so no two traces share subblock attributes. The count is read-write and commit-only,
        /// selected by the signal key alone, with its range passed as 1 to int.MaxValue. The index
        /// is an enum whose choices dictionary holds only entry 0, with 0 passed as its value, and
        /// its selector adds the result key to the signal key. Each subblock instance is created
        /// through createInstanceDelegate.
        /// </summary>
        private static IRepeatedAttributesCollection CreateSubblockRepeatedAttributesCollection(RepeatedAttributesCollectionFactory.CreateInstanceDelegate createInstanceDelegate)
        {
            var numberOfSubblocks = AttributeFactory.CreateIntegerCoercibleAttribute(
                AttributeAccess.ReadWrite,
                UpdateBehavior.CommitOnly,
                ModeAttributes.NumberOfSubblocksId,
                new Dictionary<string, int>() { { SignalSpecifier, 0 } },
                true,
                false,
                "Number of Subblocks",
                AttributeTag.ModAcc_Trace_NumberofSubblocks.ToString(),
                SubblockFolder,
                new DefaultStateChecker(),
                1,
                new DefaultMetricUnitsChecker(Units.None),
                new Range(1, int.MaxValue),
                true
                );

            // The index attribute passed here is what subblock instances later read as
            // parent.IndexAttribute. Its signal and result keys therefore become the base of every
            // carrier-level and subblock-level selector below it.
            return RepeatedAttributesCollectionFactory.CreateRepeatedAttributesCollection(
                numberOfSubblocks,
                AttributeFactory.CreateEnumAttribute(
                    AttributeAccess.ReadWrite,
                    UpdateBehavior.DriverSideAndIviDriverProperty,
                    0,
                    new Dictionary<string, int>() { { SignalSpecifier, 0 }, { ResultSpecifier, 0 } },
                    false,
                    false,
                    "Subblock Index",
                    AttributeTag.ModAcc_Trace_SubblockIndex.ToString(),
                    SubblockFolder,
                    new DefaultStateChecker(),
                    new Dictionary<long, string> { { 0, "0" } },
                    0, true,
                    false),
                createInstanceDelegate);
        }

        /// <summary>
        /// The result is a list holding exactly one collection, because
        /// CreateRepeatedAttributeGroup takes a list of child collections. The carrier count
        /// selector holds the signal key and this subblock index. The carrier index selector also
        /// holds the result key and becomes parent.IndexAttribute for each carrier instance.
        /// </summary>
        private static List<IRepeatedAttributesCollection> CreateCarrierRepeatedAttributesCollection(int index, RepeatedAttributesCollectionFactory.CreateInstanceDelegate createCarrierInstance)
        {
            var carrierCollectionList = new List<IRepeatedAttributesCollection>();

            // The carrier count and carrier index are built just like their subblock counterparts:
            // a range passed as 1 to int.MaxValue, a single-choice index at 0, and the carrier
            // folder. The difference is the extra subblock key set to index.
            carrierCollectionList.Add(
                RepeatedAttributesCollectionFactory.CreateRepeatedAttributesCollection(
                    AttributeFactory.CreateIntegerCoercibleAttribute(
                        AttributeAccess.ReadWrite,
                        UpdateBehavior.CommitOnly,
                        3145743,
                        new Dictionary<string, int>() { { SignalSpecifier, 0 }, { SubblockSpecifier, index } },
                        true,
                        false,
                        "Number of Component Carriers",
                        AttributeTag.ModAcc_Trace_ComponentCarrier_NumberofComponentCarriers.ToString(),
                        CarrierFolder,
                        new DefaultStateChecker(),
                        1,
                        new DefaultMetricUnitsChecker(Units.None),
                        new Range(1, int.MaxValue),
                        true),
                    AttributeFactory.CreateEnumAttribute(
                        AttributeAccess.ReadWrite,
                        UpdateBehavior.DriverSideAndIviDriverProperty,
                        0,
                        new Dictionary<string, int>() { { SignalSpecifier, 0 }, { ResultSpecifier, 0 }, { SubblockSpecifier, index } },
                        false,
                        false,
                        "Component Carrier Index",
                        AttributeTag.ModAcc_Trace_ComponentCarrier_CarrierIndex.ToString(),
                        CarrierFolder,
                        new DefaultStateChecker(),
                        new Dictionary<long, string> { { 0, "0" } },
                        0,
                        true,
                        false),
                    createCarrierInstance));

            return carrierCollectionList;
        }

        /// <summary>
        /// Null legend labels are replaced with an empty sequence, so the factory never receives
        /// null; only PUSCH, NPUSCH and PSSCH pass labels. The selector is the parent index
        /// attribute's keys plus the carrier key for index. The same dictionary goes to the
        /// attribute and to its SubblockCarrierSelectorStringsBuilder. A one-element list is
        /// returned so callers can hand it straight to CreateRepeatedAttributeGroup.
        /// </summary>
        private static List<IDriverAttribute> CreateConstellationTraceAttributes(
            IDriverAttribute parentIndexAttribute,
            int index,
            string label,
            string traceTag,
            AttributeFactory.FetchComplexTraceArrayDelegate fetchcomplexTraceArrayDelegate,
            IStateChecker stateChecker,
            IEnumerable<string> plotLegendLabels = null)
        {
            plotLegendLabels = plotLegendLabels ?? Enumerable.Empty<string>();

            var selectorStringDict = AttributeUtility.AppendSelectorString(parentIndexAttribute, CarrierSpecifier, index);
            var attributeList = new List<IDriverAttribute>();

            var constellationTrace = AttributeFactory.CreateComplexSingleArrayAttribute(
                AttributeAccess.ReadOnly,
                UpdateBehavior.CommitOnly,
                0,
                selectorStringDict,
                true,
                label,
                traceTag,
                CarrierFolder,
                stateChecker,
                new SubblockCarrierSelectorStringsBuilder(selectorStringDict),
                fetchcomplexTraceArrayDelegate,
                new DefaultMetricUnitsChecker(Units.None),
                plotLegendLabels);

            attributeList.Add(constellationTrace);
            return attributeList;
        }

        /// <summary>
        /// Subblock-level counterpart of the constellation helper. It adds the subblock key instead
        /// of the carrier key, files the attribute under the subblock folder, and takes the units
        /// checker, unit and legend labels from the caller.
        /// </summary>
        private static List<IDriverAttribute> CreateXYArrayAttributes(IDriverAttribute parentIndexAttribute, int index, string label, string traceTag, AttributeFactory.FetchPointArrayDelegate fetchPointArrayDelegate, IUnitsChecker unitsChecker, IStateChecker stateChecker, Units unit, IEnumerable<string> plotLegendLabels)
        {
            var selectorStringDict = AttributeUtility.AppendSelectorString(parentIndexAttribute, SubblockSpecifier, index);
            var attributeList = new List<IDriverAttribute>();

            var trace = AttributeFactory.CreatePointWaveformArrayAttribute(
                AttributeAccess.ReadOnly,
                UpdateBehavior.CommitOnly,
                0,
                selectorStringDict,
                true,
                label,
                traceTag,
                SubblockFolder,
                stateChecker,
                new SubblockCarrierSelectorStringsBuilder(selectorStringDict),
                fetchPointArrayDelegate,
                unitsChecker,
                unit,
                plotLegendLabels);

            attributeList.Add(trace);
            return attributeList;
        }

        /// <summary>
        /// Shared by every per-subcarrier, per-slot and per-symbol trace and by in-band emissions.
        /// The carrier key is added to the parent's selector. The caller chooses the units checker
        /// and state checker, while Units.VirtualDecibel and NaN are passed unchanged for every
        /// trace built here.
        /// </summary>
        private static List<IDriverAttribute> CreateWaveformTraceAttributes(IDriverAttribute parentIndexAttribute, int index, string label, string traceTag, AttributeFactory.FetchAnalogWaveformDelegate fetchAnalogWaveformDelegate, IUnitsChecker unitsChecker, IStateChecker stateChecker)
        {
            var selectorStringDict = AttributeUtility.AppendSelectorString(parentIndexAttribute, CarrierSpecifier, index);
            var attributeList = new List<IDriverAttribute>();

            var trace = AttributeFactory.CreateFloatWaveformAttribute(
                AttributeAccess.ReadOnly,
                UpdateBehavior.CommitOnly,
                0,
                selectorStringDict,
                true,
                label,
                traceTag,
                CarrierFolder,
                stateChecker,
                fetchAnalogWaveformDelegate,
                unitsChecker,
                Units.VirtualDecibel,
                System.Double.NaN);

            attributeList.Add(trace);
            return attributeList;
        }

        /// <summary>
        /// Used only by spectral flatness, once each for the spectrum, the upper mask and the lower
        /// mask. The selector is derived as in the waveform helper. Like that helper and unlike the
        /// constellation and point-array helpers, it passes no
        /// SubblockCarrierSelectorStringsBuilder.
        /// </summary>
        private static List<IDriverAttribute> CreateSpectrumTraceAttributes(IDriverAttribute parentIndexAttribute, int index, string label, string traceTag, AttributeFactory.FetchSpectrumDelegate fetchSpectrumDelegate, IUnitsChecker unitsChecker, IStateChecker stateChecker)
        {
            var selectorStringDict = AttributeUtility.AppendSelectorString(parentIndexAttribute, CarrierSpecifier, index);
            var attributeList = new List<IDriverAttribute>();

            var spectrumTrace = AttributeFactory.CreateFloatSpectrumAttribute(
                AttributeAccess.ReadOnly,
                UpdateBehavior.CommitOnly,
                0,
                selectorStringDict,
                true,
                label,
                traceTag,
                CarrierFolder,
                stateChecker,
                fetchSpectrumDelegate,
                unitsChecker);

            attributeList.Add(spectrumTrace);
            return attributeList;
        }

        /// <summary>
        /// Returns the measurement enabled, all traces enabled and link direction attributes in
        /// that order, looked up by tag in the mode attributes. The same list instance is given to
        /// every trace built in one call.
        /// </summary>
        private static IEnumerable<IDriverAttribute> CreateAttributesDeterminingTraceAvailability(IEnumerable<IDriverAttribute> modeAttributes)
        {
            return new List<IDriverAttribute>
            {
                AttributeUtility.GetAttributeFromTag(modeAttributes, _measurementEnabledTag),
                AttributeUtility.GetAttributeFromTag(modeAttributes, _measurementTraceEnabledTag),
                AttributeUtility.GetAttributeFromTag(modeAttributes, _linkDirectionTag),
            };
        }

        /// <summary>
        /// Each call returns a new checker built from the measurement enabled and all traces
        /// enabled tags. Every direction-specific checker below starts from one of these, so every
        /// trace built here depends on both tags.
        /// </summary>
        private static MeasurementTraceStateChecker CreateMeasurementTraceStateChecker()
        {
            return new MeasurementTraceStateChecker(_measurementEnabledTag, _measurementTraceEnabledTag);
        }

        /// <summary>
        /// Combines the measurement checker with an uplink-only direction checker. Within this
        /// class it is called only from the bandwidth-based checker, which nests it.
        /// </summary>
        private static IStateChecker CreateUplinkTraceStateChecker()
        {
            return new VisibilityStateChecker(
                new List<IStateChecker>
                {
                    CreateMeasurementTraceStateChecker(),
                    new LinkDirectionStateChecker(_linkDirectionTag, RFmxLinkDirection.Uplink),
                });
        }

        /// <summary>
        /// Measurement checker plus a downlink-only direction checker. It is used by PDSCH, the
        /// QPSK to 1024QAM constellations and the CSRS, PBCH, PCFICH, PDCCH, PHICH, PSS and SSS
        /// constellations.
        /// </summary>
        private static IStateChecker CreateDownlinkTraceStateChecker()
        {
            return new VisibilityStateChecker(
                new List<IStateChecker>
                {
                    CreateMeasurementTraceStateChecker(),
                    new LinkDirectionStateChecker(_linkDirectionTag,RFmxLinkDirection.Downlink),
                });
        }

        /// <summary>
        /// Measurement checker plus a sidelink-only direction checker; only the PSSCH constellation
        /// uses it.
        /// </summary>
        private static IStateChecker CreateSidelinkTraceStateChecker()
        {
            return new VisibilityStateChecker(
                new List<IStateChecker>
                {
                    CreateMeasurementTraceStateChecker(),
                    new LinkDirectionStateChecker(_linkDirectionTag,RFmxLinkDirection.Sidelink),
                });
        }

        /// <summary>
        /// Uses the list overload of LinkDirectionStateChecker with uplink and sidelink. It gates
        /// the maximum EVM, magnitude error, phase error, in-band emissions and spectral flatness
        /// attributes.
        /// </summary>
        private static IStateChecker CreateUplinkOrSidelinkTraceStateChecker()
        {
            return new VisibilityStateChecker(
                new List<IStateChecker>
                {
                    CreateMeasurementTraceStateChecker(),
                    new LinkDirectionStateChecker(_linkDirectionTag,new List<RFmxLinkDirection>{RFmxLinkDirection.Uplink, RFmxLinkDirection.Sidelink}),
                });
        }

        /// <summary>
        /// List overload with uplink and downlink; only maximum frequency error per slot uses it.
        /// </summary>
        private static IStateChecker CreateUplinkOrDownlinkTraceStateChecker()
        {
            return new VisibilityStateChecker(
                new List<IStateChecker>
                {
                    CreateMeasurementTraceStateChecker(),
                    new LinkDirectionStateChecker(_linkDirectionTag,new List<RFmxLinkDirection>{RFmxLinkDirection.Uplink, RFmxLinkDirection.Downlink}),
                });
        }

        /// <summary>
        /// Puts the component carrier bandwidth checker first, then a nested uplink checker that
        /// itself contains the measurement checker. PUSCH, SRS and subblock in-band emissions pass
        /// BandwidthType.LTEBandwidth, while NPUSCH passes BandwidthType.NBIoTBandwidth. Changing
        /// the type argument at a call site therefore moves that trace between the two bandwidth
        /// configurations without touching its direction gate.
        /// </summary>
        private static IStateChecker CreateBandwidthBasedUplinkTraceStateChecker(BandwidthType bandwidthType)
        {
            return new VisibilityStateChecker(
                new List<IStateChecker>
                {
                    new CCBandwidthBasedVisibilityStateChecker(_componentCarrierBandwidthAtFirstSubblockFirstCarrierTag, bandwidthType),
                    CreateUplinkTraceStateChecker(),
                });
        }
    }
}
