/*
 * Builds the read-only ACP result tree as nested repeated collections. CreateResultsCollections
 * returns the subblock collection, and CreateSubblockResultsInstance fills each subblock group
 * with its power result plus one carrier collection and one offset collection, whose groups come
 * from the two other Create...Instance callbacks. Counts are read with settings selectors that use
 * LTESignal and LTEsubblock, while result values use LTEResult, LTEsubblockResult and a carrier or
 * offset key. Nothing is cached: every call creates new attribute objects, and the only shared
 * state is the static tag and the constants.
 */
using System.Collections.Generic;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn;
using NationalInstruments.InstrumentFramework.RFmx.Lte.Internal;

namespace NationalInstruments.InstrumentFramework.RFmx.Lte.Acp.Internal
{
    /// <summary>
    /// Builds the read-only ACP result tree: one group per subblock, and inside each subblock one
    /// group per component carrier and one group per offset (EUTRA, UTRA and GSM offsets together),
    /// all gated on the ACP measurement-enabled attribute.
    /// </summary>
    internal static class MeasurementResultsCollections
    {
        /// <summary>
        /// Every state checker in this class is built from this tag, so all results, counts and
        /// index attributes here follow the ACP measurement-enabled attribute.
        /// </summary>
        private static readonly string _measurementEnabledTag = AttributeTag.ACP_MeasurementEnabled.ToString();

        /// <summary>
        /// Folder names decide table grouping: the host in this document groups visible results by
        /// index path and folder, so subblock, carrier and offset results print as separate tables.
        /// </summary>
        private const string SubblockFolder = "Subblock";
        private const string CarrierFolder = "Carrier";
        /// <summary>
        /// The formatter's "Offset" group splits the results in this folder into its Lower and
        /// Upper subgroups.
        /// </summary>
        private const string OffsetFolder = "Offset";

        /// <summary>
        /// The three identifiers summed by the cumulative offset count, passed in EUTRA, UTRA, GSM
        /// order.
        /// </summary>
        private const int NumberOfEutraOffsetsAttributeId = 3149883;
        private const int NumberOfUtraOffsetsAttributeId = 3149882;
        private const int NumberOfGsmOffsetsAttributeId = 3149890;

        /// <summary>
        /// Returns a list with exactly one collection; carrier and offset collections exist only
        /// inside subblock groups.
        /// </summary>
        public static IEnumerable<IRepeatedAttributesCollection> CreateResultsCollections()
        {
            List<IRepeatedAttributesCollection> repeatedAttributesCollections = new List<IRepeatedAttributesCollection>();

            // The count reuses the mode's subblock count identifier with only LTESignal 0 in its
            // selector, defaults to 1 and is limited to the range 1 to int.MaxValue.
            var numberOfSubblocksAttribute = AttributeFactory.CreateIntegerCoercibleAttribute(AttributeAccess.Output, UpdateBehavior.StateDependency, ModeAttributes.NumberOfSubblocksId, new Dictionary<string, int>() { { "LTESignal", 0 } }, true, true,
                "Number of Subblocks", AttributeTag.ACP_Result_NumberofSubblocks.ToString(), SubblockFolder, new MeasurementResultStateChecker(_measurementEnabledTag), 1L, new DefaultMetricUnitsChecker(Units.Unitless),
                new Range(1L, int.MaxValue), true);

            // The index attribute's selector holds LTESignal 0 and LTEResult 0 with no subblock
            // key, and its enum map names only 0; CreateSubblockResultsInstance is the callback
            // that builds each subblock group from the collection and an index.
            repeatedAttributesCollections.Add(RepeatedAttributesCollectionFactory.CreateRepeatedAttributesCollection(numberOfSubblocksAttribute,
                AttributeFactory.CreateEnumAttribute<long>(AttributeAccess.Output, UpdateBehavior.Immutable, 0,
                new Dictionary<string, int>() { { "LTESignal", 0 }, { "LTEResult", 0 } }, false, true,
                "Subblock Index", AttributeTag.ACP_Result_SubblockIndex.ToString(), SubblockFolder, new MeasurementResultStateChecker(_measurementEnabledTag), new Dictionary<long, string>() { { 0L, "0" } }, 0L, true, false),
                CreateSubblockResultsInstance));

            return repeatedAttributesCollections;
        }

        /// <summary>
        /// The parent is not read; the index alone sets the subblock power selector and the
        /// LTEsubblock key of both child counts, so subblock 1 reads its carrier and offset counts
        /// with LTEsubblock 1.
        /// </summary>
        public static IRepeatedAttributeGroup CreateSubblockResultsInstance(IRepeatedAttributesCollection parent, int index)
        {
            List<IDriverAttribute> attributes = CreateSubblockResults(index);

            // Carrier collections come before offset collections, as in the settings tree.
            List<IRepeatedAttributesCollection> results = new List<IRepeatedAttributesCollection>();
            results.AddRange(CreateComponentCarrierResultsGroup(index));
            results.AddRange(CreateOffsetResultsGroup(index));

            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(attributes, results);
        }

        /// <summary>
        /// Leaf group: the carrier results take their selector from the parent's index attribute,
        /// and the group holds no nested collections.
        /// </summary>
        public static IRepeatedAttributeGroup CreateComponentCarrierResultsInstance(IRepeatedAttributesCollection parent, int index)
        {
            // When parent is the collection built in CreateComponentCarrierResultsGroup, its index
            // attribute's selector already holds LTEsubblockResult for the owning subblock, and
            // CreateComponentCarrierResults appends the carrier index to it.
            List<IDriverAttribute> attributes = CreateComponentCarrierResults(parent.IndexAttribute, index);
            List<IRepeatedAttributesCollection> results = new List<IRepeatedAttributesCollection>(0);

            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(attributes, results);
        }

        /// <summary>
        /// Leaf group built the same way as the carrier one, holding the eight lower and upper
        /// results of one offset.
        /// </summary>
        public static IRepeatedAttributeGroup CreateOffsetResultsInstance(IRepeatedAttributesCollection parent, int index)
        {
            List<IDriverAttribute> attributes = CreateOffsetResults(parent.IndexAttribute, index);
            List<IRepeatedAttributesCollection> results = new List<IRepeatedAttributesCollection>(0);

            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(attributes, results);
        }

        private static List<IDriverAttribute> CreateSubblockResults(int index)
        {
            List<IDriverAttribute> attributes = new List<IDriverAttribute>();

            // Subblock power is addressed by LTESignal 0, LTEResult 0 and LTEsubblockResult set to
            // the instance index, so subblock 2 reads with LTEsubblockResult 2; its units follow
            // the ACP power units attribute.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(AttributeAccess.Output, UpdateBehavior.StateDependency, 3149859, new Dictionary<string, int>() { { "LTESignal", 0 }, { "LTEResult", 0 }, { "LTEsubblockResult", index } }, true, true,
                "Subblock Power", AttributeTag.ACP_Results_SubblockPower.ToString(), SubblockFolder, new MeasurementResultStateChecker(_measurementEnabledTag), double.NaN,
                new PowerUnitsChecker(AttributeTag.ACP_PowerUnits.ToString()), new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity), 2, DoubleFormattingMode.AdjustedDecimalDigits, true));

            return attributes;
        }

        private static List<IDriverAttribute> CreateComponentCarrierResults(IDriverAttribute parentIndexAttribute, int index)
        {
            // Both carrier results share one selector built from the parent index attribute and
            // the LTEcarrierResult key with this index; carrier 2 of subblock 1 adds
            // LTEcarrierResult 2 to a parent selector holding LTEsubblockResult 1.
            var selectorString = AttributeUtility.AppendSelectorString(parentIndexAttribute, "LTEcarrierResult", index);
            List<IDriverAttribute> attributes = new List<IDriverAttribute>();

            attributes.Add(AttributeFactory.CreateDoubleAttribute(AttributeAccess.Output, UpdateBehavior.StateDependency, 3149860, selectorString, true, true,
                "Absolute Power", AttributeTag.ACP_Results_ComponentCarrier_AbsolutePower.ToString(), CarrierFolder, new MeasurementResultStateChecker(_measurementEnabledTag), double.NaN,
                new PowerUnitsChecker(AttributeTag.ACP_PowerUnits.ToString()), new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity), 2, DoubleFormattingMode.AdjustedDecimalDigits, true));

            // Relative power is fixed to dBc, while absolute power follows the ACP power units
            // attribute.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(AttributeAccess.Output, UpdateBehavior.StateDependency, 3149861, selectorString, true, true,
                "Relative Power", AttributeTag.ACP_Results_ComponentCarrier_RelativePower.ToString(), CarrierFolder, new MeasurementResultStateChecker(_measurementEnabledTag), double.NaN,
                new DefaultMetricUnitsChecker(Units.DecibelRelativeToCarrier), new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity), 2, DoubleFormattingMode.AdjustedDecimalDigits, true));

            return attributes;
        }

        /// <summary>
        /// Each offset group holds the lower and the upper sideband results of one offset.
        /// </summary>
        private static List<IDriverAttribute> CreateOffsetResults(IDriverAttribute parentIndexAttribute, int index)
        {
            // One selector, with LTEoffsetResult set to the offset index, is shared by all eight
            // results of the offset.
            var selectorString = AttributeUtility.AppendSelectorString(parentIndexAttribute, "LTEoffsetResult", index);
            List<IDriverAttribute> attributes = new List<IDriverAttribute>();

            // Frequencies pass a FrequencyFormatter through named arguments instead of a digit
            // count; bandwidths use 6 significant digits and powers use 2 adjusted decimal digits.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(AttributeAccess.Output, UpdateBehavior.StateDependency, 3149862, selectorString, true, true,
                "Lower Offset Frequency", AttributeTag.ACP_Results_LowerOffset_Frequency.ToString(), OffsetFolder, new MeasurementResultStateChecker(_measurementEnabledTag), double.NaN,
                new DefaultMetricUnitsChecker(Units.Hertz), new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity), formatter: new FrequencyFormatter(), optionalProperty: true));

            attributes.Add(AttributeFactory.CreateDoubleAttribute(AttributeAccess.Output, UpdateBehavior.StateDependency, 3149863, selectorString, true, true,
                "Lower Offset Integration Bandwidth", AttributeTag.ACP_Results_LowerOffset_IntegrationBandwidth.ToString(), OffsetFolder, new MeasurementResultStateChecker(_measurementEnabledTag), double.NaN,
                new DefaultMetricUnitsChecker(Units.Hertz), new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity), 6, DoubleFormattingMode.SignificantDigits, true));

            attributes.Add(AttributeFactory.CreateDoubleAttribute(AttributeAccess.Output, UpdateBehavior.StateDependency, 3149864, selectorString, true, true,
                "Lower Offset Absolute Power", AttributeTag.ACP_Results_LowerOffset_AbsolutePower.ToString(), OffsetFolder, new MeasurementResultStateChecker(_measurementEnabledTag), double.NaN,
                new PowerUnitsChecker(AttributeTag.ACP_PowerUnits.ToString()), new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity), 2, DoubleFormattingMode.AdjustedDecimalDigits, true));

            attributes.Add(AttributeFactory.CreateDoubleAttribute(AttributeAccess.Output, UpdateBehavior.StateDependency, 3149865, selectorString, true, true,
                "Lower Offset Relative Power", AttributeTag.ACP_Results_LowerOffset_RelativePower.ToString(), OffsetFolder, new MeasurementResultStateChecker(_measurementEnabledTag), double.NaN,
                new DefaultMetricUnitsChecker(Units.DecibelRelativeToCarrier), new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity), 2, DoubleFormattingMode.AdjustedDecimalDigits, true));

            // The upper results repeat the lower four with their own identifiers and tags, so each
            // offset group lists its results lower first, then upper.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(AttributeAccess.Output, UpdateBehavior.StateDependency, 3149866, selectorString, true, true,
                "Upper Offset Frequency", AttributeTag.ACP_Results_UpperOffset_Frequency.ToString(), OffsetFolder, new MeasurementResultStateChecker(_measurementEnabledTag), double.NaN,
                new DefaultMetricUnitsChecker(Units.Hertz), new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity), formatter: new FrequencyFormatter(), optionalProperty: true));

            attributes.Add(AttributeFactory.CreateDoubleAttribute(AttributeAccess.Output, UpdateBehavior.StateDependency, 3149867, selectorString, true, true,
                "Upper Offset Integration Bandwidth", AttributeTag.ACP_Results_UpperOffset_IntegrationBandwidth.ToString(), OffsetFolder, new MeasurementResultStateChecker(_measurementEnabledTag), double.NaN,
                new DefaultMetricUnitsChecker(Units.Hertz), new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity), 6, DoubleFormattingMode.SignificantDigits, true));

            attributes.Add(AttributeFactory.CreateDoubleAttribute(AttributeAccess.Output, UpdateBehavior.StateDependency, 3149868, selectorString, true, true,
                "Upper Offset Absolute Power", AttributeTag.ACP_Results_UpperOffset_AbsolutePower.ToString(), OffsetFolder, new MeasurementResultStateChecker(_measurementEnabledTag), double.NaN,
                new PowerUnitsChecker(AttributeTag.ACP_PowerUnits.ToString()), new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity), 2, DoubleFormattingMode.AdjustedDecimalDigits, true));

            attributes.Add(AttributeFactory.CreateDoubleAttribute(AttributeAccess.Output, UpdateBehavior.StateDependency, 3149869, selectorString, true, true,
                "Upper Offset Relative Power", AttributeTag.ACP_Results_UpperOffset_RelativePower.ToString(), OffsetFolder, new MeasurementResultStateChecker(_measurementEnabledTag), double.NaN,
                new DefaultMetricUnitsChecker(Units.DecibelRelativeToCarrier), new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity), 2, DoubleFormattingMode.AdjustedDecimalDigits, true));

            return attributes;
        }

        /// <summary>
        /// Returns one collection whose count is read per subblock and whose groups come from
        /// CreateComponentCarrierResultsInstance.
        /// </summary>
        private static List<IRepeatedAttributesCollection> CreateComponentCarrierResultsGroup(int index)
        {
            List<IRepeatedAttributesCollection> repeatedAttributesCollections = new List<IRepeatedAttributesCollection>();

            // The count selector uses the LTEsubblock settings key with the subblock index; it
            // defaults to 1 and is limited to the range 1 to int.MaxValue.
            var numberOfComponentCarriersAttribute = AttributeFactory.CreateIntegerCoercibleAttribute(AttributeAccess.Output, UpdateBehavior.StateDependency, 3145743, new Dictionary<string, int>() { { "LTESignal", 0 }, { "LTEsubblock", index } }, true, true,
                "Number of Component Carriers", AttributeTag.Results_ComponentCarrier_NumberofComponentCarriers.ToString(), CarrierFolder, new MeasurementResultStateChecker(_measurementEnabledTag), 1L, new DefaultMetricUnitsChecker(Units.Unitless),
                new Range(1L, int.MaxValue), true);

            // This index attribute carries LTEsubblockResult for the subblock and is the parent
            // index attribute that the carrier result selectors extend.
            repeatedAttributesCollections.Add(RepeatedAttributesCollectionFactory.CreateRepeatedAttributesCollection(numberOfComponentCarriersAttribute,
                AttributeFactory.CreateEnumAttribute<long>(AttributeAccess.Output, UpdateBehavior.Immutable, 0,
                new Dictionary<string, int>() { { "LTESignal", 0 }, { "LTEResult", 0 }, { "LTEsubblockResult", index } }, false, true,
                "Component Carrier Index", AttributeTag.ACP_Result_ComponentCarrier_CarrierIndex.ToString(), CarrierFolder, new MeasurementResultStateChecker(_measurementEnabledTag), new Dictionary<long, string>() { { 0L, "0" } }, 0L, true, false),
                CreateComponentCarrierResultsInstance));
            return repeatedAttributesCollections;
        }

        /// <summary>
        /// The offset count is the sum of the subblock's EUTRA, UTRA and GSM offset counts, as in
        /// the settings tree, so 2 EUTRA, 1 UTRA and 0 GSM offsets give 3 offset result groups.
        /// </summary>
        private static List<IRepeatedAttributesCollection> CreateOffsetResultsGroup(int index)
        {
            List<IRepeatedAttributesCollection> repeatedAttributesCollections = new List<IRepeatedAttributesCollection>();

            // Unlike the other counts, this one is built from three driver identifiers instead of
            // one and takes no units or range checker; its selector uses LTEsubblock with the
            // subblock index.
            var numberOfOffsetsAttribute = AttributeFactory.CreateCumulativeIntegerAttribute(
                AttributeAccess.Output,
                UpdateBehavior.StateDependency,
                new int[] { NumberOfEutraOffsetsAttributeId, NumberOfUtraOffsetsAttributeId, NumberOfGsmOffsetsAttributeId },
                new Dictionary<string, int>() { { "LTESignal", 0 }, { "LTEsubblock", index } },
                false,
                "Number of Offsets",
                AttributeTag.ACP_Result_Offset_NumberofOffsets.ToString(),
                OffsetFolder,
                new MeasurementResultStateChecker(_measurementEnabledTag),
                1);

            // The offset index attribute has the same subblock result selector as the carrier
            // index attribute, so offset results are addressed under the same subblock.
            repeatedAttributesCollections.Add(RepeatedAttributesCollectionFactory.CreateRepeatedAttributesCollection(numberOfOffsetsAttribute,
                AttributeFactory.CreateEnumAttribute<long>(AttributeAccess.Output, UpdateBehavior.Immutable, 0,
                new Dictionary<string, int>() { { "LTESignal", 0 }, { "LTEResult", 0 }, { "LTEsubblockResult", index } }, false, true,
                "Offset Index", AttributeTag.ACP_Result_Offset_Index.ToString(), OffsetFolder, new MeasurementResultStateChecker(_measurementEnabledTag), new Dictionary<long, string>() { { 0L, "0" } }, 0L, true, false),
                CreateOffsetResultsInstance));
            return repeatedAttributesCollections;
        }
    }
}
