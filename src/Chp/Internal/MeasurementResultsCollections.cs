/*
 * Describes CHP results as a two-level tree of read-only, hidden result attributes that the
 * framework repeats. The top collection is sized by a subblock count attribute, and
 * CreateSubblockResultsInstance is given as the factory for each subblock group. Each subblock
 * group holds the subblock power and a nested collection sized by that subblock's carrier count,
 * whose factory is CreateCarrierResultsInstance. Each carrier group builds absolute and relative
 * power from the carrier index attribute's context. Every attribute here gets a
 * MeasurementResultStateChecker built from the same CHP measurement-enabled tag.
 */
using System.Collections.Generic;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn;
using NationalInstruments.InstrumentFramework.RFmx.Lte.Internal;

namespace NationalInstruments.InstrumentFramework.RFmx.Lte.Chp.Internal
{
    /// <summary>
    /// Builds the read-only CHP result attributes, one group per subblock and inside it one group
    /// per component carrier, all gated on the CHP measurement-enabled attribute.
    /// </summary>
    internal static class MeasurementResultsCollections
    {
        /// <summary>
        /// Converted to a string once and reused by every state checker in this class, so subblock
        /// and carrier results are all gated on the same attribute tag.
        /// </summary>
        private static readonly string _measurementEnabledTag = AttributeTag.CHP_MeasurementEnabled.ToString();
        /// <summary>
        /// The carrier folder holds the carrier count and carrier index as well as the carrier
        /// powers, not only the power values.
        /// </summary>
        private const string SubblockFolder = "Subblock";
        private const string CarrierFolder = "Carrier";

        public static IEnumerable<IRepeatedAttributesCollection> CreateResultsCollections()
        {
            var collections = new List<IRepeatedAttributesCollection>();

            // The subblock count is coercible into the range 1 to int.MaxValue and sizes the
            // top-level collection. Its context names only LTE signal 0, with no LTEResult
            // selector, unlike the index and power attributes below.
            var numberOfSubblocks = AttributeFactory.CreateIntegerCoercibleAttribute(AttributeAccess.ReadOnly,
               UpdateBehavior.AffectsResultsAndTraces,
               ModeAttributes.NumberOfSubblocksId,
               new Dictionary<string, int>() { { "LTESignal", 0 } },
               supportsComposite: true, isHidden: true, "Number of Subblocks", AttributeTag.CHP_Result_NumberofSubblocks.ToString(),
               SubblockFolder, new MeasurementResultStateChecker(_measurementEnabledTag), 1, new DefaultMetricUnitsChecker(Units.None),
               new Range(1, int.MaxValue), isResult: true);

            // The index attribute maps only the value 0 to "0" and starts at 0, is neither
            // composite nor initializable, and carries the LTEResult 0 context beside the signal.
            var numberOfSubblocksCollection = RepeatedAttributesCollectionFactory.CreateRepeatedAttributesCollection(numberOfSubblocks,
                 AttributeFactory.CreateEnumAttribute<long>(
                     AttributeAccess.ReadOnly, UpdateBehavior.AffectsResults, 0,
                     new Dictionary<string, int>() { { "LTESignal", 0 }, { "LTEResult", 0 } },
                     supportsComposite: false, isHidden: true, "Subblock Index", AttributeTag.CHP_Result_SubblockIndex.ToString(),
                     SubblockFolder, new MeasurementResultStateChecker(_measurementEnabledTag),
                     new Dictionary<long, string>() { { 0, "0" } }, 0, isResult: true, isInitializable: false),
                 CreateSubblockResultsInstance);
            // Only the subblock collection sits at top level; carrier results are reached through
            // each subblock group instead of being listed here.
            collections.Add(numberOfSubblocksCollection);

            return collections;
        }

        /// <summary>
        /// Per-subblock groups hold the subblock power and nest the per-carrier collection of
        /// that subblock.
        /// </summary>
        public static IRepeatedAttributeGroup CreateSubblockResultsInstance(IRepeatedAttributesCollection parent, int index)
        {
            // Both the attributes and the nested collection are keyed by the same index. For index
            // 1 the power context holds LTEsubblockResult 1 and the carrier count context holds
            // LTEsubblock 1, so both refer to the same subblock.
            var attributes = CreateSubblockResults(index);
            var attributesCollection = CreateCarrierResultsCollections(index);
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(attributes, attributesCollection);
        }

        /// <summary>
        /// Carrier groups are leaves; their context is taken from the parent's index attribute, so
        /// each carrier reads the results of its own subblock and carrier pair.
        /// </summary>
        public static IRepeatedAttributeGroup CreateCarrierResultsInstance(IRepeatedAttributesCollection parent, int index)
        {
            // Per the summaries, for subblock 1 and carrier 2 the context {LTESignal 0, LTEResult
            // 0, LTEsubblockResult 1} gains LTEcarrierResult 2.
            var attributes = CreateCarrierResults(parent.IndexAttribute, index);
            // An empty list with capacity 0 ends the nesting; nothing repeats below a carrier.
            var attributesCollection = new List<IRepeatedAttributesCollection>(0);
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(attributes, attributesCollection);
        }

        private static List<IDriverAttribute> CreateSubblockResults(int index)
        {
            var attributes = new List<IDriverAttribute>();

            // The NaN default shows an unread power as NaN rather than a plausible dBm value. The
            // unbounded range checker accepts any reading, and fixed two-decimal formatting shows
            // -12.3456 as -12.35.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(AttributeAccess.ReadOnly,
                UpdateBehavior.AffectsResultsAndTraces, 3158042,
                dictionaryOfContext: new Dictionary<string, int>()
                {
                    { "LTESignal", 0 },
                    {"LTEResult", 0 },
                    {"LTEsubblockResult", index}
                },
                supportsComposite: true, isHidden: true, "Subblock Power", AttributeTag.CHP_Results_SubblockPower.ToString(), SubblockFolder,
                new MeasurementResultStateChecker(_measurementEnabledTag), defaultValue: double.NaN,
                new DefaultMetricUnitsChecker(Units.DecibelsMilliwatts),
                new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                decimalPlaces: 2, DoubleFormattingMode.FixedDecimalPlaces, isResult: true));

            return attributes;
        }

        /// <summary>
        /// The carrier context is the parent's subblock context with "LTEcarrierResult" and the
        /// carrier index appended.
        /// </summary>
        private static List<IDriverAttribute> CreateCarrierResults(IDriverAttribute parentIndexAttribute, int index)
        {
            var attributes = new List<IDriverAttribute>();

            // Absolute and relative power each build the same context from separate
            // AppendSelectorString calls. They share the NaN default, unbounded range and two
            // fixed decimals, and differ in identifier, tag and unit.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(AttributeAccess.ReadOnly,
                UpdateBehavior.AffectsResultsAndTraces, 3158043,
                dictionaryOfContext: AttributeUtility.AppendSelectorString(parentIndexAttribute, "LTEcarrierResult", index),
                supportsComposite: true, isHidden: true, "Absolute Power", AttributeTag.CHP_Results_ComponentCarrier_AbsolutePower.ToString(), CarrierFolder,
                new MeasurementResultStateChecker(_measurementEnabledTag), defaultValue: double.NaN,
                new DefaultMetricUnitsChecker(Units.DecibelsMilliwatts),
                new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                decimalPlaces: 2, DoubleFormattingMode.FixedDecimalPlaces, isResult: true));

            // Relative power is reported as a decibel ratio instead of dBm.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(AttributeAccess.ReadOnly,
                UpdateBehavior.AffectsResultsAndTraces, 3158044,
                dictionaryOfContext: AttributeUtility.AppendSelectorString(parentIndexAttribute, "LTEcarrierResult", index),
                supportsComposite: true, isHidden: true, "Relative Power", AttributeTag.CHP_Results_ComponentCarrier_RelativePower.ToString(), CarrierFolder,
                new MeasurementResultStateChecker(_measurementEnabledTag), defaultValue: double.NaN,
                new DefaultMetricUnitsChecker(Units.DecibelRatio),
                new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                decimalPlaces: 2, DoubleFormattingMode.FixedDecimalPlaces, isResult: true));

            return attributes;
        }

        /// <summary>
        /// The carrier count is read for this subblock, and the carrier index carries the
        /// subblock's result context that CreateCarrierResultsInstance appends the carrier to.
        /// </summary>
        private static List<IRepeatedAttributesCollection> CreateCarrierResultsCollections(int index)
        {
            var collections = new List<IRepeatedAttributesCollection>();

            // The carrier count's context uses the LTEsubblock selector without LTEResult. The
            // carrier index and carrier powers instead use LTEsubblockResult under LTEResult 0.
            // Like the subblock count, it is coerced into 1 to int.MaxValue.
            var numberOfCarriers = AttributeFactory.CreateIntegerCoercibleAttribute(AttributeAccess.ReadOnly,
               UpdateBehavior.AffectsResultsAndTraces,
               3145743,
               new Dictionary<string, int>() { { "LTESignal", 0 }, { "LTEsubblock", index } },
               supportsComposite: true, isHidden: true, "Number of Component Carriers", AttributeTag.Results_ComponentCarrier_NumberofComponentCarriers.ToString(),
               CarrierFolder, new MeasurementResultStateChecker(_measurementEnabledTag), 1, new DefaultMetricUnitsChecker(Units.None),
               new Range(1, int.MaxValue), isResult: true);

            // The carrier index repeats the subblock index pattern, a single 0 to "0" mapping and
            // start value 0. It adds LTEsubblockResult for this subblock, which gives the index
            // attribute the subblock context that carrier groups extend.
            collections.Add(RepeatedAttributesCollectionFactory.CreateRepeatedAttributesCollection(numberOfCarriers,
                 AttributeFactory.CreateEnumAttribute<long>(
                     AttributeAccess.ReadOnly, UpdateBehavior.AffectsResults, 0,
                     new Dictionary<string, int>() { { "LTESignal", 0 }, { "LTEResult", 0 }, { "LTEsubblockResult", index } },
                     supportsComposite: false, isHidden: true, "Component Carrier Index", AttributeTag.CHP_Result_ComponentCarrier_CarrierIndex.ToString(),
                     CarrierFolder, new MeasurementResultStateChecker(_measurementEnabledTag),
                     new Dictionary<long, string>() { { 0, "0" } }, 0, isResult: true, isInitializable: false),
                 CreateCarrierResultsInstance));

            return collections;
        }
    }
}
