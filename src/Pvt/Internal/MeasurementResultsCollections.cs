/*
 * Builds the nested tree of LTE PVT result attributes. At the top is one subblock collection whose
 * size is set by the number-of-subblocks attribute. Each subblock holds a component carrier
 * collection whose size is set by its own count attribute, and each carrier holds five output
 * results. CreateResultsCollections is the entry point. The two public Create...Instance methods
 * are handed to the collection factory as builders that take the owning collection and an index,
 * and that index is written into each selector so a carrier's results address the right subblock
 * and carrier. Every attribute is an output whose state checker is built on the PVT
 * measurement-enabled tag.
 */
using System.Collections.Generic;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn;
using NationalInstruments.InstrumentFramework.RFmx.Lte.Internal;
using static NationalInstruments.InstrumentFramework.RFmx.RFSigAn.AttributeFactory;
using static NationalInstruments.InstrumentFramework.RFSigAn.RepeatedAttributeGroupFactory;
using static NationalInstruments.InstrumentFramework.RFSigAn.RepeatedAttributesCollectionFactory;

namespace NationalInstruments.InstrumentFramework.RFmx.Lte.Pvt.Internal
{
    internal static class MeasurementResultsCollections
    {
        /// <summary>
        /// Tag of the PVT measurement-enabled attribute; every MeasurementResultStateChecker in
        /// this class is constructed with it.
        /// </summary>
        private static readonly string _measurementEnabledTag = AttributeTag.PVT_MeasurementEnabled.ToString();

        /// <summary>
        /// Folder names that group the subblock-level and carrier-level attributes; the same
        /// strings appear again in MeasurementTraces.
        /// </summary>
        private const string SubblockFolder = "Subblock";
        private const string CarrierFolder = "Carrier";

        /// <summary>
        /// Returns a list holding exactly one collection. The subblock count is bounded to
        /// 1..int.MaxValue with a default of 1 and is selected by LTESignal 0 alone.
        /// </summary>
        public static IEnumerable<IRepeatedAttributesCollection> CreateResultsCollections()
        {
            List<IRepeatedAttributesCollection> repeatedAttributesCollections = new List<IRepeatedAttributesCollection>();

            // LTE.PVT.Results.NumberOfSubblocks
            var numberOfSubblocksAttribute = CreateIntegerCoercibleAttribute(AttributeAccess.Output, UpdateBehavior.StateDependency, ModeAttributes.NumberOfSubblocksId, new Dictionary<string, int>() { { "LTESignal", 0 } }, true, true,
                "Number of Subblocks", AttributeTag.PVT_Result_NumberofSubblocks.ToString(), SubblockFolder, new MeasurementResultStateChecker(_measurementEnabledTag), 1L, new DefaultMetricUnitsChecker(Units.Unitless),
                new Range(1L, int.MaxValue), true);

            // The subblock index attribute is immutable and offers the single choice 0 shown as
            // "0", selected by LTESignal 0 and LTEResult 0. CreateSubblockResultsInstance is given
            // to the collection as the builder for each subblock group.
            repeatedAttributesCollections.Add(CreateRepeatedAttributesCollection(numberOfSubblocksAttribute,
                CreateEnumAttribute<long>(AttributeAccess.Output, UpdateBehavior.Immutable, 0,
                new Dictionary<string, int>() { { "LTESignal", 0 }, { "LTEResult", 0 } }, false, true,
                "Subblock Index", AttributeTag.PVT_Result_SubblockIndex.ToString(), SubblockFolder, new MeasurementResultStateChecker(_measurementEnabledTag), new Dictionary<long, string>() { { 0L, "0" } }, 0L, true, false),
                CreateSubblockResultsInstance));

            return repeatedAttributesCollections;
        }

        // LTE.PVT.Results.getName()
        public static IRepeatedAttributeGroup CreateSubblockResultsInstance(IRepeatedAttributesCollection parent, int index)
        {
            // A subblock group owns no attributes of its own and only carries the carrier
            // collection built for its index; for example, index 1 yields a carrier count
            // attribute selected with LTEsubblock 1.
            List<IDriverAttribute> attributes = new List<IDriverAttribute>();
            // Create Result Collections
            List<IRepeatedAttributesCollection> results = CreateSubblockResultsCollections(parent, index);

            // Return RepeatedAttributeGroup
            return CreateRepeatedAttributeGroup(attributes, results);
        }

        // LTE.PVT.Result.ComponentCarrier.getName()
        public static IRepeatedAttributeGroup CreateComponentCarrierResultsInstance(IRepeatedAttributesCollection parent, int index)
        {
            // A carrier group holds the five result attributes keyed by the parent collection's
            // index attribute plus this carrier's index. Below a carrier there are no nested
            // collections.
            List<IDriverAttribute> attributes = CreateComponentCarrierResults(parent.IndexAttribute, index);

            // Create Measurement Group without Result Collections
            List<IRepeatedAttributesCollection> results = new List<IRepeatedAttributesCollection>(0);

            // Return RepeatedAttributeGroup
            return CreateRepeatedAttributeGroup(attributes, results);
        }

        /// <summary>
        /// Each selector is the parent index attribute's selector with LTEcarrierResult and the
        /// carrier index appended, so carrier 2 reads results at its subblock's selector extended
        /// by carrier 2. The double results default to NaN, accept any value from negative to
        /// positive infinity, and display two digits. Measurement Status is an enum that defaults
        /// to 0, which maps to Fail.
        /// </summary>
        private static List<IDriverAttribute> CreateComponentCarrierResults(IDriverAttribute parentIndexAttribute, int index)
        {
            // List of attributes for attribute collection
            List<IDriverAttribute> attributes = new List<IDriverAttribute>();

            // LTE.PVT.Result.ComponentCarrier.MeasurementStatus
            attributes.Add(CreateEnumAttribute<long>(AttributeAccess.Output, UpdateBehavior.StateDependency, 3182606, AttributeUtility.AppendSelectorString(parentIndexAttribute, "LTEcarrierResult", index), true, true,
                "Measurement Status", AttributeTag.PVT_Results_MeasurementStatus.ToString(), CarrierFolder, new MeasurementResultStateChecker(_measurementEnabledTag),
                new Dictionary<long, string>() { { 0L, "Fail" }, { 1L, "Pass" } }, 0L, true, false));

            // LTE.PVT.Result.ComponentCarrier.MeanAbsoluteOffPowerBefore
            attributes.Add(CreateDoubleAttribute(AttributeAccess.Output, UpdateBehavior.StateDependency, 3182608, AttributeUtility.AppendSelectorString(parentIndexAttribute, "LTEcarrierResult", index), true, true,
                "Mean Absolute OFF Power Before", AttributeTag.PVT_Results_MeanAbsoluteOFFPowerBefore.ToString(), CarrierFolder, new MeasurementResultStateChecker(_measurementEnabledTag), double.NaN,
                new DefaultMetricUnitsChecker(Units.PowerRatio), new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity), 2, DoubleFormattingMode.NumDigits, true));

            // LTE.PVT.Result.ComponentCarrier.MeanAbsoluteOffPowerAfter
            attributes.Add(CreateDoubleAttribute(AttributeAccess.Output, UpdateBehavior.StateDependency, 3182609, AttributeUtility.AppendSelectorString(parentIndexAttribute, "LTEcarrierResult", index), true, true,
                "Mean Absolute OFF Power After", AttributeTag.PVT_Results_MeanAbsoluteOFFPowerAfter.ToString(), CarrierFolder, new MeasurementResultStateChecker(_measurementEnabledTag), double.NaN,
                new DefaultMetricUnitsChecker(Units.PowerRatio), new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity), 2, DoubleFormattingMode.NumDigits, true));

            // LTE.PVT.Result.ComponentCarrier.MeanAbsoluteOnPower
            attributes.Add(CreateDoubleAttribute(AttributeAccess.Output, UpdateBehavior.StateDependency, 3182610, AttributeUtility.AppendSelectorString(parentIndexAttribute, "LTEcarrierResult", index), true, true,
                "Mean Absolute ON Power", AttributeTag.PVT_Results_MeanAbsoluteONPower.ToString(), CarrierFolder, new MeasurementResultStateChecker(_measurementEnabledTag), double.NaN,
                new DefaultMetricUnitsChecker(Units.PowerRatio), new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity), 2, DoubleFormattingMode.NumDigits, true));

            // LTE.PVT.Result.ComponentCarrier.BurstWidth
            attributes.Add(CreateDoubleAttribute(AttributeAccess.Output, UpdateBehavior.StateDependency, 3182612, AttributeUtility.AppendSelectorString(parentIndexAttribute, "LTEcarrierResult", index), true, true,
                "Burst Width", AttributeTag.PVT_Results_BurstWidth.ToString(), CarrierFolder, new MeasurementResultStateChecker(_measurementEnabledTag), double.NaN,
                new DefaultMetricUnitsChecker(Units.Time), new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity), formatter: new SecondsFormatter(), optionalProperty: true));

            // The list keeps insertion order: status, the three power results, then burst width.
            // Burst width alone uses time units and a SecondsFormatter instead of a fixed
            // two-digit format.
            return attributes;
        }

        /// <summary>
        /// Only the subblock index is used here; it is forwarded so the carrier count and carrier
        /// index selectors point at this subblock.
        /// </summary>
        private static List<IRepeatedAttributesCollection> CreateSubblockResultsCollections(IRepeatedAttributesCollection parent, int index)
        {
            List<IRepeatedAttributesCollection> repeatedAttributesCollections = new List<IRepeatedAttributesCollection>();

            repeatedAttributesCollections.AddRange(CreateComponentCarrierResultsGroup(index));

            return repeatedAttributesCollections;
        }

        /// <summary>
        /// For subblock index 1, the carrier count is read with selector LTESignal 0, LTEsubblock
        /// 1. The carrier index uses LTESignal 0, LTEResult 0, LTEsubblockResult 1. The count is
        /// bounded to 1..int.MaxValue with a default of 1.
        /// </summary>
        private static List<IRepeatedAttributesCollection> CreateComponentCarrierResultsGroup(int index)
        {
            List<IRepeatedAttributesCollection> repeatedAttributesCollections = new List<IRepeatedAttributesCollection>();

            // LTE.PVT.Result.ComponentCarrier.NumberOfComponentCarriers
            var numberOfComponentCarriersAttribute = CreateIntegerCoercibleAttribute(AttributeAccess.Output, UpdateBehavior.StateDependency, 3145743, new Dictionary<string, int>() { { "LTESignal", 0 }, { "LTEsubblock", index } }, true, true,
                "Number of Component Carriers", AttributeTag.Results_ComponentCarrier_NumberofComponentCarriers.ToString(), CarrierFolder, new MeasurementResultStateChecker(_measurementEnabledTag), 1L, new DefaultMetricUnitsChecker(Units.Unitless),
                new Range(1L, int.MaxValue), true);

            // CreateComponentCarrierResultsInstance builds each carrier group and reads its
            // selector base from this collection's index attribute.
            repeatedAttributesCollections.Add(CreateRepeatedAttributesCollection(numberOfComponentCarriersAttribute,
                CreateEnumAttribute<long>(AttributeAccess.Output, UpdateBehavior.Immutable, 0,
                new Dictionary<string, int>() { { "LTESignal", 0 }, { "LTEResult", 0 }, { "LTEsubblockResult", index } }, false, true,
                "Component Carrier Index", AttributeTag.PVT_Result_ComponentCarrier_CarrierIndex.ToString(), CarrierFolder, new MeasurementResultStateChecker(_measurementEnabledTag), new Dictionary<long, string>() { { 0L, "0" } }, 0L, true, false),
                CreateComponentCarrierResultsInstance));
            return repeatedAttributesCollections;
        }
    }
}
