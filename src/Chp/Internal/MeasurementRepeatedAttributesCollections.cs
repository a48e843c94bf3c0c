/*
 * Describes the repeating part of the Channel Power settings: a collection of subblocks, where
 * each subblock holds its own collection of component carriers.
 * CreateRepeatedAttributesCollections builds the top level and passes CreateSubblockInstance as
 * the delegate that makes one subblock group per index. That group in turn holds a carrier
 * collection whose delegate is CreateCarrierInstance. Subblock selectors carry the index as
 * LTEsubblock. Carrier selectors come from the parent collection's index attribute plus LTEcarrier
 * and the carrier index, so each instance addresses its own position.
 */
using System.Collections.Generic;
using NationalInstruments.InstrumentFramework;
using NationalInstruments.InstrumentFramework.RFSigAn;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFmx.Lte.Internal;

namespace NationalInstruments.InstrumentFramework.RFmx.Lte.Chp.Internal
{

    /// <summary>
    /// Stateless, and every call builds fresh attributes and collections, so instances for
    /// different indexes get separate attribute objects.
    /// </summary>
    internal static class MeasurementRepeatedAttributesCollections
    {        
        /// <summary>
        /// Folder names for subblock-level entries and for carrier-level entries respectively.
        /// </summary>
        private const string SubblockFolder = "Subblock Configurations";
        private const string CarrierFolder = "Carrier Configurations";
        
        /// <summary>
        /// Returns a list holding one collection, the subblock collection, whose count attribute
        /// takes its identifier from ModeAttributes.NumberOfSubblocksId.
        /// </summary>
        public static IEnumerable<IRepeatedAttributesCollection> CreateRepeatedAttributesCollections()
        {
            List<IRepeatedAttributesCollection> collections = new List<IRepeatedAttributesCollection>();

            // Subblock count, unitless, default 1, with a range checker from 1 to 100. It is built
            // first because it becomes the collection's index attribute; it is not added to any
            // list here.
            var numberOfSubblocks = AttributeFactory.CreateIntegerAttribute(
                access: AttributeAccess.ReadWrite,
                behavior: UpdateBehavior.NIRFmxInstrConfiguration,
                instrId: ModeAttributes.NumberOfSubblocksId,
                signalTypesWithId: new Dictionary<string, int> { {"LTESignal", 0}},
                validForAllSignalTypesAndSubInstances: true,
                displayOnlyOncePerChannel: false,
                name: "Number of Subblocks",
                newTag: AttributeTag.CHP_NumberofSubblocks.ToString(),
                folder: SubblockFolder,
                stateChecker: new DefaultStateChecker(),
                defaultValue: 1,
                unitsChecker: new DefaultMetricUnitsChecker(Units.None),
                rangeChecker: new DefaultIntegerRangeChecker(1, 100),
                true);

            // Subblock Index starts with the single mapping 0 to "0" and uses NoUpdate with
            // instrId 0. Unlike the count, it is marked not valid for all signal types and
            // sub-instances.
            collections.Add(RepeatedAttributesCollectionFactory.CreateRepeatedAttributesCollection(
                indexAttribute: numberOfSubblocks,
                indexAttributeBeforeAllOtherAttributes: AttributeFactory.CreateEnumAttribute(
                    access: AttributeAccess.ReadWrite,
                    behavior: UpdateBehavior.NoUpdate,
                    instrId: 0,
                    signalTypesWithId: new Dictionary<string, int> { {"LTESignal", 0}},
                    validForAllSignalTypesAndSubInstances: false,
                    displayOnlyOncePerChannel: false,
                    name: "Subblock Index",
                    newTag: AttributeTag.CHP_SubblockIndex.ToString(),
                    folder: SubblockFolder,
                    stateChecker: new DefaultStateChecker(),
                    mappings: new Dictionary<long, string> { {0, "0"}},
                    originalValueAsLong: 0L,
                    updateValueDuringCommit: true,
                    false),
                instanceCreationDelegate: CreateSubblockInstance));

            return collections;
        }

        /// <summary>
        /// Builds one subblock group: first the per-subblock attributes, then the carrier
        /// collection nested in it, both keyed by the same index. For index 2, the integration
        /// bandwidth selector becomes LTESignal 0, LTEsubblock 2, and the carrier count uses that
        /// same pair.
        /// </summary>
        public static IRepeatedAttributeGroup CreateSubblockInstance(IRepeatedAttributesCollection parent, int index)
        {
            var subAttributes = CreateSubblockAttributes(index);
            var subCollections = CreateSubblockRepeatedAttributesCollections(parent, index);
            
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(subAttributes, subCollections);
        }

        /// <summary>
        /// Builds one carrier group from the parent carrier collection's IndexAttribute and the
        /// carrier index. Carriers have no deeper level, so an empty list is passed as the group's
        /// sub-collections.
        /// </summary>
        public static IRepeatedAttributeGroup CreateCarrierInstance(IRepeatedAttributesCollection parent, int index)
        {
            var subAttributes = CreateCarrierAttributes(parent.IndexAttribute, index);
            var subCollections = new List<IRepeatedAttributesCollection>();
            
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(subAttributes, subCollections);
        }
        
        /// <summary>
        /// Builds the one per-subblock attribute: a read-only Subblock Integration Bandwidth in
        /// hertz, starting at 0, with a range checker from 0 upward, shown to six significant
        /// digits.
        /// </summary>
        private static List<IDriverAttribute> CreateSubblockAttributes(int index)
        {
            var attributes = new List<IDriverAttribute>();

            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                access: AttributeAccess.ReadOnly,
                behavior: UpdateBehavior.NIRFmxInstrConfiguration,
                instrId: 3158050,
                signalTypesWithId: new Dictionary<string, int> { {"LTESignal", 0}, {"LTEsubblock", index}},
                validForAllSignalTypesAndSubInstances: true,
                displayOnlyOncePerChannel: false,
                name: "Subblock Integration Bandwidth",
                newTag: AttributeTag.CHP_SubblockIntegrationBandwidth.ToString(),
                folder: SubblockFolder,
                stateChecker: new ReadOnlyStateChecker(),
                defaultValue: 0.000,
                unitsChecker: new DefaultMetricUnitsChecker(Units.Hertz),
                rangeChecker: new DefaultDoubleRangeChecker(0, double.PositiveInfinity),
                significantDigits: 6,
                formattingMode: DoubleFormattingMode.SignificantDigits,
                true));

            return attributes;
        }

        /// <summary>
        /// Carrier attributes get their selector map from AttributeUtility.AppendSelectorString,
        /// given the parent index attribute, the name LTEcarrier and this index, instead of a
        /// literal dictionary like the subblock entries use.
        /// </summary>
        private static List<IDriverAttribute> CreateCarrierAttributes(IDriverAttribute parentIndexAttribute, int index)
        {
            var attributes = new List<IDriverAttribute>();

            // Component Carrier Integration Bandwidth is read-only and in hertz, defaults to 9e6
            // (9 MHz), has a range checker from 1 to double.MaxValue, and is shown to six
            // significant digits.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                access: AttributeAccess.ReadOnly,
                behavior: UpdateBehavior.NIRFmxInstrConfiguration,
                instrId: 3158018,
                signalTypesWithId: AttributeUtility.AppendSelectorString(
                    parentIndexAttribute,
                    "LTEcarrier",
                    index),
                validForAllSignalTypesAndSubInstances: true,
                displayOnlyOncePerChannel: false,
                name: "Component Carrier Integration Bandwidth",
                newTag: AttributeTag.CHP_ComponentCarrier_IntegrationBandwidth.ToString(),
                folder: CarrierFolder,
                stateChecker: new ReadOnlyStateChecker(),
                defaultValue: 9.000e+6,
                unitsChecker: new DefaultMetricUnitsChecker(Units.Hertz),
                rangeChecker: new DefaultDoubleRangeChecker(1, double.MaxValue),
                significantDigits: 6,
                formattingMode: DoubleFormattingMode.SignificantDigits,
                true));

            return attributes;
        }

        /// <summary>
        /// Wraps the carrier collection for the given subblock index in a new list; AddRange copies
        /// in the one collection built below.
        /// </summary>
        private static List<IRepeatedAttributesCollection> CreateSubblockRepeatedAttributesCollections(IRepeatedAttributesCollection parent, int index)
        {
            var subCollections = new List<IRepeatedAttributesCollection>();

            subCollections.AddRange(CreateCarrierRepeatedAttributesGroup(index));
            
            return subCollections;
        }
        
        /// <summary>
        /// Builds the carrier collection for one subblock. Its count attribute is scoped by
        /// LTESignal 0 and LTEsubblock index, so each subblock keeps its own carrier count (default
        /// 1, range checker 1 to 100).
        /// </summary>
        private static List<IRepeatedAttributesCollection> CreateCarrierRepeatedAttributesGroup(int index)
        {
            var collections = new List<IRepeatedAttributesCollection>();

            var numberOfCarriers = AttributeFactory.CreateIntegerAttribute(
                access: AttributeAccess.ReadWrite,
                behavior: UpdateBehavior.NIRFmxInstrConfiguration,
                instrId: 3145743,
                signalTypesWithId: new Dictionary<string, int> { {"LTESignal", 0}, {"LTEsubblock", index}},
                validForAllSignalTypesAndSubInstances: true,
                displayOnlyOncePerChannel: false,
                name: "Number of Component Carriers",
                newTag: AttributeTag.ComponentCarrier_NumberofComponentCarriers.ToString(),
                folder: CarrierFolder,
                stateChecker: new DefaultStateChecker(),
                defaultValue: 1,
                unitsChecker: new DefaultMetricUnitsChecker(Units.None),
                rangeChecker: new DefaultIntegerRangeChecker(1, 100),
                true);

            // Component Carrier Index mirrors Subblock Index: NoUpdate, instrId 0, and a single
            // mapping 0 to "0", but scoped to this subblock. CreateCarrierInstance is the delegate
            // that makes each carrier group.
            collections.Add(RepeatedAttributesCollectionFactory.CreateRepeatedAttributesCollection(
                indexAttribute: numberOfCarriers,
                indexAttributeBeforeAllOtherAttributes: AttributeFactory.CreateEnumAttribute(
                    access: AttributeAccess.ReadWrite,
                    behavior: UpdateBehavior.NoUpdate,
                    instrId: 0,
                    signalTypesWithId: new Dictionary<string, int> { {"LTESignal", 0}, {"LTEsubblock", index}},
                    validForAllSignalTypesAndSubInstances: false,
                    displayOnlyOncePerChannel: false,
                    name: "Component Carrier Index",
                    newTag: AttributeTag.CHP_ComponentCarrier_CarrierIndex.ToString(),
                    folder: CarrierFolder,
                    stateChecker: new DefaultStateChecker(),
                    mappings: new Dictionary<long, string> { {0, "0"}},
                    originalValueAsLong: 0L,
                    updateValueDuringCommit: true,
                    false),
                instanceCreationDelegate: CreateCarrierInstance));
            
            return collections;
        }
    }
}
