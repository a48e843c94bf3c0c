/*
 * Builds the read-only tree of LTE modulation-accuracy result attributes. The tree has a repeated
 * collection of subblocks, and each subblock holds its own results plus a nested repeated
 * collection of component carriers with per-carrier results. CreateResultsCollections is the entry
 * point. Each repeated collection pairs a count attribute and an index attribute with a delegate,
 * CreateSubblockResultsInstance or CreateCarrierResultsInstance, which builds one group for a
 * given parent and index. Every attribute gets a state checker built from the measurement-enabled
 * tag. Many also depend on the link-direction tag, and some on the bandwidth of the first carrier
 * of the first subblock. The only shared state is the constant folder names and the two static tag
 * strings; checkers and lists are rebuilt on every call.
 */
using System.Collections.Generic;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn;
using NationalInstruments.InstrumentFramework.RFmx.Lte.Internal;

namespace NationalInstruments.InstrumentFramework.RFmx.Lte.ModAcc.Internal
{
    /// <summary>
    /// Static holder of builder methods with no mutable state. Nested groups are produced on demand
    /// by the two instance delegates passed into the collection factories. They are not built up
    /// front in CreateResultsCollections.
    /// </summary>
    internal static class MeasurementResultsCollections
    {
        #region Constants
        /// <summary>
        /// Folder name given to the subblock count and index attributes and to both subblock-level
        /// results. Changing it moves all of them together.
        /// </summary>
        private const string SubblockFolder = "Subblock";
        /// <summary>
        /// Folder name shared by the carrier count and index attributes and by every per-carrier
        /// result built in CreateCarrierResults.
        /// </summary>
        private const string CarrierFolder = "Carrier";
        /// <summary>
        /// Tag string of the measurement-enabled setting, computed once when the type initializes.
        /// Every MeasurementResultStateChecker built here receives it. Every attribute in the tree
        /// ends up with a checker that includes one, either directly or through the uplink,
        /// downlink and sidelink factories.
        /// </summary>
        private static readonly string _measurementEnabledTag = AttributeTag.ModAcc_MeasurementEnabled.ToString();
        /// <summary>
        /// Tag string of the link-direction setting. It is read by each LinkDirectionStateChecker
        /// created below, both the single-direction ones in the factory methods and the
        /// uplink-or-sidelink one in CreateCarrierResults.
        /// </summary>
        private static readonly string _linkDirectionTag = AttributeTag.LinkDirection.ToString();
        #endregion

        #region Public Methods
        /// <summary>
        /// Returns a list with exactly one collection, the repeated subblock collection. The
        /// carrier level is not built here. It is reached through CreateSubblockResultsInstance,
        /// which the collection invokes per subblock index, and that in turn nests the carrier
        /// collection built by CreateCarrierResultsGroup.
        /// </summary>
        public static IEnumerable<IRepeatedAttributesCollection> CreateResultsCollections()
        {
            // One checker instance is shared by the subblock count attribute and the subblock
            // index attribute, so both follow the same measurement-enabled state.
            var measurementStateChecker = CreateMeasurementResultsStateChecker();
            // The list type allows more top-level collections. The code adds only the subblock
            // collection.
            var resultCollections = new List<IRepeatedAttributesCollection>();

            // Collection arguments in order: the count attribute, the index attribute, then the
            // delegate that builds one subblock group for an index. The count is an integer
            // coercible attribute with a Range of 1 to int.MaxValue and a default of 1, so its
            // lowest accepted value is one subblock. The index is an enum attribute with
            // attributeId 0, Immediate update behavior, coerce false, and a single initial entry
            // mapping 0 to "0" with default 0. It is addressed by the LTESignal and LTEResult
            // property names.
            resultCollections.Add(
                RepeatedAttributesCollectionFactory.CreateRepeatedAttributesCollection(
                    AttributeFactory.CreateIntegerCoercibleAttribute(
                        accessType: AttributeAccess.ReadOnly,
                        updateBehavior: UpdateBehavior.SessionLowLevel,
                        attributeId: ModeAttributes.NumberOfSubblocksId,
                        attributeIdsByPropertyNames: new Dictionary<string, int> { { "LTESignal", 0 } },
                        coerce: true,
                        readFromDevice: true,
                        displayName: "Number of Subblocks",
                        tag: AttributeTag.ModAcc_Result_NumberofSubblocks.ToString(),
                        folder: SubblockFolder,
                        stateChecker: measurementStateChecker,
                        defaultValue: 1,
                        unitsChecker: new DefaultMetricUnitsChecker(Units.Unknown),
                        checker: new Range(minimum: 1, maximum: int.MaxValue),
                        lowCurrentCheck: true),
                    AttributeFactory.CreateEnumAttribute<long>(
                        accessType: AttributeAccess.ReadOnly,
                        updateBehavior: UpdateBehavior.Immediate,
                        attributeId: 0,
                        attributeIdsByPropertyNames: new Dictionary<string, int>
                        {
                            {"LTESignal", 0 },
                            {"LTEResult", 0 }
                        },
                        coerce: false,
                        readFromDevice: true,
                        displayName: "Subblock Index",
                        tag: AttributeTag.ModAcc_Result_SubblockIndex.ToString(),
                        folder: SubblockFolder,
                        stateChecker: measurementStateChecker,
                        valuesById: new Dictionary<long, string> { { 0L, "0" } },
                        defaultValue: 0L,
                        true,
                        false),
                    CreateSubblockResultsInstance));

            // The returned list holds only factory output. No attribute has been read at this
            // point.
            return resultCollections;
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Builds the group for one subblock by combining the subblock-level results with that
        /// subblock's child collections. Example: for index 1, the two subblock results are
        /// addressed with LTEsubblockResult 1, and the single child is a carrier collection whose
        /// count attribute is addressed with LTEsubblock 1. The same index feeds both halves, so
        /// the results and the carriers of a group always belong to the same subblock.
        /// </summary>
        public static IRepeatedAttributeGroup CreateSubblockResultsInstance(IRepeatedAttributesCollection parent, int index)
        {
            // Subblock attributes first; the index alone selects which subblock they read.
            var attributes = CreateSubblockResults(index);
            // Children are the nested repeated collections. Here that is the carrier collection
            // produced through CreateSubblockResultsCollections.
            var children = CreateSubblockResultsCollections(parent, index);
            // Attributes and children are joined into one group, which the subblock collection
            // holds for this index.
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(attributes, children);
        }

        /// <summary>
        /// Builds the group for one component carrier. The parent collection's IndexAttribute is
        /// passed to CreateCarrierResults, so every carrier attribute name is derived from it
        /// together with this carrier's index. Carriers are the leaves of the tree.
        /// </summary>
        public static IRepeatedAttributeGroup CreateCarrierResultsInstance(IRepeatedAttributesCollection parent, int index)
        {
            // The parent collection's index attribute drives naming here. Subblock results are
            // named differently, through a property-name map built only from the index.
            var attributes = CreateCarrierResults(parent.IndexAttribute, index);
            // A carrier has no nested collections. It gets an empty list with capacity 0 rather
            // than null, and the group factory receives it.
            var children = new List<IRepeatedAttributesCollection>(0);
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(attributes, children);
        }

        /// <summary>
        /// Creates the results reported once per subblock. Both are addressed through the
        /// attributeIdsByPropertyNames map with LTESignal 0, LTEResult 0 and LTEsubblockResult set
        /// to the subblock index. Both share one combined checker, so they appear or disappear
        /// together.
        /// </summary>
        private static List<IDriverAttribute> CreateSubblockResults(int index)
        {
            var measurementStateChecker = CreateMeasurementResultsStateChecker();
            // Uplink checker: measurement enabled combined with the Uplink link direction, as
            // built in CreateUplinkResultsStateChecker.
            var uplinkStateChecker = CreateUplinkResultsStateChecker();
            // Combines an LTE-bandwidth check with the uplink checker. The bandwidth check reads
            // the component-carrier bandwidth at the first subblock's first carrier. That tag is
            // the same for every subblock index, so all subblocks share one bandwidth condition.
            var subblockResultStateChecker = new VisibilityStateChecker(
                new List<IStateChecker>()
                {
                    new CCBandwidthBasedVisibilityStateChecker(AttributeTag.ComponentCarrier_BandwidthAtFirstSubblockFirstCarrier.ToString(),BandwidthType.LTEBandwidth),
                    uplinkStateChecker
                });
            // The order in which attributes are added is the order the group receives them.
            var attributes = new List<IDriverAttribute>();
            // Subblock in-band emission margin in decibels. The default is NaN and the range
            // checker spans negative to positive infinity, so no finite value is rejected. The
            // value is shown fixed with 2 significant digits.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                accessType: AttributeAccess.ReadOnly,
                updateBehavior: UpdateBehavior.SessionLowLevel,
                attributeId: 3162174,
                attributeIdsByPropertyNames: new Dictionary<string, int>
                { { "LTESignal", 0 },
                  { "LTEResult", 0 },
                  { "LTEsubblockResult",  index } },
                coerce: true,
                readFromDevice: true,
                displayName: "Subblock In-Band Emission Margin",
                tag: AttributeTag.ModAcc_Results_Uplink_SubblockInBandEmissionMargin.ToString(),
                folder: SubblockFolder,
                stateChecker: subblockResultStateChecker,
                defaultValue: double.NaN,
                unitsChecker: new DefaultMetricUnitsChecker(Units.Decibels),
                checker: new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                precision: 2,
                doubleFormattingMode: DoubleFormattingMode.FixedWithSignificantDigits,
                lowCurrentCheck: true));

            // Subblock mean I/Q origin offset in dBc. It uses the same address map, default, range
            // and formatting as the margin above. The carrier-level I/Q origin offset further down
            // is gated only by the measurement checker, whereas this one also needs uplink and LTE
            // bandwidth.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                accessType: AttributeAccess.ReadOnly,
                updateBehavior: UpdateBehavior.SessionLowLevel,
                attributeId: 3162175,
                attributeIdsByPropertyNames: new Dictionary<string, int>
                { { "LTESignal", 0 },
                  { "LTEResult", 0 },
                  { "LTEsubblockResult",  index } },
                coerce: true,
                readFromDevice: true,
                displayName: "Subblock Mean I/Q Origin Offset",
                tag: AttributeTag.ModAcc_Results_SubblockMeanIQOriginOffset.ToString(),
                folder: SubblockFolder,
                stateChecker: subblockResultStateChecker,
                defaultValue: double.NaN,
                unitsChecker: new DefaultMetricUnitsChecker(Units.dBc),
                checker: new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                precision: 2,
                doubleFormattingMode: DoubleFormattingMode.FixedWithSignificantDigits,
                lowCurrentCheck: true));
            // Two attributes per subblock. A new attribute here must also receive the
            // LTEsubblockResult index, or it would not vary by subblock.
            return attributes;
        }

        /// <summary>
        /// Creates the per-carrier results for one carrier. Each attribute name comes from
        /// AttributeUtility.AppendSelectorString with the parent index attribute, the selector
        /// "LTEcarrierResult" and the carrier index. Results are grouped by link direction and
        /// bandwidth type through shared checker instances created once per call. Every double
        /// result defaults to NaN with an unbounded range. Every integer result defaults to 0 with
        /// a range from int.MinValue to int.MaxValue.
        /// </summary>
        private static List<IDriverAttribute> CreateCarrierResults(IDriverAttribute parentIndexAttribute, int index)
        {
            // Measurement-only checker, used by the results that apply to every link direction:
            // composite EVM, magnitude and phase errors, frequency error, I/Q impairments and time
            // offset.
            var measurementStateChecker = CreateMeasurementResultsStateChecker();
            // Uplink checker, used directly only by one spectral flatness result. It is also
            // embedded in the NB-IoT and LTE uplink checkers below.
            var uplinkStateChecker = CreateUplinkResultsStateChecker();
            // Downlink checker, used by the PDSCH, synchronization, control channel,
            // reference-signal power and cell ID results near the end.
            var downlinkStateChecker = CreateDownlinkResultsStateChecker();
            // Sidelink checker, used by the PSSCH EVM and power results.
            var sidelinkStateChecker = CreateSidelinkResultsStateChecker();
            // NB-IoT uplink results: an NB-IoT bandwidth check on the first subblock's first
            // carrier combined with the uplink checker. Used by the NPUSCH results.
            var NBIoTResultStateChecker = new VisibilityStateChecker(
                new List<IStateChecker>()
                {
                    new CCBandwidthBasedVisibilityStateChecker(AttributeTag.ComponentCarrier_BandwidthAtFirstSubblockFirstCarrier.ToString(),BandwidthType.NBIoTBandwidth),
                    uplinkStateChecker
                });
            // LTE uplink results: the same structure as the NB-IoT checker but checking LTE
            // bandwidth. Used by the PUSCH, SRS and symbol clock error results.
            var ResultsLteStateChecker = new VisibilityStateChecker(
                new List<IStateChecker>()
                {
                    new CCBandwidthBasedVisibilityStateChecker(AttributeTag.ComponentCarrier_BandwidthAtFirstSubblockFirstCarrier.ToString(),BandwidthType.LTEBandwidth),
                    uplinkStateChecker
                });
            // Results shared by uplink and sidelink. A single LinkDirectionStateChecker receives
            // both Sidelink and Uplink in its list and is combined with the measurement checker.
            var uplinkOrSidelinkStateChecker = new VisibilityStateChecker(
                new List<IStateChecker>()
                {
                    measurementStateChecker,
                    new LinkDirectionStateChecker(_linkDirectionTag, new List<RFmxLinkDirection> { RFmxLinkDirection.Sidelink, RFmxLinkDirection.Uplink })
                });

            // Results are added in a fixed order. Reordering changes only the order the carrier
            // group receives them.
            var attributes = new List<IDriverAttribute>();

            // Mean RMS composite EVM. Its units checker is tied to the attribute tagged
            // ModAcc_EVMUnit, so the unit follows that setting rather than being fixed. The value
            // is shown fixed with 2 significant digits.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                accessType: AttributeAccess.ReadOnly,
                updateBehavior: UpdateBehavior.SessionLowLevel,
                attributeId: 3162127,
                attributeName: AttributeUtility.AppendSelectorString(parentIndexAttribute, "LTEcarrierResult", index),
                coerce: true,
                readFromDevice: true,
                displayName: "Mean RMS Composite EVM",
                tag: AttributeTag.ModAcc_Results_MeanRMSCompositeEVM.ToString(),
                folder: CarrierFolder,
                stateChecker: measurementStateChecker,
                defaultValue: double.NaN,
                unitsChecker: new EVMUnitsChecker(AttributeTag.ModAcc_EVMUnit.ToString()),
                checker: new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                precision: 2,
                doubleFormattingMode: DoubleFormattingMode.FixedWithSignificantDigits,
                lowCurrentCheck: true));

            // Maximum peak composite EVM, configured the same way as the mean, with the same
            // EVM-unit checker and measurement-only gating.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                accessType: AttributeAccess.ReadOnly,
                updateBehavior: UpdateBehavior.SessionLowLevel,
                attributeId: 3162128,
                attributeName: AttributeUtility.AppendSelectorString(parentIndexAttribute, "LTEcarrierResult", index),
                coerce: true,
                readFromDevice: true,
                displayName: "Maximum Peak Composite EVM",
                tag: AttributeTag.ModAcc_Results_MaximumPeakCompositeEVM.ToString(),
                folder: CarrierFolder,
                stateChecker: measurementStateChecker,
                defaultValue: double.NaN,
                unitsChecker: new EVMUnitsChecker(AttributeTag.ModAcc_EVMUnit.ToString()),
                checker: new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                precision: 2,
                doubleFormattingMode: DoubleFormattingMode.FixedWithSignificantDigits,
                lowCurrentCheck: true));

            // Slot index of the composite EVM peak. As an integer it takes a
            // DefaultIntegerRangeChecker over the full int range, has no unit, and takes no
            // precision or formatting arguments.
            attributes.Add(AttributeFactory.CreateIntegerAttribute(
                accessType: AttributeAccess.ReadOnly,
                updateBehavior: UpdateBehavior.SessionLowLevel,
                attributeId: 3162131,
                attributeName: AttributeUtility.AppendSelectorString(parentIndexAttribute, "LTEcarrierResult", index),
                coerce: true,
                readFromDevice: true,
                displayName: "Peak Composite EVM Slot Index",
                tag: AttributeTag.ModAcc_Results_PeakCompositeEVMSlotIndex.ToString(),
                folder: CarrierFolder,
                stateChecker: measurementStateChecker,
                defaultValue: 0,
                unitsChecker: new DefaultMetricUnitsChecker(Units.Unknown),
                checker: new DefaultIntegerRangeChecker(int.MinValue, int.MaxValue),
                lowCurrentCheck: true));

            // Symbol index of the same peak. It uses the same integer configuration as the slot
            // index above.
            attributes.Add(AttributeFactory.CreateIntegerAttribute(
                accessType: AttributeAccess.ReadOnly,
                updateBehavior: UpdateBehavior.SessionLowLevel,
                attributeId: 3162132,
                attributeName: AttributeUtility.AppendSelectorString(parentIndexAttribute, "LTEcarrierResult", index),
                coerce: true,
                readFromDevice: true,
                displayName: "Peak Composite EVM Symbol Index",
                tag: AttributeTag.ModAcc_Results_PeakCompositeEVMSymbolIndex.ToString(),
                folder: CarrierFolder,
                stateChecker: measurementStateChecker,
                defaultValue: 0,
                unitsChecker: new DefaultMetricUnitsChecker(Units.Unknown),
                checker: new DefaultIntegerRangeChecker(int.MinValue, int.MaxValue),
                lowCurrentCheck: true));

            // Subcarrier index of the same peak, completing the slot, symbol and subcarrier
            // location triple.
            attributes.Add(AttributeFactory.CreateIntegerAttribute(
                accessType: AttributeAccess.ReadOnly,
                updateBehavior: UpdateBehavior.SessionLowLevel,
                attributeId: 3162133,
                attributeName: AttributeUtility.AppendSelectorString(parentIndexAttribute, "LTEcarrierResult", index),
                coerce: true,
                readFromDevice: true,
                displayName: "Peak Composite EVM Subcarrier Index",
                tag: AttributeTag.ModAcc_Results_PeakCompositeEVMSubcarrierIndex.ToString(),
                folder: CarrierFolder,
                stateChecker: measurementStateChecker,
                defaultValue: 0,
                unitsChecker: new DefaultMetricUnitsChecker(Units.Unknown),
                checker: new DefaultIntegerRangeChecker(int.MinValue, int.MaxValue),
                lowCurrentCheck: true));

            // Mean RMS composite magnitude error. It uses the EVM-unit checker rather than a fixed
            // unit, like the EVM results.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                accessType: AttributeAccess.ReadOnly,
                updateBehavior: UpdateBehavior.SessionLowLevel,
                attributeId: 3162170,
                attributeName: AttributeUtility.AppendSelectorString(parentIndexAttribute, "LTEcarrierResult", index),
                coerce: true,
                readFromDevice: true,
                displayName: "Mean RMS Composite Magnitude Error",
                tag: AttributeTag.ModAcc_Results_MeanRMSCompositeMagnitudeError.ToString(),
                folder: CarrierFolder,
                stateChecker: measurementStateChecker,
                defaultValue: double.NaN,
                unitsChecker: new EVMUnitsChecker(AttributeTag.ModAcc_EVMUnit.ToString()),
                checker: new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                precision: 2,
                doubleFormattingMode: DoubleFormattingMode.FixedWithSignificantDigits,
                lowCurrentCheck: true));

            // Maximum peak composite magnitude error, with the same EVM-unit checker and
            // measurement gating as the mean.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                accessType: AttributeAccess.ReadOnly,
                updateBehavior: UpdateBehavior.SessionLowLevel,
                attributeId: 3162171,
                attributeName: AttributeUtility.AppendSelectorString(parentIndexAttribute, "LTEcarrierResult", index),
                coerce: true,
                readFromDevice: true,
                displayName: "Maximum Peak Composite Magnitude Error",
                tag: AttributeTag.ModAcc_Results_MaximumPeakCompositeMagnitudeError.ToString(),
                folder: CarrierFolder,
                stateChecker: measurementStateChecker,
                defaultValue: double.NaN,
                unitsChecker: new EVMUnitsChecker(AttributeTag.ModAcc_EVMUnit.ToString()),
                checker: new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                precision: 2,
                doubleFormattingMode: DoubleFormattingMode.FixedWithSignificantDigits,
                lowCurrentCheck: true));

            // Mean RMS composite phase error. Unlike the magnitude error, it is fixed to degrees
            // through DefaultMetricUnitsChecker.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                accessType: AttributeAccess.ReadOnly,
                updateBehavior: UpdateBehavior.SessionLowLevel,
                attributeId: 3162172,
                attributeName: AttributeUtility.AppendSelectorString(parentIndexAttribute, "LTEcarrierResult", index),
                coerce: true,
                readFromDevice: true,
                displayName: "Mean RMS Composite Phase Error",
                tag: AttributeTag.ModAcc_Results_MeanRMSCompositePhaseError.ToString(),
                folder: CarrierFolder,
                stateChecker: measurementStateChecker,
                defaultValue: double.NaN,
                unitsChecker: new DefaultMetricUnitsChecker(Units.Degrees),
                checker: new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                precision: 2,
                doubleFormattingMode: DoubleFormattingMode.FixedWithSignificantDigits,
                lowCurrentCheck: true));

            // Maximum peak composite phase error, also in degrees.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                accessType: AttributeAccess.ReadOnly,
                updateBehavior: UpdateBehavior.SessionLowLevel,
                attributeId: 3162173,
                attributeName: AttributeUtility.AppendSelectorString(parentIndexAttribute, "LTEcarrierResult", index),
                coerce: true,
                readFromDevice: true,
                displayName: "Maximum Peak Composite Phase Error",
                tag: AttributeTag.ModAcc_Results_MaximumPeakCompositePhaseError.ToString(),
                folder: CarrierFolder,
                stateChecker: measurementStateChecker,
                defaultValue: double.NaN,
                unitsChecker: new DefaultMetricUnitsChecker(Units.Degrees),
                checker: new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                precision: 2,
                doubleFormattingMode: DoubleFormattingMode.FixedWithSignificantDigits,
                lowCurrentCheck: true));

            // First of the NPUSCH results, gated by the NB-IoT checker. These results apply only
            // when the first carrier's bandwidth passes the NB-IoT check and the link direction is
            // uplink.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                accessType: AttributeAccess.ReadOnly,
                updateBehavior: UpdateBehavior.SessionLowLevel,
                attributeId: 3162218,
                attributeName: AttributeUtility.AppendSelectorString(parentIndexAttribute, "LTEcarrierResult", index),
                coerce: true,
                readFromDevice: true,
                displayName: "NPUSCH Mean RMS Data EVM",
                tag: AttributeTag.ModAcc_Results_Uplink_NPUSCH_MeanRMSDataEVM.ToString(),
                folder: CarrierFolder,
                stateChecker: NBIoTResultStateChecker,
                defaultValue: double.NaN,
                unitsChecker: new EVMUnitsChecker(AttributeTag.ModAcc_EVMUnit.ToString()),
                checker: new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                precision: 2,
                doubleFormattingMode: DoubleFormattingMode.FixedWithSignificantDigits,
                lowCurrentCheck: true));
            // NPUSCH maximum peak data EVM, under the same NB-IoT checker and EVM-unit checker.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                accessType: AttributeAccess.ReadOnly,
                updateBehavior: UpdateBehavior.SessionLowLevel,
                attributeId: 3162219,
                attributeName: AttributeUtility.AppendSelectorString(parentIndexAttribute, "LTEcarrierResult", index),
                coerce: true,
                readFromDevice: true,
                displayName: "NPUSCH Max Peak Data EVM",
                tag: AttributeTag.ModAcc_Results_Uplink_NPUSCH_MaximumPeakDataEVM.ToString(),
                folder: CarrierFolder,
                stateChecker: NBIoTResultStateChecker,
                defaultValue: double.NaN,
                unitsChecker: new EVMUnitsChecker(AttributeTag.ModAcc_EVMUnit.ToString()),
                checker: new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                precision: 2,
                doubleFormattingMode: DoubleFormattingMode.FixedWithSignificantDigits,
                lowCurrentCheck: true));

            // NPUSCH mean RMS EVM of the DMRS, under the same NB-IoT gating.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                accessType: AttributeAccess.ReadOnly,
                updateBehavior: UpdateBehavior.SessionLowLevel,
                attributeId: 3162220,
                attributeName: AttributeUtility.AppendSelectorString(parentIndexAttribute, "LTEcarrierResult", index),
                coerce: true,
                readFromDevice: true,
                displayName: "NPUSCH Mean RMS DMRS EVM",
                tag: AttributeTag.ModAcc_Results_Uplink_NPUSCH_MeanRMSDMRSEVM.ToString(),
                folder: CarrierFolder,
                stateChecker: NBIoTResultStateChecker,
                defaultValue: double.NaN,
                unitsChecker: new EVMUnitsChecker(AttributeTag.ModAcc_EVMUnit.ToString()),
                checker: new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                precision: 2,
                doubleFormattingMode: DoubleFormattingMode.FixedWithSignificantDigits,
                lowCurrentCheck: true));

            // NPUSCH maximum peak DMRS EVM, under the same NB-IoT gating.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                accessType: AttributeAccess.ReadOnly,
                updateBehavior: UpdateBehavior.SessionLowLevel,
                attributeId: 3162221,
                attributeName: AttributeUtility.AppendSelectorString(parentIndexAttribute, "LTEcarrierResult", index),
                coerce: true,
                readFromDevice: true,
                displayName: "NPUSCH Max Peak DMRS EVM",
                tag: AttributeTag.ModAcc_Results_Uplink_NPUSCH_MaximumPeakDMRSEVM.ToString(),
                folder: CarrierFolder,
                stateChecker: NBIoTResultStateChecker,
                defaultValue: double.NaN,
                unitsChecker: new EVMUnitsChecker(AttributeTag.ModAcc_EVMUnit.ToString()),
                checker: new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                precision: 2,
                doubleFormattingMode: DoubleFormattingMode.FixedWithSignificantDigits,
                lowCurrentCheck: true));

            // NPUSCH mean data power in dBm, shown fixed with 2 significant digits. The PSSCH
            // power results further down use LogUnitsFormatter instead.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                accessType: AttributeAccess.ReadOnly,
                updateBehavior: UpdateBehavior.SessionLowLevel,
                attributeId: 3162222,
                attributeName: AttributeUtility.AppendSelectorString(parentIndexAttribute, "LTEcarrierResult", index),
                coerce: true,
                readFromDevice: true,
                displayName: "NPUSCH Mean Data Power",
                tag: AttributeTag.ModAcc_Results_Uplink_NPUSCH_MeanDataPower.ToString(),
                folder: CarrierFolder,
                stateChecker: NBIoTResultStateChecker,
                defaultValue: double.NaN,
                unitsChecker: new DefaultMetricUnitsChecker(Units.dBm),
                checker: new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                precision: 2,
                doubleFormattingMode: DoubleFormattingMode.FixedWithSignificantDigits,
                lowCurrentCheck: true));

            // NPUSCH mean DMRS power in dBm, formatted like the data power above.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                accessType: AttributeAccess.ReadOnly,
                updateBehavior: UpdateBehavior.SessionLowLevel,
                attributeId: 3162223,
                attributeName: AttributeUtility.AppendSelectorString(parentIndexAttribute, "LTEcarrierResult", index),
                coerce: true,
                readFromDevice: true,
                displayName: "NPUSCH Mean DMRS Power",
                tag: AttributeTag.ModAcc_Results_Uplink_NPUSCH_MeanDMRSPower.ToString(),
                folder: CarrierFolder,
                stateChecker: NBIoTResultStateChecker,
                defaultValue: double.NaN,
                unitsChecker: new DefaultMetricUnitsChecker(Units.dBm),
                checker: new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                precision: 2,
                doubleFormattingMode: DoubleFormattingMode.FixedWithSignificantDigits,
                lowCurrentCheck: true));

            // First of the PUSCH results, gated by the LTE uplink checker. This is the
            // LTE-bandwidth counterpart of the NPUSCH group.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                accessType: AttributeAccess.ReadOnly,
                updateBehavior: UpdateBehavior.SessionLowLevel,
                attributeId: 3162134,
                attributeName: AttributeUtility.AppendSelectorString(parentIndexAttribute, "LTEcarrierResult", index),
                coerce: true,
                readFromDevice: true,
                displayName: "PUSCH Mean RMS Data EVM",
                tag: AttributeTag.ModAcc_Results_Uplink_PUSCH_MeanRMSDataEVM.ToString(),
                folder: CarrierFolder,
                stateChecker: ResultsLteStateChecker,
                defaultValue: double.NaN,
                unitsChecker: new EVMUnitsChecker(AttributeTag.ModAcc_EVMUnit.ToString()),
                checker: new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                precision: 2,
                doubleFormattingMode: DoubleFormattingMode.FixedWithSignificantDigits,
                lowCurrentCheck: true));

            // PUSCH maximum peak data EVM, under LTE uplink gating.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                accessType: AttributeAccess.ReadOnly,
                updateBehavior: UpdateBehavior.SessionLowLevel,
                attributeId: 3162135,
                attributeName: AttributeUtility.AppendSelectorString(parentIndexAttribute, "LTEcarrierResult", index),
                coerce: true,
                readFromDevice: true,
                displayName: "PUSCH Maximum Peak Data EVM",
                tag: AttributeTag.ModAcc_Results_Uplink_PUSCH_MaximumPeakDataEVM.ToString(),
                folder: CarrierFolder,
                stateChecker: ResultsLteStateChecker,
                defaultValue: double.NaN,
                unitsChecker: new EVMUnitsChecker(AttributeTag.ModAcc_EVMUnit.ToString()),
                checker: new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                precision: 2,
                doubleFormattingMode: DoubleFormattingMode.FixedWithSignificantDigits,
                lowCurrentCheck: true));

            // PUSCH mean RMS DMRS EVM, under LTE uplink gating.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                accessType: AttributeAccess.ReadOnly,
                updateBehavior: UpdateBehavior.SessionLowLevel,
                attributeId: 3162136,
                attributeName: AttributeUtility.AppendSelectorString(parentIndexAttribute, "LTEcarrierResult", index),
                coerce: true,
                readFromDevice: true,
                displayName: "PUSCH Mean RMS DMRS EVM",
                tag: AttributeTag.ModAcc_Results_Uplink_PUSCH_MeanRMSDMRSEVM.ToString(),
                folder: CarrierFolder,
                stateChecker: ResultsLteStateChecker,
                defaultValue: double.NaN,
                unitsChecker: new EVMUnitsChecker(AttributeTag.ModAcc_EVMUnit.ToString()),
                checker: new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                precision: 2,
                doubleFormattingMode: DoubleFormattingMode.FixedWithSignificantDigits,
                lowCurrentCheck: true));

            // PUSCH maximum peak DMRS EVM, under LTE uplink gating.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                accessType: AttributeAccess.ReadOnly,
                updateBehavior: UpdateBehavior.SessionLowLevel,
                attributeId: 3162137,
                attributeName: AttributeUtility.AppendSelectorString(parentIndexAttribute, "LTEcarrierResult", index),
                coerce: true,
                readFromDevice: true,
                displayName: "PUSCH Maximum Peak DMRS EVM",
                tag: AttributeTag.ModAcc_Results_Uplink_PUSCH_MaximumPeakDMRSEVM.ToString(),
                folder: CarrierFolder,
                stateChecker: ResultsLteStateChecker,
                defaultValue: double.NaN,
                unitsChecker: new EVMUnitsChecker(AttributeTag.ModAcc_EVMUnit.ToString()),
                checker: new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                precision: 2,
                doubleFormattingMode: DoubleFormattingMode.FixedWithSignificantDigits,
                lowCurrentCheck: true));

            // First of the PSSCH EVM results, gated by the sidelink checker alone with no
            // bandwidth condition.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                accessType: AttributeAccess.ReadOnly,
                updateBehavior: UpdateBehavior.SessionLowLevel,
                attributeId: 3162227,
                attributeName: AttributeUtility.AppendSelectorString(parentIndexAttribute, "LTEcarrierResult", index),
                coerce: true,
                readFromDevice: true,
                displayName: "PSSCH Mean RMS Data EVM",
                tag: AttributeTag.ModAcc_Results_Sidelink_PSSCH_MeanRMSDataEVM.ToString(),
                folder: CarrierFolder,
                stateChecker: sidelinkStateChecker,
                defaultValue: double.NaN,
                unitsChecker: new EVMUnitsChecker(AttributeTag.ModAcc_EVMUnit.ToString()),
                checker: new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                precision: 2,
                doubleFormattingMode: DoubleFormattingMode.FixedWithSignificantDigits,
                lowCurrentCheck: true));

            // PSSCH maximum peak data EVM, under sidelink gating.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                accessType: AttributeAccess.ReadOnly,
                updateBehavior: UpdateBehavior.SessionLowLevel,
                attributeId: 3162228,
                attributeName: AttributeUtility.AppendSelectorString(parentIndexAttribute, "LTEcarrierResult", index),
                coerce: true,
                readFromDevice: true,
                displayName: "PSSCH Maximum Peak Data EVM",
                tag: AttributeTag.ModAcc_Results_Sidelink_PSSCH_MaximumPeakDataEVM.ToString(),
                folder: CarrierFolder,
                stateChecker: sidelinkStateChecker,
                defaultValue: double.NaN,
                unitsChecker: new EVMUnitsChecker(AttributeTag.ModAcc_EVMUnit.ToString()),
                checker: new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                precision: 2,
                doubleFormattingMode: DoubleFormattingMode.FixedWithSignificantDigits,
                lowCurrentCheck: true));

            // PSSCH mean RMS DMRS EVM, under sidelink gating.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                accessType: AttributeAccess.ReadOnly,
                updateBehavior: UpdateBehavior.SessionLowLevel,
                attributeId: 3162229,
                attributeName: AttributeUtility.AppendSelectorString(parentIndexAttribute, "LTEcarrierResult", index),
                coerce: true,
                readFromDevice: true,
                displayName: "PSSCH Mean RMS DMRS EVM",
                tag: AttributeTag.ModAcc_Results_Sidelink_PSSCH_MeanRMSDMRSEVM.ToString(),
                folder: CarrierFolder,
                stateChecker: sidelinkStateChecker,
                defaultValue: double.NaN,
                unitsChecker: new EVMUnitsChecker(AttributeTag.ModAcc_EVMUnit.ToString()),
                checker: new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                precision: 2,
                doubleFormattingMode: DoubleFormattingMode.FixedWithSignificantDigits,
                lowCurrentCheck: true));

            // PSSCH maximum peak DMRS EVM, under sidelink gating.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                accessType: AttributeAccess.ReadOnly,
                updateBehavior: UpdateBehavior.SessionLowLevel,
                attributeId: 3162230,
                attributeName: AttributeUtility.AppendSelectorString(parentIndexAttribute, "LTEcarrierResult", index),
                coerce: true,
                readFromDevice: true,
                displayName: "PSSCH Maximum Peak DMRS EVM",
                tag: AttributeTag.ModAcc_Results_Sidelink_PSSCH_MaximumPeakDMRSEVM.ToString(),
                folder: CarrierFolder,
                stateChecker: sidelinkStateChecker,
                defaultValue: double.NaN,
                unitsChecker: new EVMUnitsChecker(AttributeTag.ModAcc_EVMUnit.ToString()),
                checker: new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                precision: 2,
                doubleFormattingMode: DoubleFormattingMode.FixedWithSignificantDigits,
                lowCurrentCheck: true));

            // Mean RMS SRS EVM. It shares the LTE uplink checker with PUSCH, so it is not offered
            // for NB-IoT bandwidths.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                accessType: AttributeAccess.ReadOnly,
                updateBehavior: UpdateBehavior.SessionLowLevel,
                attributeId: 3162178,
                attributeName: AttributeUtility.AppendSelectorString(parentIndexAttribute, "LTEcarrierResult", index),
                coerce: true,
                readFromDevice: true,
                displayName: "Mean RMS SRS EVM",
                tag: AttributeTag.ModAcc_Results_Uplink_SRS_MeanRMSEVM.ToString(),
                folder: CarrierFolder,
                stateChecker: ResultsLteStateChecker,
                defaultValue: double.NaN,
                unitsChecker: new EVMUnitsChecker(AttributeTag.ModAcc_EVMUnit.ToString()),
                checker: new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                precision: 2,
                doubleFormattingMode: DoubleFormattingMode.FixedWithSignificantDigits,
                lowCurrentCheck: true));

            // Mean frequency error in hertz. It uses engineering formatting with 3 significant
            // digits, where most results here use fixed formatting with 2.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                accessType: AttributeAccess.ReadOnly,
                updateBehavior: UpdateBehavior.SessionLowLevel,
                attributeId: 3162146,
                attributeName: AttributeUtility.AppendSelectorString(parentIndexAttribute, "LTEcarrierResult", index),
                coerce: true,
                readFromDevice: true,
                displayName: "Mean Frequency Error",
                tag: AttributeTag.ModAcc_Results_MeanFrequencyError.ToString(),
                folder: CarrierFolder,
                stateChecker: measurementStateChecker,
                defaultValue: double.NaN,
                unitsChecker: new DefaultMetricUnitsChecker(Units.Hertz),
                checker: new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                precision: 3,
                doubleFormattingMode: DoubleFormattingMode.EngineeringWithSignificantDigits,
                lowCurrentCheck: true));

            // Maximum peak frequency error, in hertz with the same engineering formatting as the
            // mean.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                accessType: AttributeAccess.ReadOnly,
                updateBehavior: UpdateBehavior.SessionLowLevel,
                attributeId: 3162243,
                attributeName: AttributeUtility.AppendSelectorString(parentIndexAttribute, "LTEcarrierResult", index),
                coerce: true,
                readFromDevice: true,
                displayName: "Maximum Peak Frequency Error",
                tag: AttributeTag.ModAcc_Results_MaximumPeakFrequencyError.ToString(),
                folder: CarrierFolder,
                stateChecker: measurementStateChecker,
                defaultValue: double.NaN,
                unitsChecker: new DefaultMetricUnitsChecker(Units.Hertz),
                checker: new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                precision: 3,
                doubleFormattingMode: DoubleFormattingMode.EngineeringWithSignificantDigits,
                lowCurrentCheck: true));

            // Carrier-level mean I/Q origin offset in dBc. It is gated only by measurement
            // enabled, so it is available for every link direction.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                accessType: AttributeAccess.ReadOnly,
                updateBehavior: UpdateBehavior.SessionLowLevel,
                attributeId: 3162147,
                attributeName: AttributeUtility.AppendSelectorString(parentIndexAttribute, "LTEcarrierResult", index),
                coerce: true,
                readFromDevice: true,
                displayName: "Mean I/Q Origin Offset",
                tag: AttributeTag.ModAcc_Results_MeanIQOriginOffset.ToString(),
                folder: CarrierFolder,
                stateChecker: measurementStateChecker,
                defaultValue: double.NaN,
                unitsChecker: new DefaultMetricUnitsChecker(Units.dBc),
                checker: new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                precision: 2,
                doubleFormattingMode: DoubleFormattingMode.FixedWithSignificantDigits,
                lowCurrentCheck: true));

            // Maximum peak I/Q origin offset in dBc, under measurement-only gating.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                accessType: AttributeAccess.ReadOnly,
                updateBehavior: UpdateBehavior.SessionLowLevel,
                attributeId: 3162160,
                attributeName: AttributeUtility.AppendSelectorString(parentIndexAttribute, "LTEcarrierResult", index),
                coerce: true,
                readFromDevice: true,
                displayName: "Maximum Peak I/Q Origin Offset",
                tag: AttributeTag.ModAcc_Results_MaximumPeakIQOriginOffset.ToString(),
                folder: CarrierFolder,
                stateChecker: measurementStateChecker,
                defaultValue: double.NaN,
                unitsChecker: new DefaultMetricUnitsChecker(Units.dBc),
                checker: new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                precision: 2,
                doubleFormattingMode: DoubleFormattingMode.FixedWithSignificantDigits,
                lowCurrentCheck: true));

            // Mean I/Q gain imbalance in decibels, under measurement-only gating.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                accessType: AttributeAccess.ReadOnly,
                updateBehavior: UpdateBehavior.SessionLowLevel,
                attributeId: 3162148,
                attributeName: AttributeUtility.AppendSelectorString(parentIndexAttribute, "LTEcarrierResult", index),
                coerce: true,
                readFromDevice: true,
                displayName: "Mean I/Q Gain Imbalance",
                tag: AttributeTag.ModAcc_Results_MeanIQGainImbalance.ToString(),
                folder: CarrierFolder,
                stateChecker: measurementStateChecker,
                defaultValue: double.NaN,
                unitsChecker: new DefaultMetricUnitsChecker(Units.Decibels),
                checker: new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                precision: 2,
                doubleFormattingMode: DoubleFormattingMode.FixedWithSignificantDigits,
                lowCurrentCheck: true));

            // Mean quadrature error in degrees, under measurement-only gating.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                accessType: AttributeAccess.ReadOnly,
                updateBehavior: UpdateBehavior.SessionLowLevel,
                attributeId: 3162149,
                attributeName: AttributeUtility.AppendSelectorString(parentIndexAttribute, "LTEcarrierResult", index),
                coerce: true,
                readFromDevice: true,
                displayName: "Mean Quadrature Error",
                tag: AttributeTag.ModAcc_Results_MeanQuadratureError.ToString(),
                folder: CarrierFolder,
                stateChecker: measurementStateChecker,
                defaultValue: double.NaN,
                unitsChecker: new DefaultMetricUnitsChecker(Units.Degrees),
                checker: new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                precision: 2,
                doubleFormattingMode: DoubleFormattingMode.FixedWithSignificantDigits,
                lowCurrentCheck: true));

            // Mean I/Q timing skew in seconds. Display is handed to a SecondsFormatter instead of
            // precision and mode arguments.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                accessType: AttributeAccess.ReadOnly,
                updateBehavior: UpdateBehavior.SessionLowLevel,
                attributeId: 3162150,
                attributeName: AttributeUtility.AppendSelectorString(parentIndexAttribute, "LTEcarrierResult", index),
                coerce: true,
                readFromDevice: true,
                displayName: "Mean I/Q Timing Skew",
                tag: AttributeTag.ModAcc_Results_MeanIQTimingSkew.ToString(),
                folder: CarrierFolder,
                stateChecker: measurementStateChecker,
                defaultValue: double.NaN,
                unitsChecker: new DefaultMetricUnitsChecker(Units.Seconds),
                checker: new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                formatter: new SecondsFormatter(),
                lowCurrentCheck: true));

            // Mean time offset in seconds, also formatted by SecondsFormatter.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                accessType: AttributeAccess.ReadOnly,
                updateBehavior: UpdateBehavior.SessionLowLevel,
                attributeId: 3162151,
                attributeName: AttributeUtility.AppendSelectorString(parentIndexAttribute, "LTEcarrierResult", index),
                coerce: true,
                readFromDevice: true,
                displayName: "Mean Time Offset",
                tag: AttributeTag.ModAcc_Results_MeanTimeOffset.ToString(),
                folder: CarrierFolder,
                stateChecker: measurementStateChecker,
                defaultValue: double.NaN,
                unitsChecker: new DefaultMetricUnitsChecker(Units.Seconds),
                checker: new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                formatter: new SecondsFormatter(),
                lowCurrentCheck: true));

            // Mean symbol clock error in parts per million. Unlike the other impairment results
            // around it, it uses the LTE uplink checker rather than the measurement-only one.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                accessType: AttributeAccess.ReadOnly,
                updateBehavior: UpdateBehavior.SessionLowLevel,
                attributeId: 3162152,
                attributeName: AttributeUtility.AppendSelectorString(parentIndexAttribute, "LTEcarrierResult", index),
                coerce: true,
                readFromDevice: true,
                displayName: "Mean Symbol Clock Error",
                tag: AttributeTag.ModAcc_Results_MeanSymbolClockError.ToString(),
                folder: CarrierFolder,
                stateChecker: ResultsLteStateChecker,
                defaultValue: double.NaN,
                unitsChecker: new DefaultMetricUnitsChecker(Units.PartsPerMillion),
                checker: new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                precision: 2,
                doubleFormattingMode: DoubleFormattingMode.FixedWithSignificantDigits,
                lowCurrentCheck: true));

            // PUSCH mean data power in dBm, under LTE uplink gating.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                accessType: AttributeAccess.ReadOnly,
                updateBehavior: UpdateBehavior.SessionLowLevel,
                attributeId: 3162138,
                attributeName: AttributeUtility.AppendSelectorString(parentIndexAttribute, "LTEcarrierResult", index),
                coerce: true,
                readFromDevice: true,
                displayName: "PUSCH Mean Data Power",
                tag: AttributeTag.ModAcc_Results_Uplink_PUSCH_MeanDataPower.ToString(),
                folder: CarrierFolder,
                stateChecker: ResultsLteStateChecker,
                defaultValue: double.NaN,
                unitsChecker: new DefaultMetricUnitsChecker(Units.dBm),
                checker: new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                precision: 2,
                doubleFormattingMode: DoubleFormattingMode.FixedWithSignificantDigits,
                lowCurrentCheck: true));

            // PUSCH mean DMRS power in dBm, under LTE uplink gating.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                accessType: AttributeAccess.ReadOnly,
                updateBehavior: UpdateBehavior.SessionLowLevel,
                attributeId: 3162139,
                attributeName: AttributeUtility.AppendSelectorString(parentIndexAttribute, "LTEcarrierResult", index),
                coerce: true,
                readFromDevice: true,
                displayName: "PUSCH Mean DMRS Power",
                tag: AttributeTag.ModAcc_Results_Uplink_PUSCH_MeanDMRSPower.ToString(),
                folder: CarrierFolder,
                stateChecker: ResultsLteStateChecker,
                defaultValue: double.NaN,
                unitsChecker: new DefaultMetricUnitsChecker(Units.dBm),
                checker: new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                precision: 2,
                doubleFormattingMode: DoubleFormattingMode.FixedWithSignificantDigits,
                lowCurrentCheck: true));

            // PSSCH mean data power in dBm, under sidelink gating. It is formatted by
            // LogUnitsFormatter instead of fixed 2-digit formatting.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                accessType: AttributeAccess.ReadOnly,
                updateBehavior: UpdateBehavior.SessionLowLevel,
                attributeId: 3162231,
                attributeName: AttributeUtility.AppendSelectorString(parentIndexAttribute, "LTEcarrierResult", index),
                coerce: true,
                readFromDevice: true,
                displayName: "PSSCH Mean Data Power",
                tag: AttributeTag.ModAcc_Results_Sidelink_PSSCH_MeanDataPower.ToString(),
                folder: CarrierFolder,
                stateChecker: sidelinkStateChecker,
                defaultValue: double.NaN,
                unitsChecker: new DefaultMetricUnitsChecker(Units.dBm),
                checker: new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                formatter: new LogUnitsFormatter(),
                lowCurrentCheck: true));

            // PSSCH mean DMRS power, with the same sidelink gating and LogUnitsFormatter.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                accessType: AttributeAccess.ReadOnly,
                updateBehavior: UpdateBehavior.SessionLowLevel,
                attributeId: 3162232,
                attributeName: AttributeUtility.AppendSelectorString(parentIndexAttribute, "LTEcarrierResult", index),
                coerce: true,
                readFromDevice: true,
                displayName: "PSSCH Mean DMRS Power",
                tag: AttributeTag.ModAcc_Results_Sidelink_PSSCH_MeanDMRSPower.ToString(),
                folder: CarrierFolder,
                stateChecker: sidelinkStateChecker,
                defaultValue: double.NaN,
                unitsChecker: new DefaultMetricUnitsChecker(Units.dBm),
                checker: new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                formatter: new LogUnitsFormatter(),
                lowCurrentCheck: true));

            // In-band emission margin for the carrier in decibels. It uses the checker that
            // accepts uplink or sidelink.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                accessType: AttributeAccess.ReadOnly,
                updateBehavior: UpdateBehavior.SessionLowLevel,
                attributeId: 3162155,
                attributeName: AttributeUtility.AppendSelectorString(parentIndexAttribute, "LTEcarrierResult", index),
                coerce: true,
                readFromDevice: true,
                displayName: "In-Band Emission Margin",
                tag: AttributeTag.ModAcc_Results_InBandEmissionMargin.ToString(),
                folder: CarrierFolder,
                stateChecker: uplinkOrSidelinkStateChecker,
                defaultValue: double.NaN,
                unitsChecker: new DefaultMetricUnitsChecker(Units.Decibels),
                checker: new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                precision: 2,
                doubleFormattingMode: DoubleFormattingMode.FixedWithSignificantDigits,
                lowCurrentCheck: true));

            // Spectral flatness, range 1 maximum to range 1 minimum, in decibels, under the
            // uplink-or-sidelink checker.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                accessType: AttributeAccess.ReadOnly,
                updateBehavior: UpdateBehavior.SessionLowLevel,
                attributeId: 3162156,
                attributeName: AttributeUtility.AppendSelectorString(parentIndexAttribute, "LTEcarrierResult", index),
                coerce: true,
                readFromDevice: true,
                displayName: "Spectral Flatness Range1-Max to Range1-Min",
                tag: AttributeTag.ModAcc_Results_SpectralFlatness_Range1MaxtoRange1Min.ToString(),
                folder: CarrierFolder,
                stateChecker: uplinkOrSidelinkStateChecker,
                defaultValue: double.NaN,
                unitsChecker: new DefaultMetricUnitsChecker(Units.Decibels),
                checker: new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                precision: 2,
                doubleFormattingMode: DoubleFormattingMode.FixedWithSignificantDigits,
                lowCurrentCheck: true));

            // Spectral flatness, range 2 maximum to range 2 minimum, under the uplink-or-sidelink
            // checker.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                accessType: AttributeAccess.ReadOnly,
                updateBehavior: UpdateBehavior.SessionLowLevel,
                attributeId: 3162157,
                attributeName: AttributeUtility.AppendSelectorString(parentIndexAttribute, "LTEcarrierResult", index),
                coerce: true,
                readFromDevice: true,
                displayName: "Spectral Flatness Range2-Max to Range2-Min",
                tag: AttributeTag.ModAcc_Results_SpectralFlatness_Range2MaxtoRange2Min.ToString(),
                folder: CarrierFolder,
                stateChecker: uplinkOrSidelinkStateChecker,
                defaultValue: double.NaN,
                unitsChecker: new DefaultMetricUnitsChecker(Units.Decibels),
                checker: new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                precision: 2,
                doubleFormattingMode: DoubleFormattingMode.FixedWithSignificantDigits,
                lowCurrentCheck: true));

            // Spectral flatness, range 1 maximum to range 2 minimum, under the uplink-or-sidelink
            // checker.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                accessType: AttributeAccess.ReadOnly,
                updateBehavior: UpdateBehavior.SessionLowLevel,
                attributeId: 3162158,
                attributeName: AttributeUtility.AppendSelectorString(parentIndexAttribute, "LTEcarrierResult", index),
                coerce: true,
                readFromDevice: true,
                displayName: "Spectral Flatness Range1-Max to Range2-Min",
                tag: AttributeTag.ModAcc_Results_SpectralFlatness_Range1MaxtoRange2Min.ToString(),
                folder: CarrierFolder,
                stateChecker: uplinkOrSidelinkStateChecker,
                defaultValue: double.NaN,
                unitsChecker: new DefaultMetricUnitsChecker(Units.Decibels),
                checker: new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                precision: 2,
                doubleFormattingMode: DoubleFormattingMode.FixedWithSignificantDigits,
                lowCurrentCheck: true));

            // Spectral flatness, range 2 maximum to range 1 minimum. Unlike the other three
            // flatness results, it is gated by the uplink checker alone, and its tag carries the
            // Uplink prefix.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                accessType: AttributeAccess.ReadOnly,
                updateBehavior: UpdateBehavior.SessionLowLevel,
                attributeId: 3162159,
                attributeName: AttributeUtility.AppendSelectorString(parentIndexAttribute, "LTEcarrierResult", index),
                coerce: true,
                readFromDevice: true,
                displayName: "Spectral Flatness Range2-Max to Range1-Min",
                tag: AttributeTag.ModAcc_Results_Uplink_SpectralFlatness_Range2MaxtoRange1Min.ToString(),
                folder: CarrierFolder,
                stateChecker: uplinkStateChecker,
                defaultValue: double.NaN,
                unitsChecker: new DefaultMetricUnitsChecker(Units.Decibels),
                checker: new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                precision: 2,
                doubleFormattingMode: DoubleFormattingMode.FixedWithSignificantDigits,
                lowCurrentCheck: true));
            // Mean SRS power in dBm, under the LTE uplink checker like the SRS EVM.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                accessType: AttributeAccess.ReadOnly,
                updateBehavior: UpdateBehavior.SessionLowLevel,
                attributeId: 3162179,
                attributeName: AttributeUtility.AppendSelectorString(parentIndexAttribute, "LTEcarrierResult", index),
                coerce: true,
                readFromDevice: true,
                displayName: "Mean SRS Power",
                tag: AttributeTag.ModAcc_Results_Uplink_SRS_MeanPower.ToString(),
                folder: CarrierFolder,
                stateChecker: ResultsLteStateChecker,
                defaultValue: double.NaN,
                unitsChecker: new DefaultMetricUnitsChecker(Units.dBm),
                checker: new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                precision: 2,
                doubleFormattingMode: DoubleFormattingMode.FixedWithSignificantDigits,
                lowCurrentCheck: true));
            // First of the downlink results: PDSCH mean RMS EVM across all modulation orders, with
            // the EVM-unit checker.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                accessType: AttributeAccess.ReadOnly,
                updateBehavior: UpdateBehavior.SessionLowLevel,
                attributeId: 3162180,
                attributeName: AttributeUtility.AppendSelectorString(parentIndexAttribute, "LTEcarrierResult", index),
                coerce: true,
                readFromDevice: true,
                displayName: "PDSCH Mean RMS EVM",
                tag: AttributeTag.ModAcc_Results_Downlink_PDSCH_MeanRMSEVM.ToString(),
                folder: CarrierFolder,
                stateChecker: downlinkStateChecker,
                defaultValue: double.NaN,
                unitsChecker: new EVMUnitsChecker(AttributeTag.ModAcc_EVMUnit.ToString()),
                checker: new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                precision: 2,
                doubleFormattingMode: DoubleFormattingMode.FixedWithSignificantDigits,
                lowCurrentCheck: true));

            // PDSCH mean RMS EVM for QPSK only. This and the following entries split the PDSCH EVM
            // by modulation order, all under the downlink checker.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                accessType: AttributeAccess.ReadOnly,
                updateBehavior: UpdateBehavior.SessionLowLevel,
                attributeId: 3162181,
                attributeName: AttributeUtility.AppendSelectorString(parentIndexAttribute, "LTEcarrierResult", index),
                coerce: true,
                readFromDevice: true,
                displayName: "PDSCH Mean RMS QPSK EVM",
                tag: AttributeTag.ModAcc_Results_Downlink_PDSCH_MeanRMSQPSKEVM.ToString(),
                folder: CarrierFolder,
                stateChecker: downlinkStateChecker,
                defaultValue: double.NaN,
                unitsChecker: new EVMUnitsChecker(AttributeTag.ModAcc_EVMUnit.ToString()),
                checker: new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                precision: 2,
                doubleFormattingMode: DoubleFormattingMode.FixedWithSignificantDigits,
                lowCurrentCheck: true));

            // PDSCH mean RMS EVM for 16QAM.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                accessType: AttributeAccess.ReadOnly,
                updateBehavior: UpdateBehavior.SessionLowLevel,
                attributeId: 3162182,
                attributeName: AttributeUtility.AppendSelectorString(parentIndexAttribute, "LTEcarrierResult", index),
                coerce: true,
                readFromDevice: true,
                displayName: "PDSCH Mean RMS 16QAM EVM",
                tag: AttributeTag.ModAcc_Results_Downlink_PDSCH_MeanRMS16QAMEVM.ToString(),
                folder: CarrierFolder,
                stateChecker: downlinkStateChecker,
                defaultValue: double.NaN,
                unitsChecker: new EVMUnitsChecker(AttributeTag.ModAcc_EVMUnit.ToString()),
                checker: new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                precision: 2,
                doubleFormattingMode: DoubleFormattingMode.FixedWithSignificantDigits,
                lowCurrentCheck: true));

            // PDSCH mean RMS EVM for 64QAM.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                accessType: AttributeAccess.ReadOnly,
                updateBehavior: UpdateBehavior.SessionLowLevel,
                attributeId: 3162183,
                attributeName: AttributeUtility.AppendSelectorString(parentIndexAttribute, "LTEcarrierResult", index),
                coerce: true,
                readFromDevice: true,
                displayName: "PDSCH Mean RMS 64QAM EVM",
                tag: AttributeTag.ModAcc_Results_Downlink_PDSCH_MeanRMS64QAMEVM.ToString(),
                folder: CarrierFolder,
                stateChecker: downlinkStateChecker,
                defaultValue: double.NaN,
                unitsChecker: new EVMUnitsChecker(AttributeTag.ModAcc_EVMUnit.ToString()),
                checker: new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                precision: 2,
                doubleFormattingMode: DoubleFormattingMode.FixedWithSignificantDigits,
                lowCurrentCheck: true));

            // PDSCH mean RMS EVM for 256QAM.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                accessType: AttributeAccess.ReadOnly,
                updateBehavior: UpdateBehavior.SessionLowLevel,
                attributeId: 3162184,
                attributeName: AttributeUtility.AppendSelectorString(parentIndexAttribute, "LTEcarrierResult", index),
                coerce: true,
                readFromDevice: true,
                displayName: "PDSCH Mean RMS 256QAM EVM",
                tag: AttributeTag.ModAcc_Results_Downlink_PDSCH_MeanRMS256QAMEVM.ToString(),
                folder: CarrierFolder,
                stateChecker: downlinkStateChecker,
                defaultValue: double.NaN,
                unitsChecker: new EVMUnitsChecker(AttributeTag.ModAcc_EVMUnit.ToString()),
                checker: new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                precision: 2,
                doubleFormattingMode: DoubleFormattingMode.FixedWithSignificantDigits,
                lowCurrentCheck: true));

            // PDSCH mean RMS EVM for 1024QAM.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                accessType: AttributeAccess.ReadOnly,
                updateBehavior: UpdateBehavior.SessionLowLevel,
                attributeId: 3162205,
                attributeName: AttributeUtility.AppendSelectorString(parentIndexAttribute, "LTEcarrierResult", index),
                coerce: true,
                readFromDevice: true,
                displayName: "PDSCH Mean RMS 1024QAM EVM",
                tag: AttributeTag.ModAcc_Results_Downlink_PDSCH_MeanRMS1024QAMEVM.ToString(),
                folder: CarrierFolder,
                stateChecker: downlinkStateChecker,
                defaultValue: double.NaN,
                unitsChecker: new EVMUnitsChecker(AttributeTag.ModAcc_EVMUnit.ToString()),
                checker: new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                precision: 2,
                doubleFormattingMode: DoubleFormattingMode.FixedWithSignificantDigits,
                lowCurrentCheck: true));

            // Mean RMS EVM of the cell-specific reference signal, under downlink gating.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                accessType: AttributeAccess.ReadOnly,
                updateBehavior: UpdateBehavior.SessionLowLevel,
                attributeId: 3162185,
                attributeName: AttributeUtility.AppendSelectorString(parentIndexAttribute, "LTEcarrierResult", index),
                coerce: true,
                readFromDevice: true,
                displayName: "Mean RMS CSRS EVM",
                tag: AttributeTag.ModAcc_Results_Downlink_MeanRMSCSRSEVM.ToString(),
                folder: CarrierFolder,
                stateChecker: downlinkStateChecker,
                defaultValue: double.NaN,
                unitsChecker: new EVMUnitsChecker(AttributeTag.ModAcc_EVMUnit.ToString()),
                checker: new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                precision: 2,
                doubleFormattingMode: DoubleFormattingMode.FixedWithSignificantDigits,
                lowCurrentCheck: true));

            // Mean RMS EVM of the primary synchronization signal, under downlink gating.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                accessType: AttributeAccess.ReadOnly,
                updateBehavior: UpdateBehavior.SessionLowLevel,
                attributeId: 3162186,
                attributeName: AttributeUtility.AppendSelectorString(parentIndexAttribute, "LTEcarrierResult", index),
                coerce: true,
                readFromDevice: true,
                displayName: "Mean RMS PSS EVM",
                tag: AttributeTag.ModAcc_Results_Downlink_MeanRMSPSSEVM.ToString(),
                folder: CarrierFolder,
                stateChecker: downlinkStateChecker,
                defaultValue: double.NaN,
                unitsChecker: new EVMUnitsChecker(AttributeTag.ModAcc_EVMUnit.ToString()),
                checker: new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                precision: 2,
                doubleFormattingMode: DoubleFormattingMode.FixedWithSignificantDigits,
                lowCurrentCheck: true));

            // Mean RMS EVM of the secondary synchronization signal, under downlink gating.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                accessType: AttributeAccess.ReadOnly,
                updateBehavior: UpdateBehavior.SessionLowLevel,
                attributeId: 3162187,
                attributeName: AttributeUtility.AppendSelectorString(parentIndexAttribute, "LTEcarrierResult", index),
                coerce: true,
                readFromDevice: true,
                displayName: "Mean RMS SSS EVM",
                tag: AttributeTag.ModAcc_Results_Downlink_MeanRMSSSSEVM.ToString(),
                folder: CarrierFolder,
                stateChecker: downlinkStateChecker,
                defaultValue: double.NaN,
                unitsChecker: new EVMUnitsChecker(AttributeTag.ModAcc_EVMUnit.ToString()),
                checker: new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                precision: 2,
                doubleFormattingMode: DoubleFormattingMode.FixedWithSignificantDigits,
                lowCurrentCheck: true));

            // Mean RMS EVM of the PBCH, under downlink gating.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                accessType: AttributeAccess.ReadOnly,
                updateBehavior: UpdateBehavior.SessionLowLevel,
                attributeId: 3162188,
                attributeName: AttributeUtility.AppendSelectorString(parentIndexAttribute, "LTEcarrierResult", index),
                coerce: true,
                readFromDevice: true,
                displayName: "Mean RMS PBCH EVM",
                tag: AttributeTag.ModAcc_Results_Downlink_MeanRMSPBCHEVM.ToString(),
                folder: CarrierFolder,
                stateChecker: downlinkStateChecker,
                defaultValue: double.NaN,
                unitsChecker: new EVMUnitsChecker(AttributeTag.ModAcc_EVMUnit.ToString()),
                checker: new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                precision: 2,
                doubleFormattingMode: DoubleFormattingMode.FixedWithSignificantDigits,
                lowCurrentCheck: true));

            // Mean RMS EVM of the PCFICH, under downlink gating.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                accessType: AttributeAccess.ReadOnly,
                updateBehavior: UpdateBehavior.SessionLowLevel,
                attributeId: 3162189,
                attributeName: AttributeUtility.AppendSelectorString(parentIndexAttribute, "LTEcarrierResult", index),
                coerce: true,
                readFromDevice: true,
                displayName: "Mean RMS PCFICH EVM",
                tag: AttributeTag.ModAcc_Results_Downlink_MeanRMSPCFICHEVM.ToString(),
                folder: CarrierFolder,
                stateChecker: downlinkStateChecker,
                defaultValue: double.NaN,
                unitsChecker: new EVMUnitsChecker(AttributeTag.ModAcc_EVMUnit.ToString()),
                checker: new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                precision: 2,
                doubleFormattingMode: DoubleFormattingMode.FixedWithSignificantDigits,
                lowCurrentCheck: true));

            // Mean RMS EVM of the PDCCH, under downlink gating.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                accessType: AttributeAccess.ReadOnly,
                updateBehavior: UpdateBehavior.SessionLowLevel,
                attributeId: 3162190,
                attributeName: AttributeUtility.AppendSelectorString(parentIndexAttribute, "LTEcarrierResult", index),
                coerce: true,
                readFromDevice: true,
                displayName: "Mean RMS PDCCH EVM",
                tag: AttributeTag.ModAcc_Results_Downlink_MeanRMSPDCCHEVM.ToString(),
                folder: CarrierFolder,
                stateChecker: downlinkStateChecker,
                defaultValue: double.NaN,
                unitsChecker: new EVMUnitsChecker(AttributeTag.ModAcc_EVMUnit.ToString()),
                checker: new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                precision: 2,
                doubleFormattingMode: DoubleFormattingMode.FixedWithSignificantDigits,
                lowCurrentCheck: true));

            // Mean RMS EVM of the PHICH, under downlink gating.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                accessType: AttributeAccess.ReadOnly,
                updateBehavior: UpdateBehavior.SessionLowLevel,
                attributeId: 3162191,
                attributeName: AttributeUtility.AppendSelectorString(parentIndexAttribute, "LTEcarrierResult", index),
                coerce: true,
                readFromDevice: true,
                displayName: "Mean RMS PHICH EVM",
                tag: AttributeTag.ModAcc_Results_Downlink_MeanRMSPHICHEVM.ToString(),
                folder: CarrierFolder,
                stateChecker: downlinkStateChecker,
                defaultValue: double.NaN,
                unitsChecker: new EVMUnitsChecker(AttributeTag.ModAcc_EVMUnit.ToString()),
                checker: new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                precision: 2,
                doubleFormattingMode: DoubleFormattingMode.FixedWithSignificantDigits,
                lowCurrentCheck: true));

            // Reference-signal transmit power in dBm, under the downlink checker.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                accessType: AttributeAccess.ReadOnly,
                updateBehavior: UpdateBehavior.SessionLowLevel,
                attributeId: 3162193,
                attributeName: AttributeUtility.AppendSelectorString(parentIndexAttribute, "LTEcarrierResult", index),
                coerce: true,
                readFromDevice: true,
                displayName: "RS Transmit Power",
                tag: AttributeTag.ModAcc_Results_Downlink_RSTransmitPower.ToString(),
                folder: CarrierFolder,
                stateChecker: downlinkStateChecker,
                defaultValue: double.NaN,
                unitsChecker: new DefaultMetricUnitsChecker(Units.dBm),
                checker: new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                precision: 2,
                doubleFormattingMode: DoubleFormattingMode.FixedWithSignificantDigits,
                lowCurrentCheck: true));

            // OFDM symbol transmit power in dBm, under the downlink checker.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                accessType: AttributeAccess.ReadOnly,
                updateBehavior: UpdateBehavior.SessionLowLevel,
                attributeId: 3162194,
                attributeName: AttributeUtility.AppendSelectorString(parentIndexAttribute, "LTEcarrierResult", index),
                coerce: true,
                readFromDevice: true,
                displayName: "OFDM Symbol Tx Power",
                tag: AttributeTag.ModAcc_Results_Downlink_OFDMSymbolTxPower.ToString(),
                folder: CarrierFolder,
                stateChecker: downlinkStateChecker,
                defaultValue: double.NaN,
                unitsChecker: new DefaultMetricUnitsChecker(Units.dBm),
                checker: new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                precision: 2,
                doubleFormattingMode: DoubleFormattingMode.FixedWithSignificantDigits,
                lowCurrentCheck: true));

            // Detected cell ID, an integer result under downlink gating. It has a default of 0, so
            // an unread value cannot be told apart from a detected ID of 0 by the default alone.
            attributes.Add(AttributeFactory.CreateIntegerAttribute(
                accessType: AttributeAccess.ReadOnly,
                updateBehavior: UpdateBehavior.SessionLowLevel,
                attributeId: 3162195,
                attributeName: AttributeUtility.AppendSelectorString(parentIndexAttribute, "LTEcarrierResult", index),
                coerce: true,
                readFromDevice: true,
                displayName: "Detected Cell ID",
                tag: AttributeTag.ModAcc_Results_Downlink_DetectedCellID.ToString(),
                folder: CarrierFolder,
                stateChecker: downlinkStateChecker,
                defaultValue: 0,
                unitsChecker: new DefaultMetricUnitsChecker(Units.Unknown),
                checker: new DefaultIntegerRangeChecker(int.MinValue, int.MaxValue),
                lowCurrentCheck: true));
            // The returned list is the complete attribute set for one carrier.
            // CreateCarrierResultsInstance pairs it with an empty child list.
            return attributes;
        }

        /// <summary>
        /// Produces the child collections of one subblock group. The subblock index is forwarded so
        /// the carrier count attribute is read for that subblock.
        /// </summary>
        private static List<IRepeatedAttributesCollection> CreateSubblockResultsCollections(IRepeatedAttributesCollection parent, int index)
        {
            // A fresh list per call, so each subblock group owns its own children.
            var collections = new List<IRepeatedAttributesCollection>();
            // CreateCarrierResultsGroup currently returns one collection, so each subblock has one
            // child: its carrier collection.
            collections.AddRange(CreateCarrierResultsGroup(index));
            // Returned to CreateSubblockResultsInstance as the group's children.
            return collections;
        }

        /// <summary>
        /// Builds the repeated carrier collection for one subblock. The count attribute is read
        /// with LTESignal 0 and LTEsubblock set to the subblock index. For index 2, it reads the
        /// number of component carriers of subblock 2. The collection's delegate,
        /// CreateCarrierResultsInstance, then builds one carrier group per carrier index.
        /// </summary>
        private static List<IRepeatedAttributesCollection> CreateCarrierResultsGroup(int index)
        {
            // Shared by the carrier count and carrier index attributes of this subblock only. Each
            // subblock gets its own instance.
            var measurementStateChecker = CreateMeasurementResultsStateChecker();
            var carrierResultCollections = new List<IRepeatedAttributesCollection>();

            // Carrier count: a coercible integer with a Range of 1 to int.MaxValue and a default
            // of 1, placed in the carrier folder. Carrier index: an enum attribute with
            // attributeId 0, Immediate update behavior and coerce false. It starts with one entry
            // mapping 0 to "0" and is addressed with LTESignal, LTEResult and the subblock index.
            // The delegate receives this collection as parent, so its IndexAttribute becomes the
            // base of every carrier attribute name.
            carrierResultCollections.Add(
                RepeatedAttributesCollectionFactory.CreateRepeatedAttributesCollection(
                    AttributeFactory.CreateIntegerCoercibleAttribute(
                        accessType: AttributeAccess.ReadOnly,
                        updateBehavior: UpdateBehavior.SessionLowLevel,
                        attributeId: 3145743,
                        attributeIdsByPropertyNames: new Dictionary<string, int> { { "LTESignal", 0 }, { "LTEsubblock", index }, },
                        coerce: true,
                        readFromDevice: true,
                        displayName: "Number of Component Carriers",
                        tag: AttributeTag.Results_ComponentCarrier_NumberofComponentCarriers.ToString(),
                        folder: CarrierFolder,
                        stateChecker: measurementStateChecker,
                        defaultValue: 1,
                        unitsChecker: new DefaultMetricUnitsChecker(Units.Unknown),
                        checker: new Range(minimum: 1, maximum: int.MaxValue),
                        lowCurrentCheck: true),
                    AttributeFactory.CreateEnumAttribute<long>(
                        accessType: AttributeAccess.ReadOnly,
                        updateBehavior: UpdateBehavior.Immediate,
                        attributeId: 0,
                        attributeIdsByPropertyNames: new Dictionary<string, int>
                        {
                            {"LTESignal", 0 },
                            {"LTEResult", 0 },
                            {"LTEsubblock", index },
                        },
                        coerce: false,
                        readFromDevice: true,
                        displayName: "Component Carrier Index",
                        tag: AttributeTag.ModAcc_Result_ComponentCarrier_CarrierIndex.ToString(),
                        folder: CarrierFolder,
                        stateChecker: measurementStateChecker,
                        valuesById: new Dictionary<long, string> { { 0L, "0" } },
                        defaultValue: 0L,
                        true,
                        false),
                    CreateCarrierResultsInstance));
            // One collection per subblock, returned to CreateSubblockResultsCollections.
            return carrierResultCollections;
        }

        /// <summary>
        /// Every call returns a new checker bound to the measurement-enabled tag. Instances are
        /// shared only where a caller stores one in a local variable and reuses it.
        /// </summary>
        private static MeasurementResultStateChecker CreateMeasurementResultsStateChecker()
        {
            // The tag is the static string computed once from
            // AttributeTag.ModAcc_MeasurementEnabled.
            return new MeasurementResultStateChecker(_measurementEnabledTag);
        }

        /// <summary>
        /// Uplink gating: a new measurement checker combined with a LinkDirectionStateChecker for
        /// Uplink. The measurement checker is included, so callers wrapping this in another
        /// VisibilityStateChecker need not add one.
        /// </summary>
        private static IStateChecker CreateUplinkResultsStateChecker()
        {
            // Each call builds a new VisibilityStateChecker and a new list.
            return new VisibilityStateChecker(
                new List<IStateChecker>()
                {
                        CreateMeasurementResultsStateChecker(),
                        new LinkDirectionStateChecker(_linkDirectionTag,RFmxLinkDirection.Uplink),
                });
        }

        /// <summary>
        /// Downlink gating, built the same way as the uplink factory but with the Downlink
        /// direction.
        /// </summary>
        private static IStateChecker CreateDownlinkResultsStateChecker()
        {
            return new VisibilityStateChecker(
                new List<IStateChecker>()
                {
                        CreateMeasurementResultsStateChecker(),
                        new LinkDirectionStateChecker(_linkDirectionTag,RFmxLinkDirection.Downlink),
                });
        }

        /// <summary>
        /// Sidelink gating, built the same way with the Sidelink direction. A result valid in both
        /// uplink and sidelink cannot use this; CreateCarrierResults builds a separate checker that
        /// lists both directions.
        /// </summary>
        private static IStateChecker CreateSidelinkResultsStateChecker()
        {
            return new VisibilityStateChecker(
                new List<IStateChecker>()
                {
                    CreateMeasurementResultsStateChecker(),
                    new LinkDirectionStateChecker(_linkDirectionTag,RFmxLinkDirection.Sidelink),
                });
        }
        #endregion
    }
}
