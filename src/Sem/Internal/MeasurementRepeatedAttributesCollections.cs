/*
 * Builds the LTE spectral emission mask settings as a three-level tree of repeated attribute
 * groups: subblocks at the top, and inside each subblock a collection of component carriers
 * followed by a collection of offsets. CreateRepeatedAttributesCollections is the entry point. It
 * returns one collection made of three parts: a count attribute, an index attribute, and
 * CreateSubblockInstance as the factory that receives the parent collection and an index. Each
 * subblock group holds two read-only bandwidth results and the two nested collections, whose
 * factories CreateCarrierInstance and CreateOffsetInstance build the leaf attributes. Selectors
 * flow downward: subblock-level attributes carry LTESignal 0 plus the subblock index, and leaf
 * attributes extend their parent collection's index attribute with a carrier or offset name and
 * index. Every call builds new attribute and checker objects, and the folder names are the only
 * static state.
 */
namespace NationalInstruments.InstrumentFramework.RFmx.Lte.Sem.Internal
{
    using System.Collections.Generic;
    using NationalInstruments.InstrumentFramework.RFmx.Lte.Internal;
    using RFmxSignalAnalyzerNS = NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
    using RFSigAn = NationalInstruments.InstrumentFramework.RFSigAn;

    /// <summary>
    /// Holds no instance state, so every attribute list it returns is newly built by the caller's
    /// request and is not shared between groups.
    /// </summary>
    internal static class MeasurementRepeatedAttributesCollections
    {
        /// <summary>
        /// Folder names are passed as the grouping argument of each attribute, so all attributes of
        /// one tree level appear under the same folder. Changing a name moves every attribute of
        /// that level at once.
        /// </summary>
        private const string SubblockFolder = "Subblock Configurations";
        private const string OffsetFolder = "Offset Configurations";
        private const string CarrierFolder = "Carrier Configurations";

        /// <summary>
        /// Returns a list with exactly one collection, the subblock level. Everything below it is
        /// created lazily through the factory delegates, not here. Adding another top-level
        /// repeated collection means adding another entry to this list.
        /// </summary>
        public static IEnumerable<RFSigAn.IRepeatedAttributesCollection> CreateRepeatedAttributesCollections()
        {
            List<RFSigAn.IRepeatedAttributesCollection> results = new List<RFSigAn.IRepeatedAttributesCollection>();

            // The first attribute is the count: Number of Subblocks is read-write and coercible,
            // with default 1 and range 1 to int.MaxValue. A subblock count of zero is therefore
            // outside the range. The second attribute is the index selector, an enum whose only
            // listed value is 0 shown as "0", with default 0. It is read-only in monitor mode, not
            // cacheable, and updated only on value change. The last argument hands
            // CreateSubblockInstance to the collection as its per-index factory.
            results.Add(RFSigAn.RepeatedAttributesCollectionFactory.CreateRepeatedAttributesCollection(
                RFmxSignalAnalyzerNS.AttributeFactory.CreateIntegerCoercibleAttribute(
                AttributeAccess.ReadWrite,
                UpdateBehavior.AfterSignalChanged,
                ModeAttributes.NumberOfSubblocksId,
                new Dictionary<string, int>()
                {
                    { "LTESignal", 0 }
                },
                isCacheable: true,
                isMonitorable: false,
                "Number of Subblocks",
                AttributeTag.SEM_NumberofSubblocks.ToString(),
                SubblockFolder,
                new RFmxSignalAnalyzerNS.DefaultStateChecker(),
                1,
                defaultUnitsChecker: new RFmxSignalAnalyzerNS.DefaultMetricUnitsChecker(Units.None),
                range: new RFmxSignalAnalyzerNS.Range(min: 1, max: int.MaxValue),
                supportsCoercion: true),
                RFmxSignalAnalyzerNS.AttributeFactory.CreateEnumAttribute(
                    AttributeAccessBehavior.MonitorModeReadOnly, 
                    UpdateBehavior.OnlyOnValueChange, 
                    0, 
                    new Dictionary<string, int>()
                    {
                    { "LTESignal", 0 },
                    },
                    isCacheable: false,
                    isMonitorable: false,
                    "Subblock Index",
                    AttributeTag.SEM_SubblockIndex.ToString(),
                    SubblockFolder,
                    new RFmxSignalAnalyzerNS.DefaultStateChecker(),
                    new Dictionary<long, string>()
                    {
                    { 0, "0" }
                    },
                    0L),
                CreateSubblockInstance));

            // The caller receives the list as IEnumerable, so it cannot add to it through the
            // returned type.
            return results;
        }

        /// <summary>
        /// Builds one subblock group for the given index. Its own attributes are selected by
        /// LTESignal 0 and LTEsubblock equal to index, and it nests the carrier and offset
        /// collections for the same index. For index 2, for example, both the bandwidth results and
        /// the nested counts use LTEsubblock 2.
        /// </summary>
        public static RFSigAn.IRepeatedAttributeGroup CreateSubblockInstance(RFSigAn.IRepeatedAttributesCollection parent, int index)
        {
            // Only the index is passed here, because subblock attributes build their selector
            // dictionary directly rather than from the parent's index attribute.
            List<RFSigAn.IDriverAttribute> attributes = CreateSubblockAttributes(index);
            // The parent is forwarded, but the nested collections are keyed by index alone, as
            // CreateSubblockRepeatedAttributesCollections shows.
            List<RFSigAn.IRepeatedAttributesCollection> collections = CreateSubblockRepeatedAttributesCollections(parent, index);

            // The returned group pairs the flat attribute list with the nested collections in the
            // order carriers, then offsets.
            return RFSigAn.RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(attributes, collections);
        }

        /// <summary>
        /// Builds the leaf group for one offset of a subblock. It is reached only as the factory
        /// passed from CreateOffsetRepeatedAttributesGroup, so its parent is that offset
        /// collection.
        /// </summary>
        public static RFSigAn.IRepeatedAttributeGroup CreateOffsetInstance(RFSigAn.IRepeatedAttributesCollection parent, int index)
        {
            // parent.IndexAttribute is the Offset Index attribute, whose selector already names
            // LTESignal 0 and the owning subblock. The offset name and index are appended to it,
            // which is how an offset's settings stay tied to its subblock.
            List<RFSigAn.IDriverAttribute> attributes = CreateOffsetAttributes(parent.IndexAttribute, index);

            // Note that there are no nested subgroups within this collection
            List<RFSigAn.IRepeatedAttributesCollection> collections = new List<RFSigAn.IRepeatedAttributesCollection>(0);

            // An empty nested list marks this group as a leaf of the tree.
            return RFSigAn.RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(attributes, collections);
        }

        /// <summary>
        /// Builds the leaf group for one component carrier of a subblock. It is reached as the
        /// factory passed from CreateCarrierRepeatedAttributesGroup, so its parent is the carrier
        /// collection.
        /// </summary>
        public static RFSigAn.IRepeatedAttributeGroup CreateCarrierInstance(RFSigAn.IRepeatedAttributesCollection parent, int index)
        {
            // The selector is derived from the Component Carrier Index attribute of the parent
            // collection plus the carrier name and index, tying each carrier to its owning
            // subblock.
            List<RFSigAn.IDriverAttribute> attributes = CreateCarrierAttributes(parent.IndexAttribute, index);

            // Note that there are no nested subgroups within this collection
            List<RFSigAn.IRepeatedAttributesCollection> collections = new List<RFSigAn.IRepeatedAttributesCollection>(0);

            // As for offsets, the empty nested list means carriers have no deeper level.
            return RFSigAn.RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(attributes, collections);
        }

        /// <summary>
        /// Produces the two per-subblock results. Both are read-only, default to NaN until a value
        /// is available, allow any double, and format to 6 significant digits.
        /// </summary>
        private static List<RFSigAn.IDriverAttribute> CreateSubblockAttributes(int index)
        {
            List<RFSigAn.IDriverAttribute> results = new List<RFSigAn.IDriverAttribute>();

            // Integration bandwidth in hertz for the subblock selected by index. The read-only
            // state checker keeps it from being edited.
            results.Add(RFmxSignalAnalyzerNS.AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.ReadOnly,
                UpdateBehavior.AfterSignalChanged,
                3178577,
                new Dictionary<string, int>()
                {
                    { "LTESignal", 0 },
                    { "LTEsubblock", index }
                },
                isCacheable: true,
                isMonitorable: false,
                "Subblock Integration Bandwidth",
                AttributeTag.SEM_SubblockIntegrationBandwidth.ToString(),
                SubblockFolder,
               new RFmxSignalAnalyzerNS.ReadOnlyStateChecker(),
               double.NaN,
               new RFmxSignalAnalyzerNS.DefaultMetricUnitsChecker(Units.Hertz),
               new RFmxSignalAnalyzerNS.DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
               6,
               DoubleFormattingMode.FormatSignificantDigits,
                true));

            // Aggregated channel bandwidth in hertz, configured the same way as the integration
            // bandwidth apart from its numeric argument and tag. Keep the two in step if
            // formatting or range changes.
            results.Add(RFmxSignalAnalyzerNS.AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.ReadOnly,
                UpdateBehavior.AfterSignalChanged,
                3178578,
                new Dictionary<string, int>()
                {
                    { "LTESignal", 0 },
                    { "LTEsubblock", index }
                },
                isCacheable: true,
                isMonitorable: false,
                "Subblock Aggregated Channel Bandwidth",
                AttributeTag.SEM_SubblockAggregatedChannelBandwidth.ToString(),
                SubblockFolder,
               new RFmxSignalAnalyzerNS.ReadOnlyStateChecker(),
               double.NaN,
               new RFmxSignalAnalyzerNS.DefaultMetricUnitsChecker(Units.Hertz),
               new RFmxSignalAnalyzerNS.DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
               6,
               DoubleFormattingMode.FormatSignificantDigits,
                true));

            // The order here is the order the attributes appear in the group: integration
            // bandwidth first, then aggregated bandwidth.
            return results;
        }

        /// <summary>
        /// Produces the eleven settings of one offset. Every selector is built from
        /// parentIndexAttribute with "semoffset" and index. Most settings share the custom-mask
        /// state checker, while the fail mask and relative limits use a combined visibility
        /// checker.
        /// </summary>
        private static List<RFSigAn.IDriverAttribute> CreateOffsetAttributes(RFSigAn.IDriverAttribute parentIndexAttribute, int index)
        {
            // This checker is only used inside the visibility checker below, not on any attribute
            // by itself.
            RFmxSignalAnalyzerNS.LinkDirectionStateChecker linkDirectionIsDownlinkStateChecker = new
                RFmxSignalAnalyzerNS.LinkDirectionStateChecker(
                AttributeTag.LinkDirection.ToString(),
                RFmxSignalAnalyzerNS.RFmxLinkDirection.Downlink);

            // One instance is created per offset group and shared by the attributes of that group
            // that depend only on the mask type.
            RFmxSignalAnalyzerNS.SEMCustomMaskTypeStateChecker semUsingCustomMaskTypeStateChecker = new RFmxSignalAnalyzerNS.SEMCustomMaskTypeStateChecker();

            // Combines the downlink checker and the custom-mask checker. It is given to Limit Fail
            // Mask and the two relative limits, so those three depend on both link direction and
            // mask type. The absolute limits depend only on mask type.
            RFmxSignalAnalyzerNS.VisibilityStateChecker semLimitingVisibilityStateChecker = new RFmxSignalAnalyzerNS.VisibilityStateChecker(
                new RFmxSignalAnalyzerNS.IStateChecker[] { linkDirectionIsDownlinkStateChecker, semUsingCustomMaskTypeStateChecker });

            List<RFSigAn.IDriverAttribute> results = new List<RFSigAn.IDriverAttribute>();

            // Sideband choices are 0 Negative, 1 Positive and 2 Both, with default 2, so a new
            // offset covers both sides of the carrier.
            results.Add(RFmxSignalAnalyzerNS.AttributeFactory.CreateEnumAttribute(
                AttributeAccess.ReadWrite,
                UpdateBehavior.AfterSignalChanged,
                3178515,
                RFmxSignalAnalyzerNS.AttributeUtility.AppendSelectorString(parentIndexAttribute, "semoffset", index),
                isCacheable: true,
                isMonitorable: false,
                "Sideband",
                AttributeTag.SEM_Offset_Sideband.ToString(),
                OffsetFolder,
                semUsingCustomMaskTypeStateChecker,
                new Dictionary<long, string>()
                    {
                    { 0, "Negative" },
                    { 1, "Positive" },
                    { 2, "Both" }
                    },
                defaultValue: 2L));

            // Start frequency in hertz, with default 0 and range 0 to double.MaxValue. With the
            // Stop Frequency default of 1 MHz, a new offset spans 0 to 1 MHz. Neither range
            // checker compares start against stop.
            results.Add(RFmxSignalAnalyzerNS.AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.ReadWrite,
                UpdateBehavior.AfterSignalChanged,
                3178516,
                RFmxSignalAnalyzerNS.AttributeUtility.AppendSelectorString(parentIndexAttribute, "semoffset", index),
                isCacheable: true,
                isMonitorable: false,
                "Start Frequency",
                AttributeTag.SEM_Offset_StartFrequency.ToString(),
                OffsetFolder,
                semUsingCustomMaskTypeStateChecker,
                0.0,
                defaultUnitsChecker: new RFmxSignalAnalyzerNS.DefaultMetricUnitsChecker(Units.Hertz),
                range: new RFmxSignalAnalyzerNS.DefaultDoubleRangeChecker(0.0, double.MaxValue),
                formatter: new RFmxSignalAnalyzerNS.FrequencyFormatter(),
                isPersisted: true));

            // Stop frequency in hertz, with default 1.0E6, that is 1 MHz. It has the same range
            // and formatter as the start frequency.
            results.Add(RFmxSignalAnalyzerNS.AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.ReadWrite,
                UpdateBehavior.AfterSignalChanged,
                3178517,
                RFmxSignalAnalyzerNS.AttributeUtility.AppendSelectorString(parentIndexAttribute, "semoffset", index),
                isCacheable: true,
                isMonitorable: false,
                "Stop Frequency",
                AttributeTag.SEM_Offset_StopFrequency.ToString(),
                OffsetFolder,
                semUsingCustomMaskTypeStateChecker,
                1.0E6,
                defaultUnitsChecker: new RFmxSignalAnalyzerNS.DefaultMetricUnitsChecker(Units.Hertz),
                range: new RFmxSignalAnalyzerNS.DefaultDoubleRangeChecker(0.0, double.MaxValue),
                formatter: new RFmxSignalAnalyzerNS.FrequencyFormatter(),
                isPersisted: true));

            // Resolution bandwidth in hertz, with default 30E3, that is 30 kHz. It is non-negative
            // and shown with the frequency formatter.
            results.Add(RFmxSignalAnalyzerNS.AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.ReadWrite,
                UpdateBehavior.AfterSignalChanged,
                3178519,
                RFmxSignalAnalyzerNS.AttributeUtility.AppendSelectorString(parentIndexAttribute, "semoffset", index),
                isCacheable: true,
                isMonitorable: false,
                "RBW",
                AttributeTag.SEM_Offset_RBWFilter_Bandwidth.ToString(),
                OffsetFolder,
                semUsingCustomMaskTypeStateChecker,
                30E3,
                defaultUnitsChecker: new RFmxSignalAnalyzerNS.DefaultMetricUnitsChecker(Units.Hertz),
                range: new RFmxSignalAnalyzerNS.DefaultDoubleRangeChecker(0.0, double.MaxValue),
                formatter: new RFmxSignalAnalyzerNS.FrequencyFormatter(),
                isPersisted: true));

            // Filter type choices are 0 FFT Based, 1 Gaussian and 2 Flat, with default 1, which is
            // Gaussian.
            results.Add(RFmxSignalAnalyzerNS.AttributeFactory.CreateEnumAttribute(
                AttributeAccess.ReadWrite,
                UpdateBehavior.AfterSignalChanged,
                3178520,
                RFmxSignalAnalyzerNS.AttributeUtility.AppendSelectorString(parentIndexAttribute, "semoffset", index),
                isCacheable: true,
                isMonitorable: false,
                "RBW Filter Type",
                AttributeTag.SEM_Offset_RBWFilter_Type.ToString(),
                OffsetFolder,
                semUsingCustomMaskTypeStateChecker,
                new Dictionary<long, string>()
                    {
                    { 0, "FFT Based" },
                    { 1, "Gaussian" },
                    { 2, "Flat" }
                    },
                defaultValue: 1L));

            // This is an integer setting with default 1 and range 1 to int.MaxValue, so zero is
            // outside the range. Coercion is enabled for values the range rejects.
            results.Add(RFmxSignalAnalyzerNS.AttributeFactory.CreateIntegerAttribute(
                AttributeAccess.ReadWrite,
                UpdateBehavior.AfterSignalChanged,
                3178508,
                RFmxSignalAnalyzerNS.AttributeUtility.AppendSelectorString(parentIndexAttribute, "semoffset", index),
                isCacheable: true,
                isMonitorable: false,
                "Bandwidth Integral",
                AttributeTag.SEM_Offset_BandwidthIntegral.ToString(),
                OffsetFolder,
               semUsingCustomMaskTypeStateChecker,
               1L,
               defaultUnitsChecker: new RFmxSignalAnalyzerNS.DefaultMetricUnitsChecker(Units.None),
               range: new RFmxSignalAnalyzerNS.DefaultIntegerRangeChecker(1, int.MaxValue),
               supportsCoercion: true));

            // Fail mask choices are 0 Abs AND Rel, 1 Abs OR Rel, 2 Absolute and 3 Relative, with
            // default 2, so only the absolute limit applies until this is changed. It uses the
            // combined visibility checker.
            results.Add(RFmxSignalAnalyzerNS.AttributeFactory.CreateEnumAttribute(
                AttributeAccess.ReadWrite,
                UpdateBehavior.AfterSignalChanged,
                3178509,
                RFmxSignalAnalyzerNS.AttributeUtility.AppendSelectorString(parentIndexAttribute, "semoffset", index),
                isCacheable: true,
                isMonitorable: false,
                "Limit Fail Mask",
                AttributeTag.SEM_Offset_LimitFailMask.ToString(),
                OffsetFolder,
                semLimitingVisibilityStateChecker,
                new Dictionary<long, string>()
                    {
                    { 0, "Abs AND Rel" },
                    { 1, "Abs OR Rel" },
                    { 2, "Absolute" },
                    { 3, "Relative" }
                    },
                defaultValue: 2L));

            // Absolute limit at the start frequency in dBm, with default -16.5, no range bound, 2
            // recommended digits, and decibel formatting.
            results.Add(RFmxSignalAnalyzerNS.AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.ReadWrite,
                UpdateBehavior.AfterSignalChanged,
                3178512,
                RFmxSignalAnalyzerNS.AttributeUtility.AppendSelectorString(parentIndexAttribute, "semoffset", index),
                isCacheable: true,
                isMonitorable: false,
                "Absolute Limit Start",
                AttributeTag.SEM_Offset_AbsoluteLimit_Start.ToString(),
                OffsetFolder,
                semUsingCustomMaskTypeStateChecker,
                -16.5,
                defaultUnitsChecker: new RFmxSignalAnalyzerNS.DefaultMetricUnitsChecker(Units.DecibelMilliWatts),
                range: new RFmxSignalAnalyzerNS.DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                coercionRecommendedDigits: 2,
                formattingMode: DoubleFormattingMode.FormatDenormalizedDecibelMagnitude,
                isPersisted: true));

            // Absolute limit at the stop frequency, with the same -16.5 dBm default as the start,
            // so a new offset has a flat absolute mask.
            results.Add(RFmxSignalAnalyzerNS.AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.ReadWrite,
                UpdateBehavior.AfterSignalChanged,
                3178513,
                RFmxSignalAnalyzerNS.AttributeUtility.AppendSelectorString(parentIndexAttribute, "semoffset", index),
                isCacheable: true,
                isMonitorable: false,
                "Absolute Limit Stop",
                AttributeTag.SEM_Offset_AbsoluteLimit_Stop.ToString(),
                OffsetFolder,
                semUsingCustomMaskTypeStateChecker,
                -16.5,
                defaultUnitsChecker: new RFmxSignalAnalyzerNS.DefaultMetricUnitsChecker(Units.DecibelMilliWatts),
                range: new RFmxSignalAnalyzerNS.DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                coercionRecommendedDigits: 2,
                formattingMode: DoubleFormattingMode.FormatDenormalizedDecibelMagnitude,
                isPersisted: true));

            // Relative limit at the start frequency in dBc, with default -51.5. It is governed by
            // the combined visibility checker, unlike the absolute limits.
            results.Add(RFmxSignalAnalyzerNS.AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.ReadWrite,
                UpdateBehavior.AfterSignalChanged,
                3178522,
                RFmxSignalAnalyzerNS.AttributeUtility.AppendSelectorString(parentIndexAttribute, "semoffset", index),
                isCacheable: true,
                isMonitorable: false,
                "Relative Limit Start",
                AttributeTag.SEM_Offset_RelativeLimit_Start.ToString(),
                OffsetFolder,
                semLimitingVisibilityStateChecker,
                -51.5,
                defaultUnitsChecker: new RFmxSignalAnalyzerNS.DefaultMetricUnitsChecker(Units.DecibelsCarrier),
                range: new RFmxSignalAnalyzerNS.DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                coercionRecommendedDigits: 2,
                formattingMode: DoubleFormattingMode.FormatDenormalizedDecibelMagnitude,
                isPersisted: true));

            // Relative limit at the stop frequency in dBc, with default -58.5. Together with the
            // start value this gives a sloped default mask that falls 7 dB from start to stop.
            results.Add(RFmxSignalAnalyzerNS.AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.ReadWrite,
                UpdateBehavior.AfterSignalChanged,
                3178523,
                RFmxSignalAnalyzerNS.AttributeUtility.AppendSelectorString(parentIndexAttribute, "semoffset", index),
                isCacheable: true,
                isMonitorable: false,
                "Relative Limit Stop",
                AttributeTag.SEM_Offset_RelativeLimit_Stop.ToString(),
                OffsetFolder,
                semLimitingVisibilityStateChecker,
                -58.5,
                defaultUnitsChecker: new RFmxSignalAnalyzerNS.DefaultMetricUnitsChecker(Units.DecibelsCarrier),
                range: new RFmxSignalAnalyzerNS.DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                coercionRecommendedDigits: 2,
                formattingMode: DoubleFormattingMode.FormatDenormalizedDecibelMagnitude,
                isPersisted: true));

            // The order of the list fixes the display order within an offset group: sideband,
            // frequencies, RBW, integral, fail mask, absolute limits, then relative limits.
            return results;
        }

        /// <summary>
        /// Produces the two settings of one component carrier. Their selectors are built from
        /// parentIndexAttribute with "LTEcarrier" and index.
        /// </summary>
        private static List<RFSigAn.IDriverAttribute> CreateCarrierAttributes(RFSigAn.IDriverAttribute parentIndexAttribute, int index)
        {
            // Built with Downlink as its direction, the same direction the offset limit checker
            // uses; it governs Max Output Power.
            RFmxSignalAnalyzerNS.LinkDirectionStateChecker linkDirectionIsDownlinkStateChecker = new
               RFmxSignalAnalyzerNS.LinkDirectionStateChecker(
               AttributeTag.LinkDirection.ToString(),
               RFmxSignalAnalyzerNS.RFmxLinkDirection.Downlink);

            List<RFSigAn.IDriverAttribute> results = new List<RFSigAn.IDriverAttribute>();

            // Read-only integration bandwidth of the carrier in hertz, with default 9E6, that is 9
            // MHz. It allows any double and is formatted to 6 significant digits.
            results.Add(RFmxSignalAnalyzerNS.AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.ReadOnly,
                UpdateBehavior.AfterSignalChanged,
                3178501,
                RFmxSignalAnalyzerNS.AttributeUtility.AppendSelectorString(parentIndexAttribute, "LTEcarrier", index),
                isCacheable: true,
                isMonitorable: false,
                "CC Integration Bandwidth",
                AttributeTag.SEM_ComponentCarrier_IntegrationBandwidth.ToString(),
                CarrierFolder,
               new RFmxSignalAnalyzerNS.ReadOnlyStateChecker(),
               9E6,
               new RFmxSignalAnalyzerNS.DefaultMetricUnitsChecker(Units.Hertz),
               new RFmxSignalAnalyzerNS.DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
               6,
               DoubleFormattingMode.FormatSignificantDigits,
                true));

            // Read-write maximum output power in dBm, with default 0. Its range has no lower bound
            // and an upper bound of 38.0, so larger values fall outside the range checker. It is
            // formatted to 2 digits as a decibel magnitude.
            results.Add(RFmxSignalAnalyzerNS.AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.ReadWrite,
                UpdateBehavior.AfterSignalChanged,
                3178582,
                RFmxSignalAnalyzerNS.AttributeUtility.AppendSelectorString(parentIndexAttribute, "LTEcarrier", index),
                isCacheable: true,
                isMonitorable: false,
                "Max Output Power",
                AttributeTag.SEM_ComponentCarrier_MaximumOutputPower.ToString(),
                CarrierFolder,
               linkDirectionIsDownlinkStateChecker,
               0.0,
               new RFmxSignalAnalyzerNS.DefaultMetricUnitsChecker(Units.DecibelMilliWatts),
               new RFmxSignalAnalyzerNS.DefaultDoubleRangeChecker(double.NegativeInfinity, 38.0),
               2,
               DoubleFormattingMode.FormatDenormalizedDecibelMagnitude,
                true));

            // Integration bandwidth comes first and output power second in the carrier group.
            return results;
        }

        /// <summary>
        /// Assembles the nested collections of one subblock. Only index shapes their selectors; the
        /// parent argument is not read here.
        /// </summary>
        private static List<RFSigAn.IRepeatedAttributesCollection> CreateSubblockRepeatedAttributesCollections(RFSigAn.IRepeatedAttributesCollection parent, int index)
        {
            List<RFSigAn.IRepeatedAttributesCollection> results = new List<RFSigAn.IRepeatedAttributesCollection>();
            // Carriers are added before offsets, which fixes their order inside every subblock
            // group.
            results.AddRange(CreateCarrierRepeatedAttributesGroup(index));
            // Each helper returns a one-element list, so a subblock ends up with exactly two
            // nested collections.
            results.AddRange(CreateOffsetRepeatedAttributesGroup(index));

            return results;
        }

        /// <summary>
        /// Builds the offset collection of one subblock: a count, an index selector, and
        /// CreateOffsetInstance as the factory for each offset.
        /// </summary>
        private static List<RFSigAn.IRepeatedAttributesCollection> CreateOffsetRepeatedAttributesGroup(int index)
        {
            // This checker governs only the Number of Offsets count. Each offset group builds its
            // own checker instances in CreateOffsetAttributes.
            RFmxSignalAnalyzerNS.SEMCustomMaskTypeStateChecker semUsingCustomMaskTypeStateChecker = new RFmxSignalAnalyzerNS.SEMCustomMaskTypeStateChecker();

            List<RFSigAn.IRepeatedAttributesCollection> results = new List<RFSigAn.IRepeatedAttributesCollection>();

            // Number of Offsets defaults to 1, but its range starts at 0, unlike the subblock and
            // carrier counts. A subblock may therefore configure no offsets. Both the count and
            // Offset Index are selected by LTESignal 0 and LTEsubblock index. The index enum lists
            // only value 0 and defaults to 0.
            results.Add(RFSigAn.RepeatedAttributesCollectionFactory.CreateRepeatedAttributesCollection(
                RFmxSignalAnalyzerNS.AttributeFactory.CreateIntegerCoercibleAttribute(
                AttributeAccess.ReadWrite,
                UpdateBehavior.AfterSignalChanged,
                3178507,
                new Dictionary<string, int>()
                {
                    { "LTESignal", 0 },
                    { "LTEsubblock", index }
                },
                isCacheable: true,
                isMonitorable: false,
                "Number of Offsets",
                AttributeTag.SEM_Offset_NumberofOffsets.ToString(),
                OffsetFolder,
                semUsingCustomMaskTypeStateChecker,
                1L,
                defaultUnitsChecker: new RFmxSignalAnalyzerNS.DefaultMetricUnitsChecker(Units.None),
                range: new RFmxSignalAnalyzerNS.Range(min: 0, max: int.MaxValue),
                supportsCoercion: true),
                RFmxSignalAnalyzerNS.AttributeFactory.CreateEnumAttribute(
                    AttributeAccessBehavior.MonitorModeReadOnly,
                    UpdateBehavior.OnlyOnValueChange,
                    0,
                    new Dictionary<string, int>()
                     {
                         { "LTESignal", 0 },
                        { "LTEsubblock", index }
                     },
                    isCacheable: false,
                    isMonitorable: false,
                    "Offset Index",
                    AttributeTag.SEM_Offset_Index.ToString(),
                    OffsetFolder,
                    new RFmxSignalAnalyzerNS.DefaultStateChecker(),
                    new Dictionary<long, string>()
                    {
                        { 0, "0" }
                    },
                    0L),
                CreateOffsetInstance));

            // The single returned collection is spliced into the subblock's nested list by
            // AddRange.
            return results;
        }

        /// <summary>
        /// Builds the component carrier collection of one subblock: a count, an index selector, and
        /// CreateCarrierInstance as the factory for each carrier.
        /// </summary>
        private static List<RFSigAn.IRepeatedAttributesCollection> CreateCarrierRepeatedAttributesGroup(int index)
        {
            List<RFSigAn.IRepeatedAttributesCollection> results = new List<RFSigAn.IRepeatedAttributesCollection>();

            // Number of Component Carriers defaults to 1 with range 1 to int.MaxValue, so each
            // subblock keeps at least one carrier within range. The count uses the default state
            // checker. The Component Carrier Index attribute instead uses a downlink
            // link-direction checker, and like the other index attributes it lists only value 0
            // with default 0.
            results.Add(RFSigAn.RepeatedAttributesCollectionFactory.CreateRepeatedAttributesCollection(
                RFmxSignalAnalyzerNS.AttributeFactory.CreateIntegerCoercibleAttribute(
                AttributeAccess.ReadWrite,
                UpdateBehavior.AfterSignalChanged,
                3145743,
                new Dictionary<string, int>()
                {
                    { "LTESignal", 0 },
                    { "LTEsubblock", index }
                },
                isCacheable: true,
                isMonitorable: false,
                "Number of Component Carriers",
                AttributeTag.SEM_ComponentCarrier_NumberofComponentCarriers.ToString(),
                CarrierFolder,
                new RFmxSignalAnalyzerNS.DefaultStateChecker(),
               1L,
               defaultUnitsChecker: new RFmxSignalAnalyzerNS.DefaultMetricUnitsChecker(Units.None),
               range: new RFmxSignalAnalyzerNS.Range(min: 1, max: int.MaxValue),
               supportsCoercion: true),
                RFmxSignalAnalyzerNS.AttributeFactory.CreateEnumAttribute(
                    AttributeAccessBehavior.MonitorModeReadOnly,
                    UpdateBehavior.OnlyOnValueChange,
                    0,
                    new Dictionary<string, int>()
                     {
                         { "LTESignal", 0 },
                        { "LTEsubblock", index }
                     },
                    isCacheable: false,
                    isMonitorable: false,
                    "Component Carrier Index",
                    AttributeTag.SEM_ComponentCarrier_CarrierIndex.ToString(),
                    CarrierFolder,
                   new RFmxSignalAnalyzerNS.LinkDirectionStateChecker(
                       AttributeTag.LinkDirection.ToString(),
                       RFmxSignalAnalyzerNS.RFmxLinkDirection.Downlink),
                    new Dictionary<long, string>()
                    {
                        { 0, "0" }
                    },
                    0L),
                CreateCarrierInstance));

            // One collection is returned and added ahead of the offset collection by
            // CreateSubblockRepeatedAttributesCollections.
            return results;
        }
    }
}
