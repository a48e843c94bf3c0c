/*
 * Builds the read-only result attributes of the occupied bandwidth measurement, grouped by
 * subblock. CreateResultsCollections returns one repeated collection that pairs a hidden
 * subblock-count attribute and a subblock-index attribute with CreateSubblockResultsInstance as
 * the per-index callback. That callback builds a group of five double attributes whose context
 * carries the given index. Every attribute here uses a MeasurementResultStateChecker keyed on the
 * measurement-enabled tag.
 */
using System.Collections.Generic;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn;
using NationalInstruments.InstrumentFramework.RFmx.Lte.Internal;

namespace NationalInstruments.InstrumentFramework.RFmx.Lte.Obw.Internal
{
    internal static class MeasurementResultsCollections
    {
        /// <summary>
        /// Built once from the enum name and shared by every result attribute's state checker.
        /// </summary>
        private static readonly string _measurementEnabledTag = AttributeTag.OBW_MeasurementEnabled.ToString();
        /// <summary>
        /// Folder name shared by the count, the index and all per-subblock attributes, so they
        /// appear together.
        /// </summary>
        private const string SubblockFolder = "Subblock";

        /// <summary>
        /// Only one collection is added, so callers always get a single-element sequence.
        /// </summary>
        public static IEnumerable<IRepeatedAttributesCollection> CreateResultsCollections()
        {
            var collections = new List<IRepeatedAttributesCollection>();

            // The count is read-only and result-only, defaults to 1 and is limited to
            // 1..int.MaxValue, so it never reports zero subblocks.
            var numberOfSubblocks = AttributeFactory.CreateIntegerCoercibleAttribute(AttributeAccess.ReadOnly,
               UpdateBehavior.AffectsResultsAndTraces,
               ModeAttributes.NumberOfSubblocksId,
               new Dictionary<string, int>() { { "LTESignal", 0 } },
               supportsComposite: true, isHidden: true, "Number of Subblocks", AttributeTag.OBW_Result_NumberofSubblocks.ToString(),
               SubblockFolder, new MeasurementResultStateChecker(_measurementEnabledTag), 1, new DefaultMetricUnitsChecker(Units.None),
               new Range(1, int.MaxValue), isResult: true);

            // The index is an enum with the single entry 0 and default 0, and it is not
            // initializable, so it cannot be set to another value.
            var numberOfSubblocksCollection = RepeatedAttributesCollectionFactory.CreateRepeatedAttributesCollection(numberOfSubblocks,
                 AttributeFactory.CreateEnumAttribute<long>(
                     AttributeAccess.ReadOnly, UpdateBehavior.AffectsResults, 0,
                     new Dictionary<string, int>() { { "LTESignal", 0 }, { "LTEResult", 0 } },
                     supportsComposite: false, isHidden: true, "Subblock Index", AttributeTag.OBW_Result_SubblockIndex.ToString(),
                     SubblockFolder, new MeasurementResultStateChecker(_measurementEnabledTag),
                     new Dictionary<long, string>() { { 0, "0" } }, 0, isResult: true, isInitializable: false),
                 CreateSubblockResultsInstance);
            // The list type makes room for more repeated collections, though only the subblock one
            // is built.
            collections.Add(numberOfSubblocksCollection);

            return collections;
        }

        /// <summary>
        /// Called with the parent collection and a subblock index; the parent is unused, and the
        /// group holds no nested collections (an empty list with capacity 0).
        /// </summary>
        public static IRepeatedAttributeGroup CreateSubblockResultsInstance(IRepeatedAttributesCollection parent, int index)
        {
            var attributes = CreateSubblockResults(index);
            var attributesCollection = new List<IRepeatedAttributesCollection>(0);
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(attributes, attributesCollection);
        }

        /// <summary>
        /// The context key "LTEsubblockResult" is set to the index, so each group's attributes
        /// address that subblock's results; e.g. index 2 gives {LTESignal:0, LTEResult:0,
        /// LTEsubblockResult:2}.
        /// </summary>
        private static List<IDriverAttribute> CreateSubblockResults(int index)
        {
            var attributes = new List<IDriverAttribute>();

            // Results default to NaN so that a value never fetched shows as not-a-number rather
            // than zero; the range is unbounded.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(AttributeAccess.ReadOnly,
                UpdateBehavior.AffectsResultsAndTraces, 3170323,
                dictionaryOfContext: new Dictionary<string, int>()
                {
                    { "LTESignal", 0 },
                    {"LTEResult", 0 },
                    {"LTEsubblockResult", index}
                },
                supportsComposite: true, isHidden: true, "Occupied Bandwidth", AttributeTag.OBW_Results_OccupiedBandwidth.ToString(), SubblockFolder,
                new MeasurementResultStateChecker(_measurementEnabledTag), defaultValue: double.NaN,
                new DefaultMetricUnitsChecker(Units.Hertz), new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                decimalPlaces: 6, DoubleFormattingMode.Normal, isResult: true));

            // Power is in decibels and shown with exactly 2 decimals (fixed mode), unlike the
            // bandwidth, which uses 6 decimals in normal mode.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(AttributeAccess.ReadOnly,
                UpdateBehavior.AffectsResultsAndTraces, 3170324,
                dictionaryOfContext: new Dictionary<string, int>()
                {
                    { "LTESignal", 0 },
                    {"LTEResult", 0 },
                    {"LTEsubblockResult", index}
                },
                supportsComposite: true, isHidden: true, "Absolute Power", AttributeTag.OBW_Results_AbsolutePower.ToString(), SubblockFolder,
                new MeasurementResultStateChecker(_measurementEnabledTag), defaultValue: double.NaN,
                new DefaultMetricUnitsChecker(Units.DecibelRatio),
                new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                decimalPlaces: 2, DoubleFormattingMode.FixedDecimalPlaces, isResult: true));

            // Start and stop frequencies use a FrequencyFormatter in place of a decimal-place
            // setting.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(AttributeAccess.ReadOnly,
               UpdateBehavior.AffectsResultsAndTraces, 3170325,
               dictionaryOfContext: new Dictionary<string, int>()
               {
                    { "LTESignal", 0 },
                    {"LTEResult", 0 },
                    {"LTEsubblockResult", index}
               },
               supportsComposite: true, isHidden: true, "Start Frequency", AttributeTag.OBW_Results_StartFrequency.ToString(), SubblockFolder,
               new MeasurementResultStateChecker(_measurementEnabledTag), defaultValue: double.NaN,
               new DefaultMetricUnitsChecker(Units.Hertz),
               new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
               new FrequencyFormatter(), isResult: true));

            attributes.Add(AttributeFactory.CreateDoubleAttribute(AttributeAccess.ReadOnly,
               UpdateBehavior.AffectsResultsAndTraces, 3170326,
               dictionaryOfContext: new Dictionary<string, int>()
               {
                    { "LTESignal", 0 },
                    {"LTEResult", 0 },
                    {"LTEsubblockResult", index}
               },
               supportsComposite: true, isHidden: true, "Stop Frequency", AttributeTag.OBW_Results_StopFrequency.ToString(), SubblockFolder,
               new MeasurementResultStateChecker(_measurementEnabledTag), defaultValue: double.NaN,
               new DefaultMetricUnitsChecker(Units.Hertz),
               new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
               new FrequencyFormatter(), isResult: true));

            // Span's context uses the "LTEsubblock" key without "LTEResult", unlike the four
            // results above, and its range starts at 1 Hz rather than being unbounded.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(AttributeAccess.ReadOnly,
               UpdateBehavior.AffectsResultsAndTraces, 3170308,
               dictionaryOfContext: new Dictionary<string, int>()
               {
                    { "LTESignal", 0 },
                    {"LTEsubblock", index}
               },
               supportsComposite: true, isHidden: true, "Span", AttributeTag.OBW_Span.ToString(), SubblockFolder,
               new MeasurementResultStateChecker(_measurementEnabledTag), defaultValue: double.NaN,
               new DefaultMetricUnitsChecker(Units.Hertz),
               new DefaultDoubleRangeChecker(1, double.PositiveInfinity),
               decimalPlaces: 6, DoubleFormattingMode.Normal, isResult: true));

            // The order of the list is the order in which the group holds its five attributes.
            return attributes;
        }
    }
}
