/*
 * Builds the SEM result collections as a three-level tree. The top collection is sized by a Number
 * of Subblocks count attribute, and for each index it calls `CreateSubblockResultsInstance`. That
 * method attaches the subblock power and two child collections, one for carriers and one for
 * offsets, each with its own count attribute, index attribute and instance callback. The carrier
 * and offset leaf attributes take their selector from the enclosing collection's index attribute,
 * extended with a result key and the leaf index. Every attribute here is a visible result that
 * updates on commit and on fetch and is gated by a `MeasurementResultStateChecker` on the same
 * tag.
 */
using System.Collections.Generic;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn;
using NationalInstruments.InstrumentFramework.RFmx.Lte.Internal;

namespace NationalInstruments.InstrumentFramework.RFmx.Lte.Sem.Internal
{
    /// <summary>
    /// Builds the read-only SEM result tree: one group per subblock, and inside each subblock one
    /// group per component carrier and one group per offset, all gated on the SEM
    /// measurement-enabled attribute.
    /// </summary>
    internal static class MeasurementResultsCollections
    {
        /// <summary>
        /// The tag string is computed once and passed to every state checker in the tree. A single
        /// measurement-enabled attribute therefore gates all results.
        /// </summary>
        private static readonly string _measurementEnabledTag = AttributeTag.SEM_MeasurementEnabled.ToString();

        /// <summary>
        /// Folder names passed to each attribute. Subblock-level items use `SubblockFolder` and
        /// carrier-level items use `CarrierFolder`.
        /// </summary>
        private const string SubblockFolder = "Subblock";
        private const string CarrierFolder = "Carrier";
        /// <summary>
        /// The formatter's "Offset" group splits the results in this folder into its Lower and
        /// Upper subgroups.
        /// </summary>
        private const string OffsetFolder = "Offset";

        /// <summary>
        /// Returns a one-element list. The collection pairs a count attribute with an index
        /// attribute and `CreateSubblockResultsInstance`, which is the callback the collection uses
        /// to build the group for a given index.
        /// </summary>
        public static IEnumerable<IRepeatedAttributesCollection> CreateResultsCollections()
        {
            var collector = new List<IRepeatedAttributesCollection>();

            // The count reads `ModeAttributes.NumberOfSubblocksId` with a selector holding only
            // `LTESignal`, with a range of 1 and up and a default of 1. The index attribute's
            // selector adds `LTEResult`, its id is 0, and its value table holds only entry 0,
            // which is also its default.
            collector.Add(RepeatedAttributesCollectionFactory.CreateRepeatedAttributesCollection(
                AttributeFactory.CreateIntegerCoercibleAttribute(
                    AttributeAccess.Visible,
                    UpdateBehavior.OnCommit | UpdateBehavior.OnFetch,
                    ModeAttributes.NumberOfSubblocksId,
                    new Dictionary<string, int>
                    {
                        { "LTESignal", 0 }
                    },
                    isCacheable: true,
                    isMonitorable: true,
                    "Number of Subblocks",
                    AttributeTag.SEM_Result_NumberofSubblocks.ToString(),
                    SubblockFolder,
                    new MeasurementResultStateChecker(_measurementEnabledTag),
                    1L,
                    defaultUnitsChecker: new DefaultMetricUnitsChecker(Units.None),
                    range: new Range(min: 1, max: int.MaxValue),
                    supportsCoercion: true),
                AttributeFactory.CreateEnumAttribute<long>(
                    AttributeAccess.Visible,
                    UpdateBehavior.OnCommit | UpdateBehavior.OnFetch,
                    0,
                    new Dictionary<string, int>
                    {
                        { "LTESignal", 0 },
                        { "LTEResult", 0 }
                    },
                    false,
                    true,
                    "Subblock Index",
                    AttributeTag.SEM_Result_SubblockIndex.ToString(),
                    SubblockFolder,
                    new MeasurementResultStateChecker(_measurementEnabledTag),
                    new Dictionary<long, string>
                    {
                        { 0, "0" }
                    },
                    0L,
                    true,
                    false),
                CreateSubblockResultsInstance));

            return collector;
        }

        /// <summary>
        /// Carrier collections come before offset collections, as in the settings tree.
        /// </summary>
        public static IRepeatedAttributeGroup CreateSubblockResultsInstance(IRepeatedAttributesCollection parent, int index)
        {
            // The subblock index is used three times: for the subblock power selector, and as
            // `LTEsubblock` and `LTEsubblockResult` in the selectors of both child collections'
            // count and index attributes.
            List<IDriverAttribute> attributes = CreateSubblockResults(index);
            List<IRepeatedAttributesCollection> collections = new List<IRepeatedAttributesCollection>();
            collections.AddRange(CreateCarrierResultsGroup(index));
            collections.AddRange(CreateOffsetResultsGroup(index));

            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(attributes, collections);
        }

        /// <summary>
        /// `parent` is the carrier collection, and its `IndexAttribute` selector (`LTESignal` 0,
        /// `LTEResult` 0, `LTEsubblockResult` n) is the base that each carrier result extends. For
        /// example, subblock 1 and carrier 2 give that selector plus `LTEcarrierResult` 2.
        /// </summary>
        public static IRepeatedAttributeGroup CreateCarrierResultsInstance(IRepeatedAttributesCollection parent, int index)
        {
            List<IDriverAttribute> attributes = CreateCarrierResults(parent.IndexAttribute, index);
            // Carrier groups are leaves, so their list of nested collections is empty.
            List<IRepeatedAttributesCollection> collections = new List<IRepeatedAttributesCollection>(0);

            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(attributes, collections);
        }

        public static IRepeatedAttributeGroup CreateOffsetResultsInstance(IRepeatedAttributesCollection parent, int index)
        {
            // Works the same way as the carrier instance. The offset collection's index selector
            // is extended with `LTEoffsetResult` and the offset index.
            List<IDriverAttribute> attributes = CreateOffsetResults(parent.IndexAttribute, index);
            List<IRepeatedAttributesCollection> collections = new List<IRepeatedAttributesCollection>(0);

            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(attributes, collections);
        }

        /// <summary>
        /// No parent index attribute is used at this level, so the selector is written out in full,
        /// with the subblock index under `LTEsubblockResult`.
        /// </summary>
        private static List<IDriverAttribute> CreateSubblockResults(int index)
        {
            var collector = new List<IDriverAttribute>();

            // The default is NaN rather than 0, so a value that has not been fetched can be told
            // apart from a real reading of 0 dBm. The range is unbounded, and values use two
            // digits with smart formatting.
            collector.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.Visible,
                UpdateBehavior.OnCommit | UpdateBehavior.OnFetch,
                3178538,
                new Dictionary<string, int>
                {
                    { "LTESignal", 0 },
                    { "LTEResult", 0 },
                    { "LTEsubblockResult", index }
                },
                true,
                true,
                "Subblock Power",
                AttributeTag.SEM_Results_SubblockPower.ToString(),
                SubblockFolder,
                new MeasurementResultStateChecker(_measurementEnabledTag),
                double.NaN,
                new DefaultMetricUnitsChecker(Units.DecibelMilliWatts),
                new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                2,
                DoubleFormattingMode.Smart,
                true));

            return collector;
        }

        private static List<IDriverAttribute> CreateCarrierResults(IDriverAttribute parentIndexAttribute, int index)
        {
            var collector = new List<IDriverAttribute>();

            // Both carrier results extend the selector with `LTEcarrierResult`. Absolute power is
            // in dBm and relative power is in dB.
            collector.Add(CreatePowerResult(parentIndexAttribute, "LTEcarrierResult", index, 3178539, "Absolute Power",
                AttributeTag.SEM_Results_ComponentCarrier_AbsolutePower, CarrierFolder, Units.DecibelMilliWatts));
            collector.Add(CreatePowerResult(parentIndexAttribute, "LTEcarrierResult", index, 3178540, "Relative Power",
                AttributeTag.SEM_Results_ComponentCarrier_RelativePower, CarrierFolder, Units.Decibels));

            return collector;
        }

        /// <summary>
        /// Each offset group holds the lower and the upper sideband results of one offset: the
        /// margin to the mask and the frequency and powers at which it occurs.
        /// </summary>
        private static List<IDriverAttribute> CreateOffsetResults(IDriverAttribute parentIndexAttribute, int index)
        {
            // Lower results are added first and upper results second, in the same four-item order
            // as the formatter's lower and upper lists, whose tags must match these.
            var collector = new List<IDriverAttribute>();

            collector.Add(CreatePowerResult(parentIndexAttribute, "LTEoffsetResult", index, 3178541, "Lower Margin",
                AttributeTag.SEM_Results_LowerOffset_Margin, OffsetFolder, Units.Decibels));
            collector.Add(CreateFrequencyResult(parentIndexAttribute, "LTEoffsetResult", index, 3178542, "Lower Margin Frequency",
                AttributeTag.SEM_Results_LowerOffset_MarginFrequency, OffsetFolder));
            collector.Add(CreatePowerResult(parentIndexAttribute, "LTEoffsetResult", index, 3178543, "Lower Margin Absolute Power",
                AttributeTag.SEM_Results_LowerOffset_MarginAbsolutePower, OffsetFolder, Units.DecibelMilliWatts));
            // Relative margin power is in dBc, whereas the carrier's relative power uses plain dB.
            collector.Add(CreatePowerResult(parentIndexAttribute, "LTEoffsetResult", index, 3178544, "Lower Margin Relative Power",
                AttributeTag.SEM_Results_LowerOffset_MarginRelativePower, OffsetFolder, Units.DecibelsCarrier));

            collector.Add(CreatePowerResult(parentIndexAttribute, "LTEoffsetResult", index, 3178545, "Upper Margin",
                AttributeTag.SEM_Results_UpperOffset_Margin, OffsetFolder, Units.Decibels));
            collector.Add(CreateFrequencyResult(parentIndexAttribute, "LTEoffsetResult", index, 3178546, "Upper Margin Frequency",
                AttributeTag.SEM_Results_UpperOffset_MarginFrequency, OffsetFolder));
            collector.Add(CreatePowerResult(parentIndexAttribute, "LTEoffsetResult", index, 3178547, "Upper Margin Absolute Power",
                AttributeTag.SEM_Results_UpperOffset_MarginAbsolutePower, OffsetFolder, Units.DecibelMilliWatts));
            collector.Add(CreatePowerResult(parentIndexAttribute, "LTEoffsetResult", index, 3178548, "Upper Margin Relative Power",
                AttributeTag.SEM_Results_UpperOffset_MarginRelativePower, OffsetFolder, Units.DecibelsCarrier));

            return collector;
        }

        /// <summary>
        /// The selector extends the parent's index selector with the given result key and index,
        /// so each result reads the value of its own subblock and carrier or offset.
        /// </summary>
        private static IDriverAttribute CreatePowerResult(IDriverAttribute parentIndexAttribute, string resultSpecifier, int index, int id, string name, AttributeTag tag, string folder, Units units)
        {
            // Only the id, selector key, index, name, tag, folder and units vary between callers.
            // The NaN default, unbounded range, two digits and smart formatting are the same for
            // every power result.
            return AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.Visible,
                UpdateBehavior.OnCommit | UpdateBehavior.OnFetch,
                id,
                AttributeUtility.AppendSelectorString(parentIndexAttribute, resultSpecifier, index),
                true,
                true,
                name,
                tag.ToString(),
                folder,
                new MeasurementResultStateChecker(_measurementEnabledTag),
                double.NaN,
                new DefaultMetricUnitsChecker(units),
                new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                2,
                DoubleFormattingMode.Smart,
                true);
        }

        /// <summary>
        /// Differs from `CreatePowerResult` by using Hertz units and a `FrequencyFormatter` in
        /// place of the digit count and formatting mode.
        /// </summary>
        private static IDriverAttribute CreateFrequencyResult(IDriverAttribute parentIndexAttribute, string resultSpecifier, int index, int id, string name, AttributeTag tag, string folder)
        {
            return AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.Visible,
                UpdateBehavior.OnCommit | UpdateBehavior.OnFetch,
                id,
                AttributeUtility.AppendSelectorString(parentIndexAttribute, resultSpecifier, index),
                isCacheable: true,
                isMonitorable: true,
                name,
                tag.ToString(),
                folder,
                new MeasurementResultStateChecker(_measurementEnabledTag),
                double.NaN,
                defaultUnitsChecker: new DefaultMetricUnitsChecker(Units.Hertz),
                range: new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                formatter: new FrequencyFormatter(),
                isPersisted: true);
        }

        private static List<IRepeatedAttributesCollection> CreateCarrierResultsGroup(int index)
        {
            var collector = new List<IRepeatedAttributesCollection>();

            // The count attribute is selected through the `LTEsubblock` key, while the index
            // attribute uses `LTEResult` plus `LTEsubblockResult`. Both take the same subblock
            // index, and the count has a range of 1 and up.
            collector.Add(RepeatedAttributesCollectionFactory.CreateRepeatedAttributesCollection(
                AttributeFactory.CreateIntegerCoercibleAttribute(
                    AttributeAccess.Visible,
                    UpdateBehavior.OnCommit | UpdateBehavior.OnFetch,
                    3145743,
                    new Dictionary<string, int>
                    {
                        { "LTESignal", 0 },
                        { "LTEsubblock", index }
                    },
                    isCacheable: true,
                    isMonitorable: true,
                    "Number of Component Carriers",
                    AttributeTag.Results_ComponentCarrier_NumberofComponentCarriers.ToString(),
                    CarrierFolder,
                    new MeasurementResultStateChecker(_measurementEnabledTag),
                    1L,
                    defaultUnitsChecker: new DefaultMetricUnitsChecker(Units.None),
                    range: new Range(min: 1, max: int.MaxValue),
                    supportsCoercion: true),
                AttributeFactory.CreateEnumAttribute<long>(
                    AttributeAccess.Visible,
                    UpdateBehavior.OnCommit | UpdateBehavior.OnFetch,
                    0,
                    new Dictionary<string, int>
                    {
                        { "LTESignal", 0 },
                        { "LTEResult", 0 },
                        { "LTEsubblockResult", index }
                    },
                    false,
                    true,
                    "Component Carrier Index",
                    AttributeTag.SEM_Result_ComponentCarrier_CarrierIndex.ToString(),
                    CarrierFolder,
                    new MeasurementResultStateChecker(_measurementEnabledTag),
                    new Dictionary<long, string>
                    {
                        { 0, "0" }
                    },
                    0L,
                    true,
                    false),
                CreateCarrierResultsInstance));

            return collector;
        }

        /// <summary>
        /// The offsets are counted by the same Number of Offsets attribute (id and subblock
        /// selector) that sizes the offset settings collection; its range starts at 0.
        /// </summary>
        private static List<IRepeatedAttributesCollection> CreateOffsetResultsGroup(int index)
        {
            var collector = new List<IRepeatedAttributesCollection>();

            // Because the range starts at 0, a subblock can report no offsets and so get no offset
            // groups, even though the default count is 1.
            collector.Add(RepeatedAttributesCollectionFactory.CreateRepeatedAttributesCollection(
                AttributeFactory.CreateIntegerCoercibleAttribute(
                    AttributeAccess.Visible,
                    UpdateBehavior.OnCommit | UpdateBehavior.OnFetch,
                    3178507,
                    new Dictionary<string, int>
                    {
                        { "LTESignal", 0 },
                        { "LTEsubblock", index }
                    },
                    isCacheable: true,
                    isMonitorable: true,
                    "Number of Offsets",
                    AttributeTag.SEM_Result_Offset_NumberofOffsets.ToString(),
                    OffsetFolder,
                    new MeasurementResultStateChecker(_measurementEnabledTag),
                    1L,
                    defaultUnitsChecker: new DefaultMetricUnitsChecker(Units.None),
                    range: new Range(min: 0, max: int.MaxValue),
                    supportsCoercion: true),
                AttributeFactory.CreateEnumAttribute<long>(
                    AttributeAccess.Visible,
                    UpdateBehavior.OnCommit | UpdateBehavior.OnFetch,
                    0,
                    new Dictionary<string, int>
                    {
                        { "LTESignal", 0 },
                        { "LTEResult", 0 },
                        { "LTEsubblockResult", index }
                    },
                    false,
                    true,
                    "Offset Index",
                    AttributeTag.SEM_Result_Offset_Index.ToString(),
                    OffsetFolder,
                    new MeasurementResultStateChecker(_measurementEnabledTag),
                    new Dictionary<long, string>
                    {
                        { 0, "0" }
                    },
                    0L,
                    true,
                    false),
                CreateOffsetResultsInstance));

            return collector;
        }
    }
}
