/*
 * Builds the nested tree of repeated-attribute collections for the LTE ACP composite measurement.
 * The top-level collection is a set of subblocks sized by a Number of Subblocks attribute. Each
 * subblock instance holds its own attributes plus two child collections, one of component carriers
 * and one of offsets. Carrier and offset instances are leaves. Each collection is built from a
 * count attribute, an index attribute and a factory delegate (CreateSubblockInstance,
 * CreateCarrierInstance or CreateOffsetInstance) that turns a parent collection and an index into
 * one instance. Subblock-level attributes are addressed with signal/subblock selector
 * dictionaries. Carrier and offset attributes extend the parent index attribute's selector string
 * instead.
 */
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn;
using System.Collections.Generic;

namespace NationalInstruments.InstrumentFramework.RFmx.Lte.Acp.Internal
{
    /// <summary>
    /// Provides access to the repeated attributes collections for the measurement.
    /// </summary>
    internal static class MeasurementRepeatedAttributesCollections
    {
        /// <summary>
        /// Folder names passed to every attribute to group it. The offset count is placed in
        /// SubblockFolder, next to the per-type counts it is built from, while the offset index
        /// goes in OffsetFolder.
        /// </summary>
        private const string SubblockFolder = "Subblock Configurations";
        private const string CarrierFolder = "Carrier Configurations";
        private const string OffsetFolder = "Offset Configurations";

        /// <summary>
        /// Tokens that AttributeUtility.AppendSelectorString appends to the parent index
        /// attribute's selector for carrier and offset attributes. Subblock attributes use
        /// dictionaries instead.
        /// </summary>
        private const string CarrierSelector = "LTEcarrier";
        private const string OffsetSelector = "LTEoffset";

        /// <summary>
        /// The three offset-count ids below are used twice: each is an editable per-subblock count,
        /// and together they build the cumulative offset count in
        /// CreateOffsetRepeatedAttributesGroup. Changing one id affects both places.
        /// </summary>
        private const int NumberOfSubblocksAttributeId = 3145763;
        private const int NumberOfComponentCarriersAttributeId = 3145743;
        private const int SubblockIntegrationBandwidthAttributeId = 3149887;
        private const int NumberOfEutraOffsetsAttributeId = 3149883;
        private const int NumberOfUtraOffsetsAttributeId = 3149882;
        private const int NumberOfGsmOffsetsAttributeId = 3149890;
        private const int ComponentCarrierIntegrationBandwidthAttributeId = 3149829;
        private const int OffsetFrequencyAttributeId = 3149834;
        private const int OffsetIntegrationBandwidthAttributeId = 3149838;

        /// <summary>
        /// Creates repeated attributes collections for the Acp composite measurement.
        /// </summary>
        public static IEnumerable<IRepeatedAttributesCollection> CreateRepeatedAttributesCollections()
        {
            // The list only ever holds the single subblock collection. Carriers and offsets hang
            // beneath each subblock instance.
            List<IRepeatedAttributesCollection> repeatedAttributesCollections = new List<IRepeatedAttributesCollection>();

            // The subblock count sits above the subblock level, so it is addressed by the signal
            // selector alone. Its coercible range of 1 to int.MaxValue and default of 1 mean at
            // least one subblock always exists.
            var numberOfSubblocksAttribute = AttributeFactory.CreateIntegerCoercibleAttribute(
                AttributeAccess.ConfigurationOnly,
                UpdateBehavior.Constructive,
                NumberOfSubblocksAttributeId,
                CreateSignalSelectorDictionary(),
                true,
                false,
                "Number of Subblocks",
                AttributeTag.ACP_NumberofSubblocks.ToString(),
                SubblockFolder,
                new DefaultStateChecker(),
                1,
                new DefaultMetricUnitsChecker(),
                new Range(1, int.MaxValue));

            // The index attribute is a request-only enum with id 0 whose only entry is 0.
            // CreateSubblockInstance is the delegate that builds each subblock from this
            // collection and an index.
            repeatedAttributesCollections.Add(
                RepeatedAttributesCollectionFactory.CreateRepeatedAttributesCollection(
                numberOfSubblocksAttribute,
                AttributeFactory.CreateEnumAttribute<long>(
                    AttributeAccessBehavior.MonitorModeReadOnly,
                    UpdateBehavior.RequestOnly,
                    0,
                    CreateSignalSelectorDictionary(),
                    false,
                    false,
                    "Subblock Index",
                    AttributeTag.ACP_SubblockIndex.ToString(),
                    SubblockFolder,
                    new DefaultStateChecker(),
                    new Dictionary<long, string> { { 0, "0" } },
                    0),
                CreateSubblockInstance));

            return repeatedAttributesCollections;
        }

        #region Repeated Attribute Collections

        /// <summary>
        /// Creates subblock instances for the collection.  
        /// </summary>
        public static IRepeatedAttributeGroup CreateSubblockInstance(IRepeatedAttributesCollection parent, int index)
        {
            // Driver attributes are built before the child collections. Both are then combined
            // into one group, so a subblock carries its settings together with its carrier and
            // offset collections.
            var driverAttributes = CreateSubblockAttributes(index);

            var repeatedAttributeCollections = CreateSubblockRepeatedAttributesCollections(parent, index);

            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(driverAttributes, repeatedAttributeCollections);
        }

        /// <summary>
        /// Creates carrier instances for the collection.  
        /// </summary>
        public static IRepeatedAttributeGroup CreateCarrierInstance(IRepeatedAttributesCollection parent, int index)
        {
            // The parent's index attribute is passed so the carrier's selector string is derived
            // from the subblock the carrier belongs to.
            var driverAttributes = CreateCarrierAttributes(parent.IndexAttribute, index);

            var repeatedAttributeCollections = new List<IRepeatedAttributesCollection>(0); // no child collections

            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(driverAttributes, repeatedAttributeCollections);
        }

        /// <summary>
        /// Creates offset instances for the collection.  
        /// </summary>
        public static IRepeatedAttributeGroup CreateOffsetInstance(IRepeatedAttributesCollection parent, int index)
        {
            // Offsets follow the same leaf pattern as carriers. Their selector is built from the
            // parent collection's index attribute with the offset token.
            var driverAttributes = CreateOffsetAttributes(parent.IndexAttribute, index);

            var repeatedAttributeCollections = new List<IRepeatedAttributesCollection>(0); // no child collections

            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(driverAttributes, repeatedAttributeCollections);
        }

        /// <summary>
        /// Builds the per-subblock attributes: a read-only integration bandwidth and the UTRA,
        /// EUTRA and GSM offset counts, all addressed by this subblock's index.
        /// </summary>
        static List<IDriverAttribute> CreateSubblockAttributes(int index)
        {
            // A single checker instance is shared by both the EUTRA and the GSM count attributes.
            var enabledDependentStateChecker = new AcpNumberOfOffsetsEnabledStateChecker();

            List<IDriverAttribute> attributes = new List<IDriverAttribute>();
            // Read-only in monitor mode, default 0 Hz, no range limit, shown to 6 significant
            // digits.
            attributes.Add(
                AttributeFactory.CreateDoubleAttribute(
                    AttributeAccess.MonitorModeReadOnly,
                    UpdateBehavior.Constructive,
                    SubblockIntegrationBandwidthAttributeId,
                    CreateSubblockSelectorDictionary(index),
                    true,
                    false,
                    "Subblock Integration Bandwidth",
                    AttributeTag.ACP_SubblockIntegrationBandwidth.ToString(),
                    SubblockFolder,
                    new ReadOnlyStateChecker(),
                    0.0,
                    new DefaultMetricUnitsChecker(Units.Hertz),
                    new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                    6,
                    DoubleFormattingMode.SignificantDigits));

            // The UTRA count is built by its own class from the subblock index rather than through
            // AttributeFactory.
            attributes.Add(new NumberOfUTRAOffsetsAttribute(index));

            // Unlike the subblock and carrier counts, this count accepts 0, so one offset type can
            // be switched off. The default is 1.
            attributes.Add(
                AttributeFactory.CreateIntegerAttribute(
                    AttributeAccess.ConfigurationOnly,
                    UpdateBehavior.Constructive,
                    NumberOfEutraOffsetsAttributeId,
                    CreateSubblockSelectorDictionary(index),
                    true,
                    false,
                    "Number of EUTRA Offsets",
                    AttributeTag.ACP_Offset_NumberofEUTRAOffsets.ToString(),
                    SubblockFolder,
                    enabledDependentStateChecker,
                    1,
                    new DefaultMetricUnitsChecker(),
                    new DefaultIntegerRangeChecker(0, int.MaxValue)));

            // Same rules as the EUTRA count: range 0 to int.MaxValue, default 1, and the shared
            // state checker.
            attributes.Add(
                AttributeFactory.CreateIntegerAttribute(
                    AttributeAccess.ConfigurationOnly,
                    UpdateBehavior.Constructive,
                    NumberOfGsmOffsetsAttributeId,
                    CreateSubblockSelectorDictionary(index),
                    true,
                    false,
                    "Number of GSM Offsets",
                    AttributeTag.ACP_Offset_NumberofGSMOffsets.ToString(),
                    SubblockFolder,
                    enabledDependentStateChecker,
                    1,
                    new DefaultMetricUnitsChecker(),
                    new DefaultIntegerRangeChecker(0, int.MaxValue)));

            return attributes;
        }

        private static List<IDriverAttribute> CreateCarrierAttributes(
            IDriverAttribute parentIndexAttribute,
            int index)
        {
            // One selector string is built per carrier and used by its single attribute.
            var selectorString = AttributeUtility.AppendSelectorString(parentIndexAttribute, CarrierSelector, index);

            List<IDriverAttribute> attributes = new List<IDriverAttribute>();
            // Component carrier bandwidth defaults to 9e6 Hz and must be at least 1 Hz, up to
            // double.MaxValue.
            attributes.Add(
                AttributeFactory.CreateDoubleAttribute(
                    AttributeAccess.MonitorModeReadOnly,
                    UpdateBehavior.Constructive,
                    ComponentCarrierIntegrationBandwidthAttributeId,
                    selectorString,
                    true,
                    false,
                    "CC Integration Bandwidth",
                    AttributeTag.ACP_ComponentCarrier_IntegrationBandwidth.ToString(),
                    CarrierFolder,
                    new ReadOnlyStateChecker(),
                    9e6,
                    new DefaultMetricUnitsChecker(Units.Hertz),
                    new DefaultDoubleRangeChecker(1, double.MaxValue),
                    6,
                    DoubleFormattingMode.SignificantDigits));

            return attributes;
        }

        /// <summary>
        /// Both offset attributes built here share one selector string derived from the parent
        /// index and the offset index.
        /// </summary>
        private static List<IDriverAttribute> CreateOffsetAttributes(
            IDriverAttribute parentIndexAttribute,
            int index)
        {
            var selectorString = AttributeUtility.AppendSelectorString(parentIndexAttribute, OffsetSelector, index);

            List<IDriverAttribute> attributes = new List<IDriverAttribute>();
            // Offset frequency defaults to 1e7 Hz and has no bounds, so negative values pass the
            // range check. It is shown through FrequencyFormatter rather than a significant-digit
            // setting.
            attributes.Add(
                AttributeFactory.CreateDoubleAttribute(
                    AttributeAccess.MonitorModeReadOnly,
                    UpdateBehavior.Constructive,
                    OffsetFrequencyAttributeId,
                    selectorString,
                    true,
                    false,
                    "Frequency",
                    AttributeTag.ACP_Offset_Frequency.ToString(),
                    OffsetFolder,
                    new ReadOnlyStateChecker(),
                    1e7,
                    new DefaultMetricUnitsChecker(Units.Hertz),
                    new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                    new FrequencyFormatter()));

            // Offset integration bandwidth defaults to 9e6 Hz with a lower bound of 1 Hz and no
            // upper bound.
            attributes.Add(
                AttributeFactory.CreateDoubleAttribute(
                    AttributeAccess.MonitorModeReadOnly,
                    UpdateBehavior.Constructive,
                    OffsetIntegrationBandwidthAttributeId,
                    selectorString,
                    true,
                    false,
                    "Integration Bandwidth",
                    AttributeTag.ACP_Offset_IntegrationBandwidth.ToString(),
                    OffsetFolder,
                    new ReadOnlyStateChecker(),
                    9e6,
                    new DefaultMetricUnitsChecker(Units.Hertz),
                    new DefaultDoubleRangeChecker(1, double.PositiveInfinity),
                    6,
                    DoubleFormattingMode.SignificantDigits));

            return attributes;
        }

        /// <summary>
        /// Carrier collections are added before offset collections. Each helper returns a
        /// one-element list, so a subblock ends up with exactly two child collections in that
        /// order.
        /// </summary>
        static List<IRepeatedAttributesCollection> CreateSubblockRepeatedAttributesCollections(IRepeatedAttributesCollection parent, int index)
        {
            var repeatedAttributesCollections = new List<IRepeatedAttributesCollection>();

            repeatedAttributesCollections.AddRange(CreateCarrierRepeatedAttributesGroup(index));
            repeatedAttributesCollections.AddRange(CreateOffsetRepeatedAttributesGroup(index));

            return repeatedAttributesCollections;
        }

        static List<IRepeatedAttributesCollection> CreateCarrierRepeatedAttributesGroup(int index)
        {
            var list = new List<IRepeatedAttributesCollection>();

            // The carrier count is keyed by the subblock selector, so each subblock holds its own
            // number of carriers. Its range of 1 to int.MaxValue with default 1 guarantees at
            // least one carrier.
            var numberOfComponentCarriersAttribute = AttributeFactory.CreateIntegerCoercibleAttribute(
                AttributeAccess.ConfigurationOnly,
                UpdateBehavior.Constructive,
                NumberOfComponentCarriersAttributeId,
                CreateSubblockSelectorDictionary(index),
                true,
                false,
                "Number of Component Carriers",
                AttributeTag.ComponentCarrier_NumberofComponentCarriers.ToString(),
                CarrierFolder,
                new DefaultStateChecker(),
                1,
                new DefaultMetricUnitsChecker(),
                new Range(1, int.MaxValue));

            // The carrier index is an enum whose only entry is 0, addressed at subblock level.
            // CreateCarrierInstance builds each carrier.
            list.Add(
                RepeatedAttributesCollectionFactory.CreateRepeatedAttributesCollection(
                numberOfComponentCarriersAttribute,
                AttributeFactory.CreateEnumAttribute<long>(
                    AttributeAccessBehavior.MonitorModeReadOnly,
                    UpdateBehavior.RequestOnly,
                    0,
                    CreateSubblockSelectorDictionary(index),
                    false,
                    false,
                    "Component Carrier Index",
                    AttributeTag.ACP_ComponentCarrier_CarrierIndex.ToString(),
                    CarrierFolder,
                    new DefaultStateChecker(),
                    new Dictionary<long, string> { { 0, "0" } },
                    0),
                CreateCarrierInstance));

            return list;
        }

        static List<IRepeatedAttributesCollection> CreateOffsetRepeatedAttributesGroup(int index)
        {
            var list = new List<IRepeatedAttributesCollection>();

            // One dictionary object is shared by the count attribute and the index attribute
            // below, not built separately for each.
            var subblockSelectorDictionary = CreateSubblockSelectorDictionary(index);

            // The offset collection is sized by a cumulative attribute built from the EUTRA, UTRA
            // and GSM count ids for this subblock, not by a directly editable count. It is
            // monitor-mode read-only with a default of 1.
            var offsetCountAttribute = AttributeFactory.CreateCumulativeIntegerAttribute(
                AttributeAccess.MonitorModeReadOnly,
                UpdateBehavior.Constructive,
                new int[] { NumberOfEutraOffsetsAttributeId, NumberOfUtraOffsetsAttributeId, NumberOfGsmOffsetsAttributeId },
                subblockSelectorDictionary,
                false,
                "Number of Offsets",
                AttributeTag.ACP_Offset_CalculatedNumberOfOffsets.ToString(),
                SubblockFolder,
                new DefaultStateChecker(),
                1);

            // The offset index is an enum with the single entry 0. CreateOffsetInstance builds
            // each offset.
            list.Add(
                RepeatedAttributesCollectionFactory.CreateRepeatedAttributesCollection(
                offsetCountAttribute,
                AttributeFactory.CreateEnumAttribute<long>(
                    AttributeAccessBehavior.MonitorModeReadOnly,
                    UpdateBehavior.RequestOnly,
                    0,
                    subblockSelectorDictionary,
                    false,
                    false,
                    "Offset Index",
                    AttributeTag.ACP_Offset_Index.ToString(),
                    OffsetFolder,
                    new DefaultStateChecker(),
                    new Dictionary<long, string> { { 0, "0" } },
                    0),
                CreateOffsetInstance));

            return list;
        }

        #endregion

        /// <summary>
        /// The signal selector is fixed at index 0. Each call returns a new dictionary.
        /// </summary>
        private static Dictionary<string, int> CreateSignalSelectorDictionary()
        {
            return new Dictionary<string, int> { { "LTESignal", 0 } };
        }

        /// <summary>
        /// Adds the subblock index to the fixed signal index. For example, index 2 gives {
        /// LTESignal: 0, LTEsubblock: 2 }.
        /// </summary>
        private static Dictionary<string, int> CreateSubblockSelectorDictionary(int index)
        {
            return new Dictionary<string, int> { { "LTESignal", 0 }, { "LTEsubblock", index } };
        }
    }
}
