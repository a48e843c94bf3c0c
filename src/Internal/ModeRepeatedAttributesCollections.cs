/*
 * Describes the LTE mode's repeated attributes as a tree of collections: subblocks, component
 * carriers per subblock, and per carrier a PUSCH resource block cluster collection plus a
 * user-defined downlink subframe collection whose subframes each own a PDSCH collection. Every
 * collection pairs a count attribute with a monitor-mode read-only index attribute and a
 * create-instance delegate that builds one instance's driver attributes and the collections nested
 * under it. Below the subblock level, selector settings are formed from the parent collection's
 * count attribute plus that level's key and index. State checkers shared within a method decide
 * visibility from link direction, duplex scheme, bandwidth, configuration mode and auto detection.
 */
namespace NationalInstruments.InstrumentFramework.RFmx.Lte.Internal
{
    using System.Collections.Generic;
    using NationalInstruments;
    using NationalInstruments.InstrumentFramework;
    using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
    using NationalInstruments.InstrumentFramework.RFSigAn;
    using NationalInstruments.RFmx.LteMX;

    /// <summary>
    /// Static factory with no fields besides the folder constants. Every call constructs new
    /// attribute, state checker and collection objects with new, so repeated calls produce
    /// independent trees that share no instances.
    /// </summary>
    internal static class ModeRepeatedAttributesCollections
    {
        /// <summary>
        /// Folder names group attributes for display. A collection's count attribute, its index
        /// attribute and its instance attributes are given the same folder, so they appear together
        /// under one heading.
        /// </summary>
        private const string SubblockFolder = "Subblock";
        private const string CarrierFolder = "Component Carrier";
        private const string ClusterFolder = "Cluster";
        private const string SubframeFolder = "User Defined Subframe";
        private const string PDSCHFolder = "PDSCH";

        /// <summary>
        /// Entry point for the tree. It builds only the top subblock level directly; every deeper
        /// level is reached through the delegates chained from CreateSubblockInstance, not
        /// constructed in this method.
        /// </summary>
        public static IEnumerable<IRepeatedAttributesCollection> CreateModeRepeatedAttributesCollections()
        {
            // The subblock count defined next is keyed only by LTESignal 0, because it sits above
            // any subblock. It accepts 1 to int.MaxValue, defaults to 1, updates selector strings
            // when changed, and then serves as the subblock collection's index attribute.
            var modeRepeatedAttributesCollections = new List<IRepeatedAttributesCollection>();

            // Subblock
            var numberOfSubblocksAttribute = AttributeFactory.CreateIntegerCoercibleAttribute(
                propertyAccess: AttributeAccess.ReadWrite,
                updateBehavior: UpdateBehavior.UpdatesSelectorStrings,
                id: ModeAttributes.NumberOfSubblocksId,
                selectorStringSetting: new Dictionary<string, int>() { ["LTESignal"] = 0 },
                isVectorCapable: true,
                isShortName: false,
                name: "Number of Subblocks",
                tag: AttributeTag.NumberofSubblocks.ToString(),
                folder: SubblockFolder,
                stateChecker: new DefaultStateChecker(),
                defaultValue: 1L,
                unitsChecker: new DefaultMetricUnitsChecker(Units.None),
                range: new Range(1, int.MaxValue),
                isFetchable: true);

            // The subblock collection takes the count above as its index attribute and a
            // monitor-mode read-only enum as its value identification attribute. That enum has id
            // 0, is not vector capable and maps only 0 to "0"; the same shape recurs at every
            // nested level. CreateSubblockInstance is passed as the delegate, so a subblock at
            // index n is built by that method with n as its index.
            modeRepeatedAttributesCollections.Add(RepeatedAttributesCollectionFactory.CreateRepeatedAttributesCollection(
                indexAttribute: numberOfSubblocksAttribute,
                valueIdentificationAttribute: AttributeFactory.CreateEnumAttribute<long>(
                    attributeAccessBehavior: AttributeAccessBehavior.MonitorModeReadOnly,
                    updateBehavior: UpdateBehavior.UpdatesMode,
                    id: 0,
                    selectorStringSetting: new Dictionary<string, int>() { ["LTESignal"] = 0 },
                    isVectorCapable: false,
                    isShortName: false,
                    name: "Subblock Index",
                    tag: AttributeTag.SubblockIndex.ToString(),
                    folder: SubblockFolder,
                    stateChecker: new DefaultStateChecker(),
                    valueMap: new Dictionary<long, string>() { [0L] = "0" },
                    defaultValue: 0L,
                    isFetchable: true,
                    isGlobal: false),
                createInstanceDelegate: CreateSubblockInstance));

            // The returned sequence holds exactly the one subblock collection added above.
            return modeRepeatedAttributesCollections;
        }

        /// <summary>
        /// Delegate for one subblock. It assembles three parts: the subblock's own driver
        /// attributes, its component carrier collection, and an axis attribute list that is empty
        /// for index 0. Example: index 0 yields no axis attributes, while index 1 yields a list
        /// containing only the SubblockFrequency tag.
        /// </summary>
        public static IRepeatedAttributeGroup CreateSubblockInstance(IRepeatedAttributesCollection parent, int index)
        {
            var axisAttributes = new List<string>();

            // Subblock 0 gets no axis entry; from subblock 1 on, SubblockFrequency is listed,
            // matching the nonzero starting value that CreateSubblockAttributes gives those same
            // subblocks.
            if (index > 0)
            {
                axisAttributes.Add(AttributeTag.SubblockFrequency.ToString());
            }

            // The index alone is enough here because the subblock selector is built from literal
            // keys, not from the parent index attribute.
            var driverAttributeList = CreateSubblockAttributes(index);
            // The nested collections do need parent: its index attribute seeds the selector of the
            // component carrier count.
            var repeatedAttributesCollections = CreateSubblockRepeatedAttributesCollections(parent, index);
            // This is the only level that passes axis attributes; the deeper delegates call the
            // factory without them.
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(driverAttributeList, repeatedAttributesCollections, axisAttributes);
        }

        /// <summary>
        /// Delegate for one component carrier inside a subblock. parent is the carrier collection,
        /// so parent.IndexAttribute is the Number of Component Carriers attribute built with the
        /// subblock key; the carrier attributes and both child collections extend it with
        /// LTEcarrier and this index.
        /// </summary>
        public static IRepeatedAttributeGroup CreateComponentCarrierInstance(IRepeatedAttributesCollection parent, int index)
        {
            var driverAttributeList = CreateComponentCarrierAttributes(parentIndexAttribute: parent.IndexAttribute, index: index);
            // Yields two collections for this carrier, PUSCH clusters first and user-defined
            // subframes second.
            var componentCarrierRepeatedAttributesCollections = CreateComponentCarrierRepeatedAttributesCollections(parent: parent, index: index);
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(driverAttributes: driverAttributeList, repeatedAttributesCollections: componentCarrierRepeatedAttributesCollections);
        }

        /// <summary>
        /// Delegate for one PUSCH resource block cluster. Clusters are leaves of the tree: the
        /// group gets its two driver attributes and no nested collections.
        /// </summary>
        public static IRepeatedAttributeGroup CreateClusterInstance(IRepeatedAttributesCollection parent, int index)
        {
            var driverAttributeList = CreateClusterAttributes(parentIndexAttribute: parent.IndexAttribute, index: index);
            // Capacity 0 and no items, so the group is created with no child collections.
            var emptyRepeatedAttributesCollections = new List<IRepeatedAttributesCollection>(0);
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(driverAttributeList, emptyRepeatedAttributesCollections);
        }

        /// <summary>
        /// Delegate for one PDSCH of a user-defined subframe; like a cluster it is a leaf, carrying
        /// its driver attributes and an empty child collection list.
        /// </summary>
        public static IRepeatedAttributeGroup CreatePDSCHInstance(IRepeatedAttributesCollection parent, int index)
        {
            var driverAttributeList = CreatePDSCHAttributes(parentIndexAttribute: parent.IndexAttribute, index: index);
            var emptyRepeatedAttributesCollections = new List<IRepeatedAttributesCollection>(0);
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(driverAttributeList, emptyRepeatedAttributesCollections);
        }

        /// <summary>
        /// Delegate for one user-defined downlink subframe of a carrier. parent is the subframe
        /// collection, whose index attribute carries the carrier selector; the subframe attributes
        /// and the nested PDSCH count both add LTEsubframe with this index.
        /// </summary>
        public static IRepeatedAttributeGroup CreateSubframeInstance(IRepeatedAttributesCollection parent, int index)
        {
            var driverAttributeList = CreateSubframeAttributes(parentIndexAttribute: parent.IndexAttribute, index: index);
            // Only one nested collection is produced: the PDSCHs of this subframe.
            var repeatedAttributesCollections = CreateSubframeRepeatedAttributesCollections(parent: parent, index: index);
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(driverAttributeList, repeatedAttributesCollections);
        }

        /// <summary>
        /// Builds the per-subblock attributes from a literal selector of LTESignal 0 plus
        /// LTEsubblock index. The list ends up with seven entries: the SubblockFrequencyAttribute
        /// first, then center frequency, frequency definition, band, carrier spacing type, carrier
        /// at center frequency and center frequency for limits.
        /// </summary>
        private static List<IDriverAttribute> CreateSubblockAttributes(int index)
        {
            // The same dictionary object is handed to the SubblockFrequencyAttribute selector
            // builder and to every factory call below, so all seven attributes are given one
            // subblock selector setting. Example: index 2 gives LTESignal 0 and LTEsubblock 2.
            var selectorApplicationDictionary = new Dictionary<string, int>()
            {
                ["LTESignal"] = 0,
                ["LTEsubblock"] = index
            };

            // Subblock 0 starts with a subblock frequency value of 0 and later subblocks with
            // 30000000; this is the same index test that adds SubblockFrequency to the axis list
            // in CreateSubblockInstance. Example: index 0 gives 0, index 3 gives 30000000.
            var driverAttributeList = new List<IDriverAttribute>()
            {
                new SubblockFrequencyAttribute(
                    selectorStringBuilder: new DefaultSelectorStringBuilder(selectorApplicationDictionary),
                    grouping: SubblockFolder,
                    value: index > 0 ? 30000000 : 0)
            };

            // Center frequency in hertz with an unbounded range from negative to positive
            // infinity, default 1.95e9, displayed through the frequency formatter. Its
            // LegacyFrequencyStateChecker watches the LegacyFrequencyAuthored tag with
            // parentReflectsConflict set, and the frequency definition and center frequency for
            // limits attributes get the same checker configuration.
            driverAttributeList.Add(AttributeFactory.CreateDoubleAttribute(
                propertyAccess: AttributeAccess.ReadWrite,
                updateBehavior: UpdateBehavior.UpdatesSelectorStrings,
                id: ModeAttributes.CenterFrequencyId,
                selectorStringSetting: selectorApplicationDictionary,
                isVectorCapable: true,
                isShortName: false,
                name: "Center Frequency",
                tag: AttributeTag.Repeated_CenterFrequency.ToString(),
                folder: SubblockFolder,
                stateChecker: new LegacyFrequencyStateChecker(AttributeTag.LegacyFrequencyAuthored.ToString(), parentReflectsConflict: true),
                defaultValue: 1.95e9,
                unitsChecker: new DefaultMetricUnitsChecker(Units.Hertz),
                rangeChecker: new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                doubleFormatter: new FrequencyFormatter(),
                isFetchable: true));

            // Frequency definition maps 0 to Relative and 1 to Absolute and defaults to Absolute,
            // value 1.
            driverAttributeList.Add(AttributeFactory.CreateEnumAttribute<long>(
                propertyAccess: AttributeAccess.ReadWrite,
                updateBehavior: UpdateBehavior.UpdatesSelectorStrings,
                id: ModeAttributes.FrequencyDefinitionId,
                selectorStringSetting: selectorApplicationDictionary,
                isVectorCapable: true,
                isShortName: false,
                name: "Subblock Frequency Definition",
                tag: AttributeTag.SubblockFrequencyDefinition.ToString(),
                folder: SubblockFolder,
                stateChecker: new LegacyFrequencyStateChecker(AttributeTag.LegacyFrequencyAuthored.ToString(), parentReflectsConflict: true),
                valueMap: new Dictionary<long, string>() { [0L] = "Relative", [1L] = "Absolute" },
                defaultValue: 1L,
                isFetchable: true,
                isGlobal: false));

            // Band is a plain integer limited to 1 through 256, default 1; unlike the frequency
            // attributes it uses the default state checker rather than the legacy frequency one.
            driverAttributeList.Add(AttributeFactory.CreateIntegerAttribute(
                propertyAccess: AttributeAccess.ReadWrite,
                updateBehavior: UpdateBehavior.UpdatesSelectorStrings,
                id: 3145751,
                selectorStringSetting: selectorApplicationDictionary,
                isVectorCapable: true,
                isShortName: false,
                name: "Band",
                tag: AttributeTag.Band.ToString(),
                folder: SubblockFolder,
                stateChecker: new DefaultStateChecker(),
                defaultValue: 1L,
                unitsChecker: new DefaultMetricUnitsChecker(Units.None),
                rangeChecker: new DefaultIntegerRangeChecker(minimum: 1, maximum: 256),
                isFetchable: true));

            // Carrier spacing type: 0 Nominal, 1 Minimum, 2 User, default Nominal. Its tag is read
            // by the checker of the next attribute and by the checker of the per-carrier Frequency
            // attribute.
            driverAttributeList.Add(AttributeFactory.CreateEnumAttribute<long>(
                propertyAccess: AttributeAccess.ReadWrite,
                updateBehavior: UpdateBehavior.UpdatesSelectorStrings,
                id: 3145747,
                selectorStringSetting: selectorApplicationDictionary,
                isVectorCapable: true,
                isShortName: false,
                name: "CC Spacing Type",
                tag: AttributeTag.ComponentCarrierSpacingType.ToString(),
                folder: SubblockFolder,
                stateChecker: new DefaultStateChecker(),
                valueMap: new Dictionary<long, string>() { [0L] = "Nominal", [1L] = "Minimum", [2L] = "User" },
                defaultValue: 0L,
                isFetchable: true,
                isGlobal: false));

            // Carrier at center frequency is gated on the spacing type being User, looked up
            // through the same subblock selector dictionary. Its range is -1 to int.MaxValue with
            // default -1, so -1 is the only negative value the range admits.
            driverAttributeList.Add(AttributeFactory.CreateIntegerAttribute(
                propertyAccess: AttributeAccess.ReadWrite,
                updateBehavior: UpdateBehavior.UpdatesSelectorStrings,
                id: 3145748,
                selectorStringSetting: selectorApplicationDictionary,
                isVectorCapable: true,
                isShortName: false,
                name: "CC at Center Frequency",
                tag: AttributeTag.ComponentCarrieratCenterFrequency.ToString(),
                folder: SubblockFolder,
                stateChecker: new CarrierSpacingTypeBasedVisiblityStateChecker(
                    AttributeTag.ComponentCarrierSpacingType.ToString(),
                    selectorApplicationDictionary,
                    CarrierSpacingType.User),
                defaultValue: -1L,
                unitsChecker: new DefaultMetricUnitsChecker(Units.None),
                rangeChecker: new DefaultIntegerRangeChecker(minimum: -1L, maximum: int.MaxValue),
                isFetchable: true));

            // Center frequency for limits matches center frequency in default, units, formatter
            // and checker; besides id, name and tag it differs only in its range, which starts at
            // 0 instead of negative infinity.
            driverAttributeList.Add(AttributeFactory.CreateDoubleAttribute(
                propertyAccess: AttributeAccess.ReadWrite,
                updateBehavior: UpdateBehavior.UpdatesSelectorStrings,
                id: ModeAttributes.CenterFrequencyForLimitsId,
                selectorStringSetting: selectorApplicationDictionary,
                isVectorCapable: true,
                isShortName: false,
                name: "Center Frequency for Limits",
                tag: AttributeTag.Repeated_CenterFrequencyforLimits.ToString(),
                folder: SubblockFolder,
                stateChecker: new LegacyFrequencyStateChecker(AttributeTag.LegacyFrequencyAuthored.ToString(), parentReflectsConflict: true),
                defaultValue: 1.95e9,
                unitsChecker: new DefaultMetricUnitsChecker(Units.Hertz),
                rangeChecker: new DefaultDoubleRangeChecker(minimum: 0, maximum: double.PositiveInfinity),
                doubleFormatter: new FrequencyFormatter(),
                isFetchable: true));

            return driverAttributeList;
        }

        /// <summary>
        /// Builds the per-carrier attribute list. The selector is computed once from the parent
        /// index attribute with LTEcarrier and index, and a set of state checkers is built up front
        /// and reused by many attributes: link-direction gates for uplink, downlink and
        /// channel-based sensing, plus composites adding SRS, channel configuration mode, bandwidth
        /// type, auto detection and TDD duplex conditions. Changing one of these checkers changes
        /// visibility for every attribute that references it.
        /// </summary>
        private static List<IDriverAttribute> CreateComponentCarrierAttributes(IDriverAttribute parentIndexAttribute, int index)
        {
            // Example: for carrier 1 of subblock 0, AppendSelectorString forms the setting from
            // the carrier count attribute, which was built with LTEsubblock 0, plus LTEcarrier 1.
            var selectorApplicationDictionary = AttributeUtility.AppendSelectorString(parentIndexAttribute, "LTEcarrier", index);
            // The uplink gate used throughout this method.
            var uplinkLinkBasedStateChecker = new LinkDirectionStateChecker(AttributeTag.LinkDirection.ToString(), RFmxLinkDirection.Uplink);
            // The downlink gate is not assigned to any attribute directly; it appears only inside
            // the two channel configuration mode checkers and the TDD downlink checker below.
            var downlinkLinkBasedStateChecker = new LinkDirectionStateChecker(AttributeTag.LinkDirection.ToString(), RFmxLinkDirection.Downlink);
            // Channel-based sensing gate, assigned directly to the four PSSCH attributes.
            var channelBasedSensingLinkStateChecker = new LinkDirectionStateChecker(AttributeTag.LinkDirection.ToString(), RFmxLinkDirection.ChannelBasedSensing);
            // Combines the SRS Enabled tag with the uplink gate and this carrier's selector
            // dictionary. It gates all twelve SRS attributes that follow SRS Enabled, from
            // subframe configuration through SRS power, while SRS Enabled itself gets its own
            // checker.
            var sRSEnabledStateChecker = new SRSStateChecker(AttributeTag.ComponentCarrier_Uplink_SRS_Enabled.ToString(), uplinkLinkBasedStateChecker, selectorApplicationDictionary);
            // Downlink plus User Defined channel configuration mode; it gates the cell specific
            // ratio and the PSS, SSS, PBCH and PDCCH power attributes.
            var downlinkUserDefinedModeStateChecker = new ChannelConfigurationModeStateChecker(downlinkLinkBasedStateChecker, AttributeTag.ComponentCarrier_Downlink_ChannelConfigurationMode.ToString(), RFmxDLChannelConfigurationMode.UserDefined);
            // Downlink plus Test Model channel configuration mode; only DL Test Model uses it.
            var downlinkTestModeStateChecker = new ChannelConfigurationModeStateChecker(downlinkLinkBasedStateChecker, AttributeTag.ComponentCarrier_Downlink_ChannelConfigurationMode.ToString(), RFmxDLChannelConfigurationMode.TestModel);
            // Checks whether the bandwidth at the first subblock's first carrier is an LTE
            // bandwidth. It is not assigned to an attribute directly but serves as the base result
            // of the auto-attribute checker below.
            var LTEVisiblityStateChecker = new CCBandwidthBasedVisibilityStateChecker(AttributeTag.ComponentCarrier_BandwidthAtFirstSubblockFirstCarrier.ToString(), BandwidthType.LTEBandwidth);
            // Combines an NB-IoT bandwidth check with the uplink gate; every NB-IoT attribute,
            // from NCell ID through the DMRS delta sequence shift, uses this composite.
            var NBIoTAndUplinkVisibilityStateChecker = new VisibilityStateChecker(
                new List<IStateChecker>()
                {
                    new CCBandwidthBasedVisibilityStateChecker(AttributeTag.ComponentCarrier_BandwidthAtFirstSubblockFirstCarrier.ToString(), BandwidthType.NBIoTBandwidth),
                    uplinkLinkBasedStateChecker,
                });

            // Same composition with LTE bandwidth instead of NB-IoT. PUSCH modulation type and
            // PUSCH power use it directly, and it also feeds the auto DMRS detection checker on
            // the next statement.
            var LTEAndUplinkVisibilityStateChecker = new VisibilityStateChecker(
                new List<IStateChecker>()
                {
                    new CCBandwidthBasedVisibilityStateChecker(AttributeTag.ComponentCarrier_BandwidthAtFirstSubblockFirstCarrier.ToString(), BandwidthType.LTEBandwidth),
                     uplinkLinkBasedStateChecker
                });
            // Wraps the LTE-and-uplink composite with the Auto DMRS Detection Enabled tag; it
            // gates n_DMRS_1, n_DMRS_2, the delta sequence shift, DMRS OCC, the cyclic shift field
            // and both hopping flags.
            var autoDMRSDetectionEnabledStateChecker = new AutoDMRSDetectionEnabledStateChecker(
                 AttributeTag.ComponentCarrier_AutoDMRSDetectionEnabled.ToString(),
                 LTEAndUplinkVisibilityStateChecker);

            // Picks between the uplink auto DMRS tag and the downlink auto cell ID tag according
            // to the link direction tag, with the LTE bandwidth checker as its base result; only
            // Cell ID uses it.
            var autoAttributeAndLinkDirectionBasedStateChecker = new AutoAttributesAndLinkDirectionBasedStateChecker(
                uplinkAutoAttributeTag: AttributeTag.ComponentCarrier_AutoDMRSDetectionEnabled.ToString(),
                downlinkAutoAttributeTag: AttributeTag.ComponentCarrier_Downlink_AutoCellIDDetectionEnabled.ToString(),
                linkDirectionTag: AttributeTag.LinkDirection.ToString(),
                baseResultStateChecker: LTEVisiblityStateChecker);
            // TDD duplex scheme with no link-direction condition; it gates the two LAA subframe
            // attributes.
            var duplexSchemeTypeStateChecker = new DuplexSchemeTypeStateChecker(AttributeTag.DuplexScheme.ToString(), RFmxLteMXDuplexScheme.Tdd);
            // TDD plus uplink gates the LAA UL start position and ending symbol; the TDD plus
            // downlink checker on the next line gates the two LAA DL symbol attributes.
            var tddAndUplinkStateChecker = new DuplexSchemeTypeStateChecker(AttributeTag.DuplexScheme.ToString(), RFmxLteMXDuplexScheme.Tdd, uplinkLinkBasedStateChecker);
            var tddAndDownlinkStateChecker = new DuplexSchemeTypeStateChecker(AttributeTag.DuplexScheme.ToString(), RFmxLteMXDuplexScheme.Tdd, downlinkLinkBasedStateChecker);

            var driverAttributeList = new List<IDriverAttribute>();

            // Carrier bandwidth is an enum over double values in hertz, from 200e3 to 20e6,
            // default 10e6; the key is the stored value and the string only its label. Example:
            // choosing the 1.4 MHz label stores 1.4e6.
            driverAttributeList.Add(AttributeFactory.CreateEnumAttribute<double>(
                propertyAccess: AttributeAccess.ReadWrite,
                updateBehavior: UpdateBehavior.UpdatesSelectorStrings,
                id: 3145744,
                selectorStringSetting: selectorApplicationDictionary,
                isVectorCapable: true,
                isShortName: false,
                name: "Bandwidth",
                tag: AttributeTag.ComponentCarrier_Bandwidth.ToString(),
                folder: CarrierFolder,
                stateChecker: new DefaultStateChecker(),
                valueMap: new Dictionary<double, string> { [200e3] = "200 kHz", [1.4e6] = "1.4 MHz", [3e6] = "3 MHz", [5e6] = "5 MHz", [10e6] = "10 MHz", [15e6] = "15 MHz", [20e6] = "20 MHz" },
                defaultValue: 10e6,
                isFetchable: true,
                isGlobal: false));

            // Carrier frequency, default 0, unbounded, displayed through the frequency formatter.
            // Its checker reads the subblock's spacing type through the carrier selector
            // dictionary and compares it with User.
            driverAttributeList.Add(AttributeFactory.CreateDoubleAttribute(
                propertyAccess: AttributeAccess.ReadWrite,
                updateBehavior: UpdateBehavior.UpdatesSelectorStrings,
                id: 3145745,
                selectorStringSetting: selectorApplicationDictionary,
                isVectorCapable: true,
                isShortName: false,
                name: "Frequency",
                tag: AttributeTag.ComponentCarrier_Frequency.ToString(),
                folder: CarrierFolder,
                stateChecker: new CarrierSpacingTypeStateChecker(
                    AttributeTag.ComponentCarrierSpacingType.ToString(),
                    selectorApplicationDictionary,
                    CarrierSpacingType.User),
                defaultValue: 0,
                unitsChecker: new DefaultMetricUnitsChecker(Units.Hertz),
                rangeChecker: new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                doubleFormatter: new FrequencyFormatter(),
                isFetchable: true));

            // Cell ID accepts 0 through 503, default 0; its visibility comes from the
            // link-direction-dependent auto detection checker, so it depends on whichever auto tag
            // matches the current direction.
            driverAttributeList.Add(AttributeFactory.CreateIntegerAttribute(
                propertyAccess: AttributeAccess.ReadWrite,
                updateBehavior: UpdateBehavior.UpdatesSelectorStrings,
                id: 3145746,
                selectorStringSetting: selectorApplicationDictionary,
                isVectorCapable: true,
                isShortName: false,
                name: "Cell ID",
                tag: AttributeTag.ComponentCarrier_CellID.ToString(),
                folder: CarrierFolder,
                stateChecker: autoAttributeAndLinkDirectionBasedStateChecker,
                defaultValue: 0L,
                unitsChecker: new DefaultMetricUnitsChecker(Units.None),
                rangeChecker: new DefaultIntegerRangeChecker(minimum: 0, maximum: 503),
                isFetchable: true));

            // PUSCH n_DMRS_1 accepts 0 through 10, default 0, under the auto DMRS checker;
            // n_DMRS_2 further down has the same range and default.
            driverAttributeList.Add(AttributeFactory.CreateIntegerAttribute(
                propertyAccess: AttributeAccess.ReadWrite,
                updateBehavior: UpdateBehavior.UpdatesSelectorStrings,
                id: 3145759,
                selectorStringSetting: selectorApplicationDictionary,
                isVectorCapable: true,
                isShortName: false,
                name: "PUSCH n_DMRS_1",
                tag: AttributeTag.ComponentCarrier_Uplink_PUSCH_n_DMRS_1.ToString(),
                folder: CarrierFolder,
                stateChecker: autoDMRSDetectionEnabledStateChecker,
                defaultValue: 0L,
                unitsChecker: new DefaultMetricUnitsChecker(Units.None),
                rangeChecker: new DefaultIntegerRangeChecker(minimum: 0L, maximum: 10L),
                isFetchable: true));

            // PUSCH delta sequence shift accepts 0 through 29, default 0; the NB-IoT DMRS delta
            // sequence shift later uses the same bounds.
            driverAttributeList.Add(AttributeFactory.CreateIntegerAttribute(
                propertyAccess: AttributeAccess.ReadWrite,
                updateBehavior: UpdateBehavior.UpdatesSelectorStrings,
                id: 3145761,
                selectorStringSetting: selectorApplicationDictionary,
                isVectorCapable: true,
                isShortName: false,
                name: "PUSCH Delta Sequence Shift",
                tag: AttributeTag.ComponentCarrier_Uplink_PUSCH_DeltaSequenceShift.ToString(),
                folder: CarrierFolder,
                stateChecker: autoDMRSDetectionEnabledStateChecker,
                defaultValue: 0L,
                unitsChecker: new DefaultMetricUnitsChecker(Units.None),
                rangeChecker: new DefaultIntegerRangeChecker(minimum: 0L, maximum: 29L),
                isFetchable: true));

            // PUSCH modulation type maps 0 QPSK, 1 16 QAM, 2 64 QAM, 3 256 QAM and 4 1024 QAM,
            // default QPSK. It is gated on LTE bandwidth and uplink only, not on auto DMRS
            // detection.
            driverAttributeList.Add(AttributeFactory.CreateEnumAttribute<long>(
                propertyAccess: AttributeAccess.ReadWrite,
                updateBehavior: UpdateBehavior.UpdatesSelectorStrings,
                id: 3145755,
                selectorStringSetting: selectorApplicationDictionary,
                isVectorCapable: true,
                isShortName: false,
                name: "PUSCH Mod Type",
                tag: AttributeTag.ComponentCarrier_Uplink_PUSCH_ModulationType.ToString(),
                folder: CarrierFolder,
                stateChecker: LTEAndUplinkVisibilityStateChecker,
                valueMap: new Dictionary<long, string>() { [0L] = "QPSK", [1L] = "16 QAM", [2L] = "64 QAM", [3L] = "256 QAM", [4L] = "1024 QAM" },
                defaultValue: 0L,
                isFetchable: true,
                isGlobal: false));

            // DMRS OCC Enabled is a boolean enum with default false, hidden through the auto DMRS
            // checker.
            driverAttributeList.Add(AttributeFactory.CreateBooleanEnumAttribute(
                propertyAccess: AttributeAccess.ReadWrite,
                updateBehavior: UpdateBehavior.UpdatesSelectorStrings,
                id: 3145809,
                selectorStringSetting: selectorApplicationDictionary,
                isVectorCapable: true,
                isShortName: false,
                name: "DMRS OCC Enabled",
                tag: AttributeTag.ComponentCarrier_Uplink_PUSCH_DMRSOCCEnabled.ToString(),
                folder: CarrierFolder,
                stateChecker: autoDMRSDetectionEnabledStateChecker,
                defaultValue: false,
                isFetchable: true));

            // Cyclic shift field accepts 0 through 7, default 0.
            driverAttributeList.Add(AttributeFactory.CreateIntegerAttribute(
                propertyAccess: AttributeAccess.ReadWrite,
                updateBehavior: UpdateBehavior.UpdatesSelectorStrings,
                id: 3145810,
                selectorStringSetting: selectorApplicationDictionary,
                isVectorCapable: true,
                isShortName: false,
                name: "Cyclic Shift Field",
                tag: AttributeTag.ComponentCarrier_Uplink_PUSCH_CyclicShiftField.ToString(),
                folder: CarrierFolder,
                stateChecker: autoDMRSDetectionEnabledStateChecker,
                defaultValue: 0L,
                unitsChecker: new DefaultMetricUnitsChecker(Units.None),
                rangeChecker: new DefaultIntegerRangeChecker(minimum: 0L, maximum: 7L),
                isFetchable: true));

            // Same range, default and checker as n_DMRS_1; only id, name and tag differ.
            driverAttributeList.Add(AttributeFactory.CreateIntegerAttribute(
                propertyAccess: AttributeAccess.ReadWrite,
                updateBehavior: UpdateBehavior.UpdatesSelectorStrings,
                id: 3145760,
                selectorStringSetting: selectorApplicationDictionary,
                isVectorCapable: true,
                isShortName: false,
                name: "PUSCH n_DMRS_2",
                tag: AttributeTag.ComponentCarrier_Uplink_PUSCH_n_DMRS_2.ToString(),
                folder: CarrierFolder,
                stateChecker: autoDMRSDetectionEnabledStateChecker,
                defaultValue: 0L,
                unitsChecker: new DefaultMetricUnitsChecker(Units.None),
                rangeChecker: new DefaultIntegerRangeChecker(minimum: 0L, maximum: 10L),
                isFetchable: true));

            // PUSCH power in dBm, unbounded, default 0. Instead of a formatter object it is
            // formatted as standard decimal with 2 significant digits, the same setting used by
            // the user-defined downlink powers, the subframe powers and SRS power.
            driverAttributeList.Add(AttributeFactory.CreateDoubleAttribute(
                propertyAccess: AttributeAccess.ReadWrite,
                updateBehavior: UpdateBehavior.UpdatesSelectorStrings,
                id: 3145767,
                selectorStringSetting: selectorApplicationDictionary,
                isVectorCapable: true,
                isShortName: false,
                name: "PUSCH Power",
                tag: AttributeTag.ComponentCarrier_Uplink_PUSCH_Power.ToString(),
                folder: CarrierFolder,
                stateChecker: LTEAndUplinkVisibilityStateChecker,
                defaultValue: 0,
                unitsChecker: new DefaultMetricUnitsChecker(Units.DBm),
                rangeChecker: new DefaultDoubleRangeChecker(minimum: double.NegativeInfinity, maximum: double.PositiveInfinity),
                significantDigits: 2,
                doubleFormattingMode: DoubleFormattingMode.StandardDecimal,
                isFetchable: true));

            // Group hopping is a boolean, default false, behind the auto DMRS checker.
            driverAttributeList.Add(AttributeFactory.CreateBooleanEnumAttribute(
                propertyAccess: AttributeAccess.ReadWrite,
                updateBehavior: UpdateBehavior.UpdatesSelectorStrings,
                id: 3145753,
                selectorStringSetting: selectorApplicationDictionary,
                isVectorCapable: true,
                isShortName: false,
                name: "Group Hopping Enabled",
                tag: AttributeTag.ComponentCarrier_Uplink_GroupHoppingEnabled.ToString(),
                folder: CarrierFolder,
                stateChecker: autoDMRSDetectionEnabledStateChecker,
                defaultValue: false,
                isFetchable: true));

            // Sequence hopping mirrors group hopping above in type, default and gating.
            driverAttributeList.Add(AttributeFactory.CreateBooleanEnumAttribute(
                propertyAccess: AttributeAccess.ReadWrite,
                updateBehavior: UpdateBehavior.UpdatesSelectorStrings,
                id: 3145754,
                selectorStringSetting: selectorApplicationDictionary,
                isVectorCapable: true,
                isShortName: false,
                name: "Sequence Hopping Enabled",
                tag: AttributeTag.ComponentCarrier_Uplink_SequenceHoppingEnabled.ToString(),
                folder: CarrierFolder,
                stateChecker: autoDMRSDetectionEnabledStateChecker,
                defaultValue: false,
                isFetchable: true));

            // Test model values do not follow label order: TM2b is 8, TM3.1a is 7, TM3.1b is 9 and
            // TM3.2 is 5. Example: choosing TM3.1a stores 7, not 5; the default 0 is TM1.1.
            driverAttributeList.Add(AttributeFactory.CreateEnumAttribute<long>(
                propertyAccess: AttributeAccess.ReadWrite,
                updateBehavior: UpdateBehavior.UpdatesSelectorStrings,
                id: 3145805,
                selectorStringSetting: selectorApplicationDictionary,
                isVectorCapable: true,
                isShortName: false,
                name: "DL Test Model",
                tag: AttributeTag.ComponentCarrier_Downlink_TestModel.ToString(),
                folder: CarrierFolder,
                stateChecker: downlinkTestModeStateChecker,
                valueMap: new Dictionary<long, string>() { [0] = "TM1.1", [1] = "TM1.2", [2] = "TM2", [3] = "TM2a", [8] = "TM2b", [4] = "TM3.1", [7] = "TM3.1a", [9] = "TM3.1b", [5] = "TM3.2", [6] = "TM3.3" },
                defaultValue: 0L,
                isFetchable: true,
                isGlobal: false));

            // Cell specific ratio maps values 0 to 3 onto labels P_B=0 to P_B=3, default 0.
            driverAttributeList.Add(AttributeFactory.CreateEnumAttribute<long>(
                propertyAccess: AttributeAccess.ReadWrite,
                updateBehavior: UpdateBehavior.UpdatesSelectorStrings,
                id: 3145790,
                selectorStringSetting: selectorApplicationDictionary,
                isVectorCapable: true,
                isShortName: false,
                name: "Cell Specific Ratio",
                tag: AttributeTag.ComponentCarrier_Downlink_UserDefined_CellSpecificRatio.ToString(),
                folder: CarrierFolder,
                stateChecker: downlinkUserDefinedModeStateChecker,
                valueMap: new Dictionary<long, string>() { [0] = "P_B=0", [1] = "P_B=1", [2] = "P_B=2", [3] = "P_B=3" },
                defaultValue: 0L,
                isFetchable: true,
                isGlobal: false));

            // PSS power and the SSS, PBCH and PDCCH powers that follow take ids 3145791 through
            // 3145794 in order and share dBm units, unbounded ranges, 2 significant digits and the
            // user-defined downlink gate.
            driverAttributeList.Add(AttributeFactory.CreateDoubleAttribute(
                propertyAccess: AttributeAccess.ReadWrite,
                updateBehavior: UpdateBehavior.UpdatesSelectorStrings,
                id: 3145791,
                selectorStringSetting: selectorApplicationDictionary,
                isVectorCapable: true,
                isShortName: false,
                name: "PSS Power",
                tag: AttributeTag.ComponentCarrier_Downlink_UserDefined_PSSPower.ToString(),
                folder: CarrierFolder,
                stateChecker: downlinkUserDefinedModeStateChecker,
                defaultValue: 0,
                unitsChecker: new DefaultMetricUnitsChecker(Units.DBm),
                rangeChecker: new DefaultDoubleRangeChecker(minimum: double.NegativeInfinity, maximum: double.PositiveInfinity),
                significantDigits: 2,
                doubleFormattingMode: DoubleFormattingMode.StandardDecimal,
                isFetchable: true));

            // Same as PSS power apart from id, name and tag; its range checker arguments are just
            // given positionally.
            driverAttributeList.Add(AttributeFactory.CreateDoubleAttribute(
                propertyAccess: AttributeAccess.ReadWrite,
                updateBehavior: UpdateBehavior.UpdatesSelectorStrings,
                id: 3145792,
                selectorStringSetting: selectorApplicationDictionary,
                isVectorCapable: true,
                isShortName: false,
                name: "SSS Power",
                tag: AttributeTag.ComponentCarrier_Downlink_UserDefined_SSSPower.ToString(),
                folder: CarrierFolder,
                stateChecker: downlinkUserDefinedModeStateChecker,
                defaultValue: 0,
                unitsChecker: new DefaultMetricUnitsChecker(Units.DBm),
                rangeChecker: new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                significantDigits: 2,
                doubleFormattingMode: DoubleFormattingMode.StandardDecimal,
                isFetchable: true));

            // PBCH power, configured like the other user-defined downlink powers.
            driverAttributeList.Add(AttributeFactory.CreateDoubleAttribute(
                propertyAccess: AttributeAccess.ReadWrite,
                updateBehavior: UpdateBehavior.UpdatesSelectorStrings,
                id: 3145793,
                selectorStringSetting: selectorApplicationDictionary,
                isVectorCapable: true,
                isShortName: false,
                name: "PBCH Power",
                tag: AttributeTag.ComponentCarrier_Downlink_UserDefined_PBCHPower.ToString(),
                folder: CarrierFolder,
                stateChecker: downlinkUserDefinedModeStateChecker,
                defaultValue: 0,
                unitsChecker: new DefaultMetricUnitsChecker(Units.DBm),
                rangeChecker: new DefaultDoubleRangeChecker(minimum: double.NegativeInfinity, maximum: double.PositiveInfinity),
                significantDigits: 2,
                doubleFormattingMode: DoubleFormattingMode.StandardDecimal,
                isFetchable: true));

            // PDCCH power, the last of the four user-defined downlink carrier powers.
            driverAttributeList.Add(AttributeFactory.CreateDoubleAttribute(
                propertyAccess: AttributeAccess.ReadWrite,
                updateBehavior: UpdateBehavior.UpdatesSelectorStrings,
                id: 3145794,
                selectorStringSetting: selectorApplicationDictionary,
                isVectorCapable: true,
                isShortName: false,
                name: "PDCCH Power",
                tag: AttributeTag.ComponentCarrier_Downlink_UserDefined_PDCCHPower.ToString(),
                folder: CarrierFolder,
                stateChecker: downlinkUserDefinedModeStateChecker,
                defaultValue: 0,
                unitsChecker: new DefaultMetricUnitsChecker(Units.DBm),
                rangeChecker: new DefaultDoubleRangeChecker(minimum: double.NegativeInfinity, maximum: double.PositiveInfinity),
                significantDigits: 2,
                doubleFormattingMode: DoubleFormattingMode.StandardDecimal,
                isFetchable: true));

            // PSSCH modulation type offers only 0 QPSK, 1 16 QAM and 2 64 QAM, default 0, and is
            // shown when the link direction is channel-based sensing.
            driverAttributeList.Add(AttributeFactory.CreateEnumAttribute<long>(
                propertyAccess: AttributeAccess.ReadWrite,
                updateBehavior: UpdateBehavior.UpdatesSelectorStrings,
                id: 3145813,
                selectorStringSetting: selectorApplicationDictionary,
                isVectorCapable: true,
                isShortName: false,
                name: "PSSCH Modulation Type",
                tag: AttributeTag.ComponentCarrier_Sidelink_PSSCH_ModulationType.ToString(),
                folder: CarrierFolder,
                stateChecker: channelBasedSensingLinkStateChecker,
                valueMap: new Dictionary<long, string>() { [0] = "QPSK", [1] = "16 QAM", [2] = "64 QAM" },
                defaultValue: 0,
                isFetchable: true,
                isGlobal: false));

            // PSSCH resource block offset accepts the whole int range, default 0.
            driverAttributeList.Add(AttributeFactory.CreateIntegerAttribute(
                propertyAccess: AttributeAccess.ReadWrite,
                updateBehavior: UpdateBehavior.UpdatesSelectorStrings,
                id: 3145814,
                selectorStringSetting: selectorApplicationDictionary,
                isVectorCapable: true,
                isShortName: false,
                name: "PSSCH Resource Block Offset",
                tag: AttributeTag.ComponentCarrier_Sidelink_PSSCH_ResourceBlockOffset.ToString(),
                folder: CarrierFolder,
                stateChecker: channelBasedSensingLinkStateChecker,
                defaultValue: 0L,
                unitsChecker: new DefaultMetricUnitsChecker(Units.None),
                rangeChecker: new DefaultIntegerRangeChecker(minimum: int.MinValue, maximum: int.MaxValue),
                isFetchable: true));

            // PSSCH number of resource blocks also spans the whole int range, and its default is
            // -1 rather than a positive count.
            driverAttributeList.Add(AttributeFactory.CreateIntegerAttribute(
                propertyAccess: AttributeAccess.ReadWrite,
                updateBehavior: UpdateBehavior.UpdatesSelectorStrings,
                id: 3145815,
                selectorStringSetting: selectorApplicationDictionary,
                isVectorCapable: true,
                isShortName: false,
                name: "PSSCH Number of Resource Blocks",
                tag: AttributeTag.ComponentCarrier_Sidelink_PSSCH_NumberOfResourceBlocks.ToString(),
                folder: CarrierFolder,
                stateChecker: channelBasedSensingLinkStateChecker,
                defaultValue: -1L,
                unitsChecker: new DefaultMetricUnitsChecker(Units.None),
                rangeChecker: new DefaultIntegerRangeChecker(minimum: int.MinValue, maximum: int.MaxValue),
                isFetchable: true));

            // PSSCH power uses a LogUnitsFormatter instead of the significant digits and standard
            // decimal mode used by the other dBm attributes in this method.
            driverAttributeList.Add(AttributeFactory.CreateDoubleAttribute(
                propertyAccess: AttributeAccess.ReadWrite,
                updateBehavior: UpdateBehavior.UpdatesSelectorStrings,
                id: 3145816,
                selectorStringSetting: selectorApplicationDictionary,
                isVectorCapable: true,
                isShortName: false,
                name: "PSSCH Power",
                tag: AttributeTag.ComponentCarrier_Sidelink_PSSCH_Power.ToString(),
                folder: CarrierFolder,
                stateChecker: channelBasedSensingLinkStateChecker,
                defaultValue: 0,
                unitsChecker: new DefaultMetricUnitsChecker(Units.DBm),
                rangeChecker: new DefaultDoubleRangeChecker(minimum: double.NegativeInfinity, maximum: double.PositiveInfinity),
                doubleFormatter: new LogUnitsFormatter(),
                isFetchable: true));

            // LAA starting subframe accepts 0 through 9, default 0, and is shown for TDD whatever
            // the link direction.
            driverAttributeList.Add(AttributeFactory.CreateIntegerAttribute(
                propertyAccess: AttributeAccess.ReadWrite,
                updateBehavior: UpdateBehavior.UpdatesSelectorStrings,
                id: 3162199,
                selectorStringSetting: selectorApplicationDictionary,
                isVectorCapable: true,
                isShortName: false,
                name: "LAA Starting Subframe",
                tag: AttributeTag.ComponentCarrier_LAA_StartingSubframe.ToString(),
                folder: CarrierFolder,
                stateChecker: duplexSchemeTypeStateChecker,
                defaultValue: 0L,
                unitsChecker: new DefaultMetricUnitsChecker(Units.None),
                rangeChecker: new DefaultIntegerRangeChecker(minimum: 0, maximum: 9),
                isFetchable: true));

            // LAA number of subframes accepts 1 through 10, default 1, under the same TDD checker.
            driverAttributeList.Add(AttributeFactory.CreateIntegerAttribute(
                propertyAccess: AttributeAccess.ReadWrite,
                updateBehavior: UpdateBehavior.UpdatesSelectorStrings,
                id: 3162200,
                selectorStringSetting: selectorApplicationDictionary,
                isVectorCapable: true,
                isShortName: false,
                name: "LAA Number of Subframes",
                tag: AttributeTag.ComponentCarrier_LAA_NumberOfSubframes.ToString(),
                folder: CarrierFolder,
                stateChecker: duplexSchemeTypeStateChecker,
                defaultValue: 1L,
                unitsChecker: new DefaultMetricUnitsChecker(Units.None),
                rangeChecker: new DefaultIntegerRangeChecker(minimum: 1, maximum: 10),
                isFetchable: true));

            // LAA UL start position labels values 0 to 3 as 00, 01, 10 and 11, default 0, and is
            // shown only for TDD uplink.
            driverAttributeList.Add(AttributeFactory.CreateEnumAttribute<long>(
                propertyAccess: AttributeAccess.ReadWrite,
                updateBehavior: UpdateBehavior.UpdatesSelectorStrings,
                id: 3162201,
                selectorStringSetting: selectorApplicationDictionary,
                isVectorCapable: true,
                isShortName: false,
                name: "LAA UL Start Position",
                tag: AttributeTag.ComponentCarrier_LAA_Uplink_StartPosition.ToString(),
                folder: CarrierFolder,
                stateChecker: tddAndUplinkStateChecker,
                valueMap: new Dictionary<long, string>() { [0] = "00", [1] = "01", [2] = "10", [3] = "11" },
                defaultValue: 0,
                isFetchable: true,
                isGlobal: false));

            // LAA UL ending symbol allows only 12 or 13, default 13, with labels equal to the
            // values.
            driverAttributeList.Add(AttributeFactory.CreateEnumAttribute<long>(
                propertyAccess: AttributeAccess.ReadWrite,
                updateBehavior: UpdateBehavior.UpdatesSelectorStrings,
                id: 3162202,
                selectorStringSetting: selectorApplicationDictionary,
                isVectorCapable: true,
                isShortName: false,
                name: "LAA UL Ending Symbol",
                tag: AttributeTag.ComponentCarrier_LAA_Uplink_EndingSymbol.ToString(),
                folder: CarrierFolder,
                stateChecker: tddAndUplinkStateChecker,
                valueMap: new Dictionary<long, string>() { [12] = "12", [13] = "13" },
                defaultValue: 13,
                isFetchable: true,
                isGlobal: false));

            // LAA DL starting symbol allows only 0 or 7, default 0, and is shown only for TDD
            // downlink.
            driverAttributeList.Add(AttributeFactory.CreateEnumAttribute<long>(
                propertyAccess: AttributeAccess.ReadWrite,
                updateBehavior: UpdateBehavior.UpdatesSelectorStrings,
                id: 3162203,
                selectorStringSetting: selectorApplicationDictionary,
                isVectorCapable: true,
                isShortName: false,
                name: "LAA DL Starting Symbol",
                tag: AttributeTag.ComponentCarrier_LAA_Downlink_StartingSymbol.ToString(),
                folder: CarrierFolder,
                stateChecker: tddAndDownlinkStateChecker,
                valueMap: new Dictionary<long, string>() { [0] = "0", [7] = "7" },
                defaultValue: 0L,
                isFetchable: true,
                isGlobal: false));

            // LAA DL number of ending symbols is limited to 3, 6, 9, 10, 11, 12 and 14, default
            // 14; 13 is not in the map.
            driverAttributeList.Add(AttributeFactory.CreateEnumAttribute<long>(
                propertyAccess: AttributeAccess.ReadWrite,
                updateBehavior: UpdateBehavior.UpdatesSelectorStrings,
                id: 3162204,
                selectorStringSetting: selectorApplicationDictionary,
                isVectorCapable: true,
                isShortName: false,
                name: "LAA DL Number of Ending Symbols",
                tag: AttributeTag.ComponentCarrier_LAA_Downlink_NumberOfEndingSymbols.ToString(),
                folder: CarrierFolder,
                stateChecker: tddAndDownlinkStateChecker,
                valueMap: new Dictionary<long, string>() { [3] = "3", [6] = "6", [9] = "9", [10] = "10", [11] = "11", [12] = "12", [14] = "14" },
                defaultValue: 14,
                isFetchable: true,
                isGlobal: false));

            // From here the NB-IoT attributes compute their selector with a separate
            // AppendSelectorString call on the same parent and index instead of passing
            // selectorApplicationDictionary, and all share the NB-IoT-and-uplink checker. NCell ID
            // accepts 0 through 503, default 0.
            driverAttributeList.Add(AttributeFactory.CreateIntegerAttribute(
                propertyAccess: AttributeAccess.ReadWrite,
                updateBehavior: UpdateBehavior.UpdatesSelectorStrings,
                id: 3162206,
                selectorStringSetting: AttributeUtility.AppendSelectorString(parentIndexAttribute, "LTEcarrier", index),
                isVectorCapable: true,
                isShortName: false,
                name: "NCell ID",
                tag: AttributeTag.ComponentCarrier_NBIoT_NCellID.ToString(),
                folder: CarrierFolder,
                stateChecker: NBIoTAndUplinkVisibilityStateChecker,
                defaultValue: 0L,
                unitsChecker: new DefaultMetricUnitsChecker(Units.None),
                rangeChecker: new DefaultIntegerRangeChecker(minimum: 0, maximum: 503),
                isFetchable: true));

            // UL subcarrier spacing stores 0 for 15 kHz and 1 for 3.75 kHz, default 0.
            driverAttributeList.Add(AttributeFactory.CreateEnumAttribute<long>(
                propertyAccess: AttributeAccess.ReadWrite,
                updateBehavior: UpdateBehavior.UpdatesSelectorStrings,
                id: 3162207,
                selectorStringSetting: AttributeUtility.AppendSelectorString(parentIndexAttribute, "LTEcarrier", index),
                isVectorCapable: true,
                isShortName: false,
                name: "NB-IoT UL Subcarrier Spacing",
                tag: AttributeTag.ComponentCarrier_NBIoT_UplinkSubcarrierSpacing.ToString(),
                folder: CarrierFolder,
                stateChecker: NBIoTAndUplinkVisibilityStateChecker,
                valueMap: new Dictionary<long, string>() { [0L] = "15 kHz", [1L] = "3.75 kHz" },
                defaultValue: 0L,
                isFetchable: true,
                isGlobal: false));

            // NPUSCH starting slot is non-negative, 0 through int.MaxValue, default 0.
            driverAttributeList.Add(AttributeFactory.CreateIntegerAttribute(
                propertyAccess: AttributeAccess.ReadWrite,
                updateBehavior: UpdateBehavior.UpdatesSelectorStrings,
                id: 3162226,
                selectorStringSetting: AttributeUtility.AppendSelectorString(parentIndexAttribute, "LTEcarrier", index),
                isVectorCapable: true,
                isShortName: false,
                name: "NPUSCH Starting Slot",
                tag: AttributeTag.ComponentCarrier_NBIoT_NPUSCH_StartingSlot.ToString(),
                folder: CarrierFolder,
                stateChecker: NBIoTAndUplinkVisibilityStateChecker,
                defaultValue: 0L,
                unitsChecker: new DefaultMetricUnitsChecker(Units.None),
                rangeChecker: new DefaultIntegerRangeChecker(minimum: 0, maximum: int.MaxValue),
                isFetchable: true));

            // NPUSCH format is an integer held to 1 or 2 by its range checker, default 1, rather
            // than an enum.
            driverAttributeList.Add(AttributeFactory.CreateIntegerAttribute(
                propertyAccess: AttributeAccess.ReadWrite,
                updateBehavior: UpdateBehavior.UpdatesSelectorStrings,
                id: 3162209,
                selectorStringSetting: AttributeUtility.AppendSelectorString(parentIndexAttribute, "LTEcarrier", index),
                isVectorCapable: true,
                isShortName: false,
                name: "NPUSCH Format",
                tag: AttributeTag.ComponentCarrier_NBIoT_NPUSCH_Format.ToString(),
                folder: CarrierFolder,
                stateChecker: NBIoTAndUplinkVisibilityStateChecker,
                defaultValue: 1L,
                unitsChecker: new DefaultMetricUnitsChecker(Units.None),
                rangeChecker: new DefaultIntegerRangeChecker(1, 2),
                isFetchable: true));

            // NPUSCH tone offset accepts any int, default 0.
            driverAttributeList.Add(AttributeFactory.CreateIntegerAttribute(
                propertyAccess: AttributeAccess.ReadWrite,
                updateBehavior: UpdateBehavior.UpdatesSelectorStrings,
                id: 3162210,
                selectorStringSetting: AttributeUtility.AppendSelectorString(parentIndexAttribute, "LTEcarrier", index),
                isVectorCapable: true,
                isShortName: false,
                name: "NPUSCH Tone Offset",
                tag: AttributeTag.ComponentCarrier_NBIoT_NPUSCH_ToneOffset.ToString(),
                folder: CarrierFolder,
                stateChecker: NBIoTAndUplinkVisibilityStateChecker,
                defaultValue: 0L,
                unitsChecker: new DefaultMetricUnitsChecker(Units.None),
                rangeChecker: new DefaultIntegerRangeChecker(minimum: int.MinValue, maximum: int.MaxValue),
                isFetchable: true));

            // Number of tones is an enum of 1, 3, 6 or 12, default 1; values and labels are
            // identical.
            driverAttributeList.Add(AttributeFactory.CreateEnumAttribute<long>(
                propertyAccess: AttributeAccess.ReadWrite,
                updateBehavior: UpdateBehavior.UpdatesSelectorStrings,
                id: 3162211,
                selectorStringSetting: AttributeUtility.AppendSelectorString(parentIndexAttribute, "LTEcarrier", index),
                isVectorCapable: true,
                isShortName: false,
                name: "NPUSCH Number of Tones",
                tag: AttributeTag.ComponentCarrier_NBIoT_NPUSCH_NumberofTones.ToString(),
                folder: CarrierFolder,
                stateChecker: NBIoTAndUplinkVisibilityStateChecker,
                valueMap: new Dictionary<long, string>() { [1L] = "1", [3L] = "3", [6L] = "6", [12L] = "12" },
                defaultValue: 1L,
                isFetchable: true,
                isGlobal: false));

            // NPUSCH modulation type stores 0 for BPSK and 1 for QPSK, default BPSK.
            driverAttributeList.Add(AttributeFactory.CreateEnumAttribute<long>(
                propertyAccess: AttributeAccess.ReadWrite,
                updateBehavior: UpdateBehavior.UpdatesSelectorStrings,
                id: 3162212,
                selectorStringSetting: AttributeUtility.AppendSelectorString(parentIndexAttribute, "LTEcarrier", index),
                isVectorCapable: true,
                isShortName: false,
                name: "NPUSCH Modulation Type",
                tag: AttributeTag.ComponentCarrier_NBIoT_NPUSCH_ModulationType.ToString(),
                folder: CarrierFolder,
                stateChecker: NBIoTAndUplinkVisibilityStateChecker,
                valueMap: new Dictionary<long, string>() { [0L] = "BPSK", [1L] = "QPSK" },
                defaultValue: 0L,
                isFetchable: true,
                isGlobal: false));

            // DMRS base sequence mode stores 0 for Manual and 1 for Auto, default Auto.
            driverAttributeList.Add(AttributeFactory.CreateEnumAttribute<long>(
                propertyAccess: AttributeAccess.ReadWrite,
                updateBehavior: UpdateBehavior.UpdatesSelectorStrings,
                id: 3162213,
                selectorStringSetting: AttributeUtility.AppendSelectorString(parentIndexAttribute, "LTEcarrier", index),
                isVectorCapable: true,
                isShortName: false,
                name: "NPUSCH DMRS Base Sequence Mode",
                tag: AttributeTag.ComponentCarrier_NBIoT_NPUSCH_DMRSBaseSequenceMode.ToString(),
                folder: CarrierFolder,
                stateChecker: NBIoTAndUplinkVisibilityStateChecker,
                valueMap: new Dictionary<long, string>() { [0L] = "Manual", [1L] = "Auto" },
                defaultValue: 1L,
                isFetchable: true,
                isGlobal: false));

            // DMRS base sequence index accepts any int, default 0. Its checker is the shared
            // NB-IoT-and-uplink one, which does not reference the base sequence mode tag.
            driverAttributeList.Add(AttributeFactory.CreateIntegerAttribute(
                propertyAccess: AttributeAccess.ReadWrite,
                updateBehavior: UpdateBehavior.UpdatesSelectorStrings,
                id: 3162214,
                selectorStringSetting: AttributeUtility.AppendSelectorString(parentIndexAttribute, "LTEcarrier", index),
                isVectorCapable: true,
                isShortName: false,
                name: "NPUSCH DMRS Base Sequence Index",
                tag: AttributeTag.ComponentCarrier_NBIoT_NPUSCH_DMRSBaseSequenceIndex.ToString(),
                folder: CarrierFolder,
                stateChecker: NBIoTAndUplinkVisibilityStateChecker,
                defaultValue: 0L,
                unitsChecker: new DefaultMetricUnitsChecker(Units.None),
                rangeChecker: new DefaultIntegerRangeChecker(minimum: int.MinValue, maximum: int.MaxValue),
                isFetchable: true));

            // DMRS cyclic shift accepts any int, default 0, under the same NB-IoT gating.
            driverAttributeList.Add(AttributeFactory.CreateIntegerAttribute(
                propertyAccess: AttributeAccess.ReadWrite,
                updateBehavior: UpdateBehavior.UpdatesSelectorStrings,
                id: 3162215,
                selectorStringSetting: AttributeUtility.AppendSelectorString(parentIndexAttribute, "LTEcarrier", index),
                isVectorCapable: true,
                isShortName: false,
                name: "NPUSCH DMRS Cyclic Shift",
                tag: AttributeTag.ComponentCarrier_NBIoT_NPUSCH_DMRSCyclicShift.ToString(),
                folder: CarrierFolder,
                stateChecker: NBIoTAndUplinkVisibilityStateChecker,
                defaultValue: 0L,
                unitsChecker: new DefaultMetricUnitsChecker(Units.None),
                rangeChecker: new DefaultIntegerRangeChecker(minimum: int.MinValue, maximum: int.MaxValue),
                isFetchable: true));

            // NB-IoT DMRS group hopping is a boolean, default false.
            driverAttributeList.Add(AttributeFactory.CreateBooleanEnumAttribute(
                propertyAccess: AttributeAccess.ReadWrite,
                updateBehavior: UpdateBehavior.UpdatesSelectorStrings,
                id: 3162217,
                selectorStringSetting: AttributeUtility.AppendSelectorString(parentIndexAttribute, "LTEcarrier", index),
                isVectorCapable: true,
                isShortName: false,
                name: "NPUSCH DMRS Group Hopping Enabled",
                tag: AttributeTag.ComponentCarrier_NBIoT_NPUSCH_DMRSGroupHoppingEnabled.ToString(),
                folder: CarrierFolder,
                stateChecker: NBIoTAndUplinkVisibilityStateChecker,
                defaultValue: false,
                isFetchable: true));

            // NB-IoT DMRS delta sequence shift accepts 0 through 29, default 0.
            driverAttributeList.Add(AttributeFactory.CreateIntegerAttribute(
                propertyAccess: AttributeAccess.ReadWrite,
                updateBehavior: UpdateBehavior.UpdatesSelectorStrings,
                id: 3162216,
                selectorStringSetting: AttributeUtility.AppendSelectorString(parentIndexAttribute, "LTEcarrier", index),
                isVectorCapable: true,
                isShortName: false,
                name: "NPUSCH DMRS Delta Sequence Shift",
                tag: AttributeTag.ComponentCarrier_NBIoT_NPUSCH_DMRSDeltaSequenceShift.ToString(),
                folder: CarrierFolder,
                stateChecker: NBIoTAndUplinkVisibilityStateChecker,
                defaultValue: 0L,
                unitsChecker: new DefaultMetricUnitsChecker(Units.None),
                rangeChecker: new DefaultIntegerRangeChecker(minimum: 0, maximum: 29),
                isFetchable: true));

            // SRS Enabled builds its own link direction checker from a list, so it is shown for
            // uplink and for channel-based sensing, whereas the SRS parameters that depend on it
            // use sRSEnabledStateChecker, which is built on the uplink gate alone.
            driverAttributeList.Add(AttributeFactory.CreateBooleanEnumAttribute(
                propertyAccess: AttributeAccess.ReadWrite,
                updateBehavior: UpdateBehavior.UpdatesSelectorStrings,
                id: 3145773,
                selectorStringSetting: selectorApplicationDictionary,
                isVectorCapable: true,
                isShortName: false,
                name: "SRS Enabled",
                tag: AttributeTag.ComponentCarrier_Uplink_SRS_Enabled.ToString(),
                folder: CarrierFolder,
                stateChecker: new LinkDirectionStateChecker(AttributeTag.LinkDirection.ToString(), new List<RFmxLinkDirection> { RFmxLinkDirection.Uplink, RFmxLinkDirection.ChannelBasedSensing }),
                defaultValue: false,
                isFetchable: true));

            // SRS subframe configuration accepts 0 through 14, default 0.
            driverAttributeList.Add(AttributeFactory.CreateIntegerAttribute(
                propertyAccess: AttributeAccess.ReadWrite,
                updateBehavior: UpdateBehavior.UpdatesSelectorStrings,
                id: 3145774,
                selectorStringSetting: selectorApplicationDictionary,
                isVectorCapable: true,
                isShortName: false,
                name: "SRS Subframe Configuration",
                tag: AttributeTag.ComponentCarrier_Uplink_SRS_SubframeConfiguration.ToString(),
                folder: CarrierFolder,
                stateChecker: sRSEnabledStateChecker,
                defaultValue: 0L,
                unitsChecker: new DefaultMetricUnitsChecker(Units.None),
                rangeChecker: new DefaultIntegerRangeChecker(minimum: 0, maximum: 14),
                isFetchable: true));

            // C_SRS accepts 0 through 7 and defaults to 7, the top of its range.
            driverAttributeList.Add(AttributeFactory.CreateIntegerAttribute(
                propertyAccess: AttributeAccess.ReadWrite,
                updateBehavior: UpdateBehavior.UpdatesSelectorStrings,
                id: 3145775,
                selectorStringSetting: selectorApplicationDictionary,
                isVectorCapable: true,
                isShortName: false,
                name: "SRS C_SRS",
                tag: AttributeTag.ComponentCarrier_Uplink_SRS_C_SRS.ToString(),
                folder: CarrierFolder,
                stateChecker: sRSEnabledStateChecker,
                defaultValue: 7L,
                unitsChecker: new DefaultMetricUnitsChecker(Units.None),
                rangeChecker: new DefaultIntegerRangeChecker(minimum: 0, maximum: 7),
                isFetchable: true));

            // B_SRS accepts 0 through 3, default 0.
            driverAttributeList.Add(AttributeFactory.CreateIntegerAttribute(
                propertyAccess: AttributeAccess.ReadWrite,
                updateBehavior: UpdateBehavior.UpdatesSelectorStrings,
                id: 3145776,
                selectorStringSetting: selectorApplicationDictionary,
                isVectorCapable: true,
                isShortName: false,
                name: "SRS B_SRS",
                tag: AttributeTag.ComponentCarrier_Uplink_SRS_B_SRS.ToString(),
                folder: CarrierFolder,
                stateChecker: sRSEnabledStateChecker,
                defaultValue: 0L,
                unitsChecker: new DefaultMetricUnitsChecker(Units.None),
                rangeChecker: new DefaultIntegerRangeChecker(minimum: 0, maximum: 3),
                isFetchable: true));

            // I_SRS accepts 0 through 644, default 0.
            driverAttributeList.Add(AttributeFactory.CreateIntegerAttribute(
                propertyAccess: AttributeAccess.ReadWrite,
                updateBehavior: UpdateBehavior.UpdatesSelectorStrings,
                id: 3145777,
                selectorStringSetting: selectorApplicationDictionary,
                isVectorCapable: true,
                isShortName: false,
                name: "SRS I_SRS",
                tag: AttributeTag.ComponentCarrier_Uplink_SRS_I_SRS.ToString(),
                folder: CarrierFolder,
                stateChecker: sRSEnabledStateChecker,
                defaultValue: 0L,
                unitsChecker: new DefaultMetricUnitsChecker(Units.None),
                rangeChecker: new DefaultIntegerRangeChecker(minimum: 0, maximum: 644),
                isFetchable: true));

            // b_hop accepts 0 through 3 and defaults to 3, the top of its range.
            driverAttributeList.Add(AttributeFactory.CreateIntegerAttribute(
                propertyAccess: AttributeAccess.ReadWrite,
                updateBehavior: UpdateBehavior.UpdatesSelectorStrings,
                id: 3145780,
                selectorStringSetting: selectorApplicationDictionary,
                isVectorCapable: true,
                isShortName: false,
                name: "SRS b_hop",
                tag: AttributeTag.ComponentCarrier_Uplink_SRS_b_hop.ToString(),
                folder: CarrierFolder,
                stateChecker: sRSEnabledStateChecker,
                defaultValue: 3L,
                unitsChecker: new DefaultMetricUnitsChecker(Units.None),
                rangeChecker: new DefaultIntegerRangeChecker(minimum: 0, maximum: 3),
                isFetchable: true));

            // n_SRS_CS accepts 0 through 7, default 0.
            driverAttributeList.Add(AttributeFactory.CreateIntegerAttribute(
                propertyAccess: AttributeAccess.ReadWrite,
                updateBehavior: UpdateBehavior.UpdatesSelectorStrings,
                id: 3145779,
                selectorStringSetting: selectorApplicationDictionary,
                isVectorCapable: true,
                isShortName: false,
                name: "SRS n_SRS_CS",
                tag: AttributeTag.ComponentCarrier_Uplink_SRS_n_SRS_CS.ToString(),
                folder: CarrierFolder,
                stateChecker: sRSEnabledStateChecker,
                defaultValue: 0,
                unitsChecker: new DefaultMetricUnitsChecker(Units.None),
                rangeChecker: new DefaultIntegerRangeChecker(minimum: 0, maximum: 7),
                isFetchable: true));

            // n_RRC accepts 0 through 23, default 0.
            driverAttributeList.Add(AttributeFactory.CreateIntegerAttribute(
                propertyAccess: AttributeAccess.ReadWrite,
                updateBehavior: UpdateBehavior.UpdatesSelectorStrings,
                id: 3145778,
                selectorStringSetting: selectorApplicationDictionary,
                isVectorCapable: true,
                isShortName: false,
                name: "SRS n_RRC",
                tag: AttributeTag.ComponentCarrier_Uplink_SRS_n_RRC.ToString(),
                folder: CarrierFolder,
                stateChecker: sRSEnabledStateChecker,
                defaultValue: 0L,
                unitsChecker: new DefaultMetricUnitsChecker(Units.None),
                rangeChecker: new DefaultIntegerRangeChecker(minimum: 0, maximum: 23),
                isFetchable: true));

            // k_TC is an integer limited to 0 or 1, default 0.
            driverAttributeList.Add(AttributeFactory.CreateIntegerAttribute(
                propertyAccess: AttributeAccess.ReadWrite,
                updateBehavior: UpdateBehavior.UpdatesSelectorStrings,
                id: 3145781,
                selectorStringSetting: selectorApplicationDictionary,
                isVectorCapable: true,
                isShortName: false,
                name: "SRS k_TC",
                tag: AttributeTag.ComponentCarrier_Uplink_SRS_k_TC.ToString(),
                folder: CarrierFolder,
                stateChecker: sRSEnabledStateChecker,
                defaultValue: 0L,
                unitsChecker: new DefaultMetricUnitsChecker(Units.None),
                rangeChecker: new DefaultIntegerRangeChecker(minimum: 0, maximum: 1),
                isFetchable: true));

            // Subframe1 N_RA and the Subframe6 N_RA after it both accept 0 through 6, default 0.
            driverAttributeList.Add(AttributeFactory.CreateIntegerAttribute(
                propertyAccess: AttributeAccess.ReadWrite,
                updateBehavior: UpdateBehavior.UpdatesSelectorStrings,
                id: 3145783,
                selectorStringSetting: selectorApplicationDictionary,
                isVectorCapable: true,
                isShortName: false,
                name: "SRS Subframe1 N_RA",
                tag: AttributeTag.ComponentCarrier_Uplink_SRS_Subframe1N_RA.ToString(),
                folder: CarrierFolder,
                stateChecker: sRSEnabledStateChecker,
                defaultValue: 0L,
                unitsChecker: new DefaultMetricUnitsChecker(Units.None),
                rangeChecker: new DefaultIntegerRangeChecker(minimum: 0, maximum: 6),
                isFetchable: true));

            driverAttributeList.Add(AttributeFactory.CreateIntegerAttribute(
                propertyAccess: AttributeAccess.ReadWrite,
                updateBehavior: UpdateBehavior.UpdatesSelectorStrings,
                id: 3145784,
                selectorStringSetting: selectorApplicationDictionary,
                isVectorCapable: true,
                isShortName: false,
                name: "SRS Subframe6 N_RA",
                tag: AttributeTag.ComponentCarrier_Uplink_SRS_Subframe6N_RA.ToString(),
                folder: CarrierFolder,
                stateChecker: sRSEnabledStateChecker,
                defaultValue: 0L,
                unitsChecker: new DefaultMetricUnitsChecker(Units.None),
                rangeChecker: new DefaultIntegerRangeChecker(minimum: 0, maximum: 6),
                isFetchable: true));

            // SRS maximum UpPTS enabled is a boolean, default false, gated like the other SRS
            // parameters.
            driverAttributeList.Add(AttributeFactory.CreateBooleanEnumAttribute(
                propertyAccess: AttributeAccess.ReadWrite,
                updateBehavior: UpdateBehavior.UpdatesSelectorStrings,
                id: 3145782,
                selectorStringSetting: selectorApplicationDictionary,
                isVectorCapable: true,
                isShortName: false,
                name: "SRS Maximum UpPTS Enabled",
                tag: AttributeTag.ComponentCarrier_Uplink_SRS_MaximumUpPTSEnabled.ToString(),
                folder: CarrierFolder,
                stateChecker: sRSEnabledStateChecker,
                defaultValue: false,
                isFetchable: true));

            // SRS power in dBm, unbounded, 2 significant digits in standard decimal, shown only
            // when the SRS enabled checker allows it.
            driverAttributeList.Add(AttributeFactory.CreateDoubleAttribute(
                propertyAccess: AttributeAccess.ReadWrite,
                updateBehavior: UpdateBehavior.UpdatesSelectorStrings,
                id: 3145785,
                selectorStringSetting: selectorApplicationDictionary,
                isVectorCapable: true,
                isShortName: false,
                name: "SRS Power",
                tag: AttributeTag.ComponentCarrier_Uplink_SRS_Power.ToString(),
                folder: CarrierFolder,
                stateChecker: sRSEnabledStateChecker,
                defaultValue: 0,
                unitsChecker: new DefaultMetricUnitsChecker(Units.DBm),
                rangeChecker: new DefaultDoubleRangeChecker(minimum: double.NegativeInfinity, maximum: double.PositiveInfinity),
                significantDigits: 2,
                doubleFormattingMode: DoubleFormattingMode.StandardDecimal,
                isFetchable: true));

            // eMTC analysis constructs a new LTE bandwidth checker instead of reusing
            // LTEVisiblityStateChecker; it depends on the first carrier's bandwidth type alone,
            // not on link direction.
            driverAttributeList.Add(AttributeFactory.CreateBooleanEnumAttribute(
                propertyAccess: AttributeAccess.ReadWrite,
                updateBehavior: UpdateBehavior.UpdatesSelectorStrings,
                id: 3162224,
                selectorStringSetting: AttributeUtility.AppendSelectorString(parentIndexAttribute, "LTEcarrier", index),
                isVectorCapable: true,
                isShortName: false,
                name: "eMTC Analysis Enabled",
                tag: AttributeTag.ComponentCarrier_eMTCAnalysisEnabled.ToString(),
                folder: CarrierFolder,
                stateChecker: new CCBandwidthBasedVisibilityStateChecker(AttributeTag.ComponentCarrier_BandwidthAtFirstSubblockFirstCarrier.ToString(), BandwidthType.LTEBandwidth),
                defaultValue: false,
                isFetchable: true));
            return driverAttributeList;
        }

        /// <summary>
        /// Builds the five attributes of one user-defined downlink subframe, all behind one locally
        /// built gate of downlink link direction plus User Defined channel configuration mode. Each
        /// selector comes from the parent index attribute with LTEsubframe and the index.
        /// </summary>
        private static List<IDriverAttribute> CreateSubframeAttributes(IDriverAttribute parentIndexAttribute, int index)
        {
            // This checker matches the carrier-level downlinkUserDefinedModeStateChecker; it is
            // rebuilt here because that one is a local of CreateComponentCarrierAttributes.
            var downlinkUserDefinedModeStateChecker = new ChannelConfigurationModeStateChecker(
                new LinkDirectionStateChecker(AttributeTag.LinkDirection.ToString(), RFmxLinkDirection.Downlink),
                AttributeTag.ComponentCarrier_Downlink_ChannelConfigurationMode.ToString(),
                RFmxDLChannelConfigurationMode.UserDefined);
            var driverAttributeList = new List<IDriverAttribute>();

            // PCFICH CFI accepts any int, default 1.
            driverAttributeList.Add(AttributeFactory.CreateIntegerAttribute(
                propertyAccess: AttributeAccess.ReadWrite,
                updateBehavior: UpdateBehavior.UpdatesSelectorStrings,
                id: 3145796,
                selectorStringSetting: AttributeUtility.AppendSelectorString(parentIndexAttribute, "LTEsubframe", index),
                isVectorCapable: true,
                isShortName: false,
                name: "PCFICH CFI",
                tag: AttributeTag.ComponentCarrier_Downlink_UserDefined_PCFICH_CFI.ToString(),
                folder: SubframeFolder,
                stateChecker: downlinkUserDefinedModeStateChecker,
                defaultValue: 1L,
                unitsChecker: new DefaultMetricUnitsChecker(Units.None),
                rangeChecker: new DefaultIntegerRangeChecker(minimum: int.MinValue, maximum: int.MaxValue),
                isFetchable: true));

            // PCFICH power in dBm, unbounded, 2 significant digits.
            driverAttributeList.Add(AttributeFactory.CreateDoubleAttribute(
                propertyAccess: AttributeAccess.ReadWrite,
                updateBehavior: UpdateBehavior.UpdatesSelectorStrings,
                id: 3145797,
                selectorStringSetting: AttributeUtility.AppendSelectorString(parentIndexAttribute, "LTEsubframe", index),
                isVectorCapable: true,
                isShortName: false,
                name: "PCFICH Power",
                tag: AttributeTag.ComponentCarrier_Downlink_UserDefined_PCFICH_Power.ToString(),
                folder: SubframeFolder,
                stateChecker: downlinkUserDefinedModeStateChecker,
                defaultValue: 0,
                unitsChecker: new DefaultMetricUnitsChecker(Units.DBm),
                rangeChecker: new DefaultDoubleRangeChecker(minimum: double.NegativeInfinity, maximum: double.PositiveInfinity),
                significantDigits: 2,
                doubleFormattingMode: DoubleFormattingMode.StandardDecimal,
                isFetchable: true));

            // PHICH resource Ng maps 0 to 1/6, 1 to 1/2, 2 to 1 and 3 to 2, default 0, which is
            // the 1/6 label.
            driverAttributeList.Add(AttributeFactory.CreateEnumAttribute<long>(
                propertyAccess: AttributeAccess.ReadWrite,
                updateBehavior: UpdateBehavior.UpdatesSelectorStrings,
                id: 3145798,
                selectorStringSetting: AttributeUtility.AppendSelectorString(parentIndexAttribute, "LTEsubframe", index),
                isVectorCapable: true,
                isShortName: false,
                name: "PHICH Resource (Ng)",
                tag: AttributeTag.ComponentCarrier_Downlink_UserDefined_PHICH_Resource.ToString(),
                folder: SubframeFolder,
                stateChecker: downlinkUserDefinedModeStateChecker,
                valueMap: new Dictionary<long, string>() { [0] = "1/6", [1] = "1/2", [2] = "1", [3] = "2" },
                defaultValue: 0L,
                isFetchable: true,
                isGlobal: false));

            // PHICH duration offers a single choice, 0 for Normal.
            driverAttributeList.Add(AttributeFactory.CreateEnumAttribute<long>(
                propertyAccess: AttributeAccess.ReadWrite,
                updateBehavior: UpdateBehavior.UpdatesSelectorStrings,
                id: 3145799,
                selectorStringSetting: AttributeUtility.AppendSelectorString(parentIndexAttribute, "LTEsubframe", index),
                isVectorCapable: true,
                isShortName: false,
                name: "PHICH Duration",
                tag: AttributeTag.ComponentCarrier_Downlink_UserDefined_PHICH_Duration.ToString(),
                folder: SubframeFolder,
                stateChecker: downlinkUserDefinedModeStateChecker,
                valueMap: new Dictionary<long, string>() { [0] = "Normal" },
                defaultValue: 0L,
                isFetchable: true,
                isGlobal: false));

            // PHICH power uses the same power settings as PCFICH power.
            driverAttributeList.Add(AttributeFactory.CreateDoubleAttribute(
                propertyAccess: AttributeAccess.ReadWrite,
                updateBehavior: UpdateBehavior.UpdatesSelectorStrings,
                id: 3145800,
                selectorStringSetting: AttributeUtility.AppendSelectorString(parentIndexAttribute, "LTEsubframe", index),
                isVectorCapable: true,
                isShortName: false,
                name: "PHICH Power",
                tag: AttributeTag.ComponentCarrier_Downlink_UserDefined_PHICH_Power.ToString(),
                folder: SubframeFolder,
                stateChecker: downlinkUserDefinedModeStateChecker,
                defaultValue: 0,
                unitsChecker: new DefaultMetricUnitsChecker(Units.DBm),
                rangeChecker: new DefaultDoubleRangeChecker(minimum: double.NegativeInfinity, maximum: double.PositiveInfinity),
                significantDigits: 2,
                doubleFormattingMode: DoubleFormattingMode.StandardDecimal,
                isFetchable: true));

            return driverAttributeList;
        }

        /// <summary>
        /// Builds the three attributes of one PDSCH: CW0 modulation type, RB allocation and power,
        /// all behind a locally built downlink user-defined mode checker.
        /// </summary>
        private static List<IDriverAttribute> CreatePDSCHAttributes(IDriverAttribute parentIndexAttribute, int index)
        {
            var downlinkUserDefinedModeStateChecker = new ChannelConfigurationModeStateChecker(
                new LinkDirectionStateChecker(AttributeTag.LinkDirection.ToString(), RFmxLinkDirection.Downlink),
                AttributeTag.ComponentCarrier_Downlink_ChannelConfigurationMode.ToString(),
                RFmxDLChannelConfigurationMode.UserDefined);

            var driverAttributeList = new List<IDriverAttribute>();

            // CW0 modulation type has the same map as PUSCH modulation type, 0 QPSK to 4 1024 QAM,
            // default QPSK.
            driverAttributeList.Add(AttributeFactory.CreateEnumAttribute<long>(
                propertyAccess: AttributeAccess.ReadWrite,
                updateBehavior: UpdateBehavior.UpdatesSelectorStrings,
                id: 3145802,
                selectorStringSetting: AttributeUtility.AppendSelectorString(parentIndexAttribute, PDSCHFolder, index),
                isVectorCapable: true,
                isShortName: false,
                name: "CW0 Modulation Type",
                tag: AttributeTag.ComponentCarrier_Downlink_UserDefined_PDSCH_CW0ModulationType.ToString(),
                folder: PDSCHFolder,
                stateChecker: downlinkUserDefinedModeStateChecker,
                valueMap: new Dictionary<long, string>() { [0L] = "QPSK", [1L] = "16 QAM", [2L] = "64 QAM", [3] = "256 QAM", [4] = "1024 QAM" },
                defaultValue: 0L,
                isFetchable: true,
                isGlobal: false));

            // RB allocation is free text with default "0-49"; this string attribute has no units
            // checker or range checker.
            driverAttributeList.Add(AttributeFactory.CreateStringAttribute(
                propertyAccess: AttributeAccess.ReadWrite,
                updateBehavior: UpdateBehavior.UpdatesSelectorStrings,
                id: 3145803,
                selectorStringSetting: AttributeUtility.AppendSelectorString(parentIndexAttribute, PDSCHFolder, index),
                isVectorCapable: true,
                isShortName: false,
                name: "RB Allocation",
                tag: AttributeTag.ComponentCarrier_Downlink_UserDefined_PDSCH_RBAllocation.ToString(),
                folder: PDSCHFolder,
                stateChecker: downlinkUserDefinedModeStateChecker,
                defaultValue: "0-49",
                isFetchable: true));

            // PDSCH power in dBm, unbounded, 2 significant digits in standard decimal.
            driverAttributeList.Add(AttributeFactory.CreateDoubleAttribute(
                propertyAccess: AttributeAccess.ReadWrite,
                updateBehavior: UpdateBehavior.UpdatesSelectorStrings,
                id: 3145804,
                selectorStringSetting: AttributeUtility.AppendSelectorString(parentIndexAttribute, PDSCHFolder, index),
                isVectorCapable: true,
                isShortName: false,
                name: "Power",
                tag: AttributeTag.ComponentCarrier_Downlink_UserDefined_PDSCH_Power.ToString(),
                folder: PDSCHFolder,
                stateChecker: downlinkUserDefinedModeStateChecker,
                defaultValue: 0,
                unitsChecker: new DefaultMetricUnitsChecker(Units.DBm),
                rangeChecker: new DefaultDoubleRangeChecker(minimum: double.NegativeInfinity, maximum: double.PositiveInfinity),
                significantDigits: 2,
                doubleFormattingMode: DoubleFormattingMode.StandardDecimal,
                isFetchable: true));

            return driverAttributeList;
        }

        /// <summary>
        /// Builds the two attributes of one PUSCH resource block cluster, both gated by an auto
        /// resource block detection checker layered over the uplink gate. Selectors come from the
        /// parent index attribute with LTEcluster and the index.
        /// </summary>
        private static List<IDriverAttribute> CreateClusterAttributes(IDriverAttribute parentIndexAttribute, int index)
        {
            // Built afresh here; CreateClusterRepeatedAttributesGroup constructs an identical pair
            // for the cluster count.
            var uplinkStateChecker = new LinkDirectionStateChecker(AttributeTag.LinkDirection.ToString(), RFmxLinkDirection.Uplink);
            var autoRBIDStateChecker = new AutoRBDetectionEnabledStateChecker(AttributeTag.ComponentCarrier_AutoResourceBlockDetectionEnabled.ToString(), uplinkStateChecker);
            var driverAttributeList = new List<IDriverAttribute>();

            // Cluster resource block offset accepts any int, default 0.
            driverAttributeList.Add(AttributeFactory.CreateIntegerAttribute(
                propertyAccess: AttributeAccess.ReadWrite,
                updateBehavior: UpdateBehavior.UpdatesSelectorStrings,
                id: 3145758,
                selectorStringSetting: AttributeUtility.AppendSelectorString(parentIndexAttribute, "LTEcluster", index),
                isVectorCapable: true,
                isShortName: false,
                name: "PUSCH Resource Block Offset",
                tag: AttributeTag.ComponentCarrier_Uplink_PUSCH_ResourceBlockOffset.ToString(),
                folder: ClusterFolder,
                stateChecker: autoRBIDStateChecker,
                defaultValue: 0L,
                unitsChecker: new DefaultMetricUnitsChecker(Units.None),
                rangeChecker: new DefaultIntegerRangeChecker(minimum: int.MinValue, maximum: int.MaxValue),
                isFetchable: true));

            // Cluster number of resource blocks accepts any int and defaults to -1.
            driverAttributeList.Add(AttributeFactory.CreateIntegerAttribute(
                propertyAccess: AttributeAccess.ReadWrite,
                updateBehavior: UpdateBehavior.UpdatesSelectorStrings,
                id: 3145762,
                selectorStringSetting: AttributeUtility.AppendSelectorString(parentIndexAttribute, "LTEcluster", index),
                isVectorCapable: true,
                isShortName: false,
                name: "PUSCH Number of Resource Blocks",
                tag: AttributeTag.ComponentCarrier_Uplink_PUSCH_NumberofResourceBlocks.ToString(),
                folder: ClusterFolder,
                stateChecker: autoRBIDStateChecker,
                defaultValue: -1L,
                unitsChecker: new DefaultMetricUnitsChecker(Units.None),
                rangeChecker: new DefaultIntegerRangeChecker(minimum: int.MinValue, maximum: int.MaxValue),
                isFetchable: true));

            return driverAttributeList;
        }

        /// <summary>
        /// Children of one subblock: a list holding only the component carrier collection, keyed by
        /// this subblock's index.
        /// </summary>
        private static List<IRepeatedAttributesCollection> CreateSubblockRepeatedAttributesCollections(IRepeatedAttributesCollection parent, int index)
        {
            var subblockRepeatedAttributesCollections = new List<IRepeatedAttributesCollection>();

            // Component Carrier
            subblockRepeatedAttributesCollections.AddRange(CreateComponentCarrierRepeatedAttributesGroup(parentIndexAttribute: parent.IndexAttribute, index: index));
            return subblockRepeatedAttributesCollections;
        }

        /// <summary>
        /// Builds the component carrier collection for one subblock. Its count, Number of Component
        /// Carriers, is selected by the parent index attribute plus LTEsubblock and the index,
        /// accepts 1 to int.MaxValue, defaults to 1, and CreateComponentCarrierInstance builds each
        /// carrier.
        /// </summary>
        private static List<IRepeatedAttributesCollection> CreateComponentCarrierRepeatedAttributesGroup(IDriverAttribute parentIndexAttribute, int index)
        {
            var componentCarrierRepeatedAttributesCollections = new List<IRepeatedAttributesCollection>();

            // The count and the identification attribute use the same selector computation, so
            // both address the same subblock; the identification attribute is monitor-mode
            // read-only and lists only index 0.
            componentCarrierRepeatedAttributesCollections.Add(RepeatedAttributesCollectionFactory.CreateRepeatedAttributesCollection(
                indexAttribute: AttributeFactory.CreateIntegerCoercibleAttribute(
                    propertyAccess: AttributeAccess.ReadWrite,
                    updateBehavior: UpdateBehavior.UpdatesSelectorStrings,
                    id: 3145743,
                    selectorStringSetting: AttributeUtility.AppendSelectorString(parentIndexAttribute, "LTEsubblock", index),
                    isVectorCapable: true,
                    isShortName: false,
                    name: "Number of Component Carriers",
                    tag: AttributeTag.ComponentCarrier_NumberofComponentCarriers.ToString(),
                    folder: CarrierFolder,
                    stateChecker: new DefaultStateChecker(),
                    defaultValue: 1L,
                    unitsChecker: new DefaultMetricUnitsChecker(Units.None),
                    range: new Range(1, int.MaxValue),
                    isFetchable: true),
                valueIdentificationAttribute: AttributeFactory.CreateEnumAttribute<long>(
                    attributeAccessBehavior: AttributeAccessBehavior.MonitorModeReadOnly,
                    updateBehavior: UpdateBehavior.UpdatesMode,
                    id: 0,
                    selectorStringSetting: AttributeUtility.AppendSelectorString(parentIndexAttribute, "LTEsubblock", index),
                    isVectorCapable: false,
                    isShortName: false,
                    name: "Component Carrier Index",
                    tag: AttributeTag.ComponentCarrier_CarrierIndex.ToString(),
                    folder: CarrierFolder,
                    stateChecker: new DefaultStateChecker(),
                    valueMap: new Dictionary<long, string>() { [0L] = "0" },
                    defaultValue: 0L,
                    isFetchable: true,
                    isGlobal: false),
                createInstanceDelegate: CreateComponentCarrierInstance));
            return componentCarrierRepeatedAttributesCollections;
        }

        /// <summary>
        /// Children of one carrier, both keyed by parent.IndexAttribute, the carrier count, and
        /// this carrier's index.
        /// </summary>
        private static List<IRepeatedAttributesCollection> CreateComponentCarrierRepeatedAttributesCollections(IRepeatedAttributesCollection parent, int index)
        {
            var repeatedAttributesCollections = new List<IRepeatedAttributesCollection>();
            // Clusters are added before subframes, which fixes the order of the carrier's two
            // nested collections.
            repeatedAttributesCollections.AddRange(CreateClusterRepeatedAttributesGroup(parent.IndexAttribute, index));
            repeatedAttributesCollections.AddRange(CreateSubframeRepeatedAttributesGroup(parent.IndexAttribute, index));
            return repeatedAttributesCollections;
        }

        /// <summary>
        /// Children of one subframe: only the PDSCH collection.
        /// </summary>
        private static List<IRepeatedAttributesCollection> CreateSubframeRepeatedAttributesCollections(IRepeatedAttributesCollection parent, int index)
        {
            var repeatedAttributesCollections = new List<IRepeatedAttributesCollection>();
            repeatedAttributesCollections.AddRange(CreatePDSCHRepeatedAttributesGroup(parent.IndexAttribute, index));
            return repeatedAttributesCollections;
        }

        /// <summary>
        /// Builds the PUSCH cluster collection for one carrier. Its count, PUSCH Number of RB
        /// Clusters, accepts 1 to 100 with default 1, and both the count and the cluster index
        /// carry the auto resource block detection checker layered over uplink.
        /// </summary>
        private static List<IRepeatedAttributesCollection> CreateClusterRepeatedAttributesGroup(IDriverAttribute parentIndexAttribute, int index)
        {
            var uplinkStateChecker = new LinkDirectionStateChecker(AttributeTag.LinkDirection.ToString(), RFmxLinkDirection.Uplink);
            var autoRBIDStateChecker = new AutoRBDetectionEnabledStateChecker(AttributeTag.ComponentCarrier_AutoResourceBlockDetectionEnabled.ToString(), uplinkStateChecker);
            var clusterRepeatedAttributesCollections = new List<IRepeatedAttributesCollection>();

            // Selectors use LTEcarrier with the carrier index because the cluster count belongs to
            // the carrier, not to any one cluster.
            clusterRepeatedAttributesCollections.Add(
                RepeatedAttributesCollectionFactory.CreateRepeatedAttributesCollection(
                indexAttribute: AttributeFactory.CreateIntegerCoercibleAttribute(
                    propertyAccess: AttributeAccess.ReadWrite,
                    updateBehavior: UpdateBehavior.UpdatesSelectorStrings,
                    id: 3145756,
                    selectorStringSetting: AttributeUtility.AppendSelectorString(parentIndexAttribute, "LTEcarrier", index),
                    isVectorCapable: true,
                    isShortName: false,
                    name: "PUSCH Number of RB Clusters",
                    tag: AttributeTag.ComponentCarrier_Uplink_PUSCH_NumberofResourceBlockClusters.ToString(),
                    folder: ClusterFolder,
                    stateChecker: autoRBIDStateChecker,
                    defaultValue: 1L,
                    unitsChecker: new DefaultMetricUnitsChecker(Units.None),
                    range: new Range(1, 100),
                    isFetchable: true),
                valueIdentificationAttribute: AttributeFactory.CreateEnumAttribute<long>(
                    attributeAccessBehavior: AttributeAccessBehavior.MonitorModeReadOnly,
                    updateBehavior: UpdateBehavior.UpdatesMode,
                    id: 0,
                    selectorStringSetting: AttributeUtility.AppendSelectorString(parentIndexAttribute, "LTEcarrier", index),
                    isVectorCapable: false,
                    isShortName: false,
                    name: "Resource Block Cluster Index",
                    tag: AttributeTag.ComponentCarrier_Uplink_PUSCH_ClusterIndex.ToString(),
                    folder: ClusterFolder,
                    stateChecker: autoRBIDStateChecker,
                    valueMap: new Dictionary<long, string>() { [0L] = "0" },
                    defaultValue: 0L,
                    isFetchable: true,
                    isGlobal: false),
                createInstanceDelegate: CreateClusterInstance));

            return clusterRepeatedAttributesCollections;
        }

        /// <summary>
        /// Builds the user-defined subframe collection for one carrier, gated by downlink plus User
        /// Defined channel configuration mode. The count, DL Number of Subframes, is limited to 10
        /// through 20 with default 10.
        /// </summary>
        private static List<IRepeatedAttributesCollection> CreateSubframeRepeatedAttributesGroup(IDriverAttribute parentIndexAttribute, int index)
        {
            var downlinkUserDefinedModeStateChecker = new ChannelConfigurationModeStateChecker(
                new LinkDirectionStateChecker(AttributeTag.LinkDirection.ToString(), RFmxLinkDirection.Downlink),
                AttributeTag.ComponentCarrier_Downlink_ChannelConfigurationMode.ToString(),
                RFmxDLChannelConfigurationMode.UserDefined);
            var userDefinedSubframeRepeatedAttributesCollections = new List<IRepeatedAttributesCollection>();

            // The count and the identification attribute both use LTEcarrier with the carrier
            // index, and CreateSubframeInstance builds each subframe.
            userDefinedSubframeRepeatedAttributesCollections.Add(RepeatedAttributesCollectionFactory.CreateRepeatedAttributesCollection(
                indexAttribute: AttributeFactory.CreateIntegerCoercibleAttribute(
                    propertyAccess: AttributeAccess.ReadWrite,
                    updateBehavior: UpdateBehavior.UpdatesSelectorStrings,
                    id: 3145795,
                    selectorStringSetting: AttributeUtility.AppendSelectorString(parentIndexAttribute, "LTEcarrier", index),
                    isVectorCapable: true,
                    isShortName: false,
                    name: "DL Number of Subframes",
                    tag: AttributeTag.ComponentCarrier_Downlink_UserDefined_NumberofSubframes.ToString(),
                    folder: SubframeFolder,
                    stateChecker: downlinkUserDefinedModeStateChecker,
                    defaultValue: 10L,
                    unitsChecker: new DefaultMetricUnitsChecker(Units.None),
                    range: new Range(10, 20),
                    isFetchable: true),
                valueIdentificationAttribute: AttributeFactory.CreateEnumAttribute<long>(
                    attributeAccessBehavior: AttributeAccessBehavior.MonitorModeReadOnly,
                    updateBehavior: UpdateBehavior.UpdatesMode,
                    id: 0,
                    selectorStringSetting: AttributeUtility.AppendSelectorString(parentIndexAttribute, "LTEcarrier", index),
                    isVectorCapable: false,
                    isShortName: false,
                    name: "Subframe Index",
                    tag: AttributeTag.ComponentCarrier_Downlink_SubframeIndex.ToString(),
                    folder: SubframeFolder,
                    stateChecker: downlinkUserDefinedModeStateChecker,
                    valueMap: new Dictionary<long, string>() { [0L] = "0", [1L] = "1", [2L] = "2", [3] = "3", [4] = "4", [5] = "5", [6] = "6", [7] = "7", [8] = "8", [9] = "9" },
                    defaultValue: 0L,
                    isFetchable: true,
                    isGlobal: false),
                createInstanceDelegate: CreateSubframeInstance));
            return userDefinedSubframeRepeatedAttributesCollections;
        }

        /// <summary>
        /// Builds the PDSCH collection for one subframe. Its count, Number of PDSCHs, is selected
        /// by LTEsubframe and the subframe index, accepts 0 to 100 with default 1, and is the only
        /// count in this tree whose lower bound is 0.
        /// </summary>
        private static List<IRepeatedAttributesCollection> CreatePDSCHRepeatedAttributesGroup(IDriverAttribute parentIndexAttribute, int index)
        {
            var downlinkUserDefinedModeStateChecker = new ChannelConfigurationModeStateChecker(
                new LinkDirectionStateChecker(AttributeTag.LinkDirection.ToString(), RFmxLinkDirection.Downlink),
                AttributeTag.ComponentCarrier_Downlink_ChannelConfigurationMode.ToString(),
                RFmxDLChannelConfigurationMode.UserDefined);

            var pdschRepeatedAttributesCollections = new List<IRepeatedAttributesCollection>();

            // Both attributes share the downlink user-defined gate, and CreatePDSCHInstance builds
            // each PDSCH of the subframe.
            pdschRepeatedAttributesCollections.Add(RepeatedAttributesCollectionFactory.CreateRepeatedAttributesCollection(
                indexAttribute: AttributeFactory.CreateIntegerCoercibleAttribute(
                    propertyAccess: AttributeAccess.ReadWrite,
                    updateBehavior: UpdateBehavior.UpdatesSelectorStrings,
                    id: 3145801,
                    selectorStringSetting: AttributeUtility.AppendSelectorString(parentIndexAttribute, "LTEsubframe", index),
                    isVectorCapable: true,
                    isShortName: false,
                    name: "Number of PDSCHs",
                    tag: AttributeTag.ComponentCarrier_Downlink_UserDefined_PDSCH_NumberofPDSCHs.ToString(),
                    folder: PDSCHFolder,
                    stateChecker: downlinkUserDefinedModeStateChecker,
                    defaultValue: 1L,
                    unitsChecker: new DefaultMetricUnitsChecker(Units.None),
                    range: new Range(0, 100),
                    isFetchable: true),
                valueIdentificationAttribute: AttributeFactory.CreateEnumAttribute<long>(
                    attributeAccessBehavior: AttributeAccessBehavior.MonitorModeReadOnly,
                    updateBehavior: UpdateBehavior.UpdatesMode,
                    id: 0,
                    selectorStringSetting: AttributeUtility.AppendSelectorString(parentIndexAttribute, "LTEsubframe", index),
                    isVectorCapable: false,
                    isShortName: false,
                    name: "PDSCH Index",
                    tag: AttributeTag.ComponentCarrier_Downlink_UserDefined_PDSCH_PDSCHIndex.ToString(),
                    folder: PDSCHFolder,
                    stateChecker: downlinkUserDefinedModeStateChecker,
                    valueMap: new Dictionary<long, string>() { [0L] = "0" },
                    defaultValue: 0L,
                    isFetchable: true,
                    isGlobal: false),
                createInstanceDelegate: CreatePDSCHInstance));
            return pdschRepeatedAttributesCollections;
        }
    }
}
