/*
 * Builds the flat, non-repeated list of Channel Power settings for an LTE signal. Each entry is
 * made by one AttributeFactory call and appended in a fixed order to a single list, which is then
 * returned. Every entry is read-write, is updated through NIRFmxInstrConfiguration, selects the
 * signal with LTESignal 0, and lands in the Channel Power folder. Two pairs are linked: RBW and
 * Sweep Time each get a state checker built from the tag of their Auto switch. Those tags must
 * therefore stay in step with the boolean entries defined just before them.
 */
using System.Collections.Generic;
using NationalInstruments.InstrumentFramework;
using NationalInstruments.InstrumentFramework.RFSigAn;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;

namespace NationalInstruments.InstrumentFramework.RFmx.Lte.Chp.Internal
{
    /// <summary>
    /// Holds no state, so each call to CreateMeasurementAttributes builds fresh attribute objects
    /// and fresh selector dictionaries.
    /// </summary>
    internal static class MeasurementAttributes
    {
        /// <summary>
        /// Every entry below uses this folder name, so they are all grouped together, and changing
        /// it moves the whole set.
        /// </summary>
        private const string MeasurementFolder = "Channel Power";
        /// <summary>
        /// Returns a new List typed as IEnumerable, and callers see the entries in the order they
        /// are added here: enable flag first, then integration bandwidth, RBW, sweep time,
        /// averaging, amplitude correction, traces and threads.
        /// </summary>
        public static IEnumerable<IDriverAttribute> CreateMeasurementAttributes()
        {
            List<IDriverAttribute> attributes = new List<IDriverAttribute>();
            // Enable flag for the whole measurement. Its identifier and name come from Measurement
            // rather than being written here. Its tag is the same CHP_MeasurementEnabled tag that
            // the Total Aggregated Power result passes to its MeasurementResultStateChecker.
            attributes.Add(AttributeFactory.CreateMeasurementEnabledAttribute(
                access: AttributeAccess.ReadWrite,
                behavior: UpdateBehavior.NIRFmxInstrConfiguration,
                instrId: Measurement.MeasurementEnabledAttributeIdentifier,
                3158036,
                signalTypesWithId: new Dictionary<string, int> { {"LTESignal", 0}},
                validForAllSignalTypesAndSubInstances: true,
                displayOnlyOncePerChannel: false,
                measurementName: Measurement.MeasurementName,
                newTag: AttributeTag.CHP_MeasurementEnabled.ToString(),
                folder: MeasurementFolder,
                stateChecker: new DefaultStateChecker(),
                doCustomStateCheck: false));
            
            // Enum entries map stored long values to display text. Here originalValueAsLong 0
            // makes "Signal Bandwidth" the starting choice, and 1 selects "Channel Bandwidth".
            attributes.Add(AttributeFactory.CreateEnumAttribute(
                access: AttributeAccess.ReadWrite,
                behavior: UpdateBehavior.NIRFmxInstrConfiguration,
                instrId: 3158040,
                signalTypesWithId: new Dictionary<string, int> { {"LTESignal", 0}},
                validForAllSignalTypesAndSubInstances: true,
                displayOnlyOncePerChannel: false,
                name: "Integration Bandwidth Type",
                newTag: AttributeTag.CHP_IntegrationBandwidthType.ToString(),
                folder: MeasurementFolder,
                stateChecker: new DefaultStateChecker(),
                mappings: new Dictionary<long, string> {
                        { 0, "Signal Bandwidth" },
                        { 1, "Channel Bandwidth" }
                    },
                originalValueAsLong: 0L,
                updateValueDuringCommit: true,
                false));
            
            // Auto RBW starts true. The RBW entry after it passes this entry's tag to its
            // RBWStateChecker, so the two tags must keep matching.
            attributes.Add(AttributeFactory.CreateBooleanEnumAttribute(
                access: AttributeAccess.ReadWrite,
                behavior: UpdateBehavior.NIRFmxInstrConfiguration,
                instrId: 3158028,
                signalTypesWithId: new Dictionary<string, int> { {"LTESignal", 0}},
                validForAllSignalTypesAndSubInstances: true,
                displayOnlyOncePerChannel: false,
                name: "Auto RBW",
                newTag: AttributeTag.CHP_RBWFilter_AutoBandwidth.ToString(),
                folder: MeasurementFolder,
                stateChecker: new DefaultStateChecker(),
                originalBooleanValue: true,
                updateValueDuringCommit: true));
            
            // RBW is in hertz, starts at 3e4 (30 kHz), and has a range checker from 1 Hz with no
            // upper bound, with FrequencyFormatter handling display. Its state checker is built
            // with the Auto RBW tag instead of DefaultStateChecker, which ties this value's state
            // to that switch.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                access: AttributeAccess.ReadWrite,
                behavior: UpdateBehavior.NIRFmxInstrConfiguration,
                instrId: 3158029,
                signalTypesWithId: new Dictionary<string, int> { {"LTESignal", 0}},
                validForAllSignalTypesAndSubInstances: true,
                displayOnlyOncePerChannel: false,
                name: "RBW",
                newTag: AttributeTag.CHP_RBWFilter_Bandwidth.ToString(),
                folder: MeasurementFolder,
                stateChecker: new RBWStateChecker(AttributeTag.CHP_RBWFilter_AutoBandwidth.ToString()),
                defaultValue: 3e4,
                unitsChecker: new DefaultMetricUnitsChecker(Units.Hertz),
                rangeChecker: new DefaultDoubleRangeChecker(1, double.PositiveInfinity),
                formatter: new FrequencyFormatter(),
                true));
            
            // Three filter shapes keyed 0 to 2, and the starting value 0 picks "FFT Based".
            attributes.Add(AttributeFactory.CreateEnumAttribute(
                access: AttributeAccess.ReadWrite,
                behavior: UpdateBehavior.NIRFmxInstrConfiguration,
                instrId: 3158030,
                signalTypesWithId: new Dictionary<string, int> { {"LTESignal", 0}},
                validForAllSignalTypesAndSubInstances: true,
                displayOnlyOncePerChannel: false,
                name: "RBW Filter Type",
                newTag: AttributeTag.CHP_RBWFilter_Type.ToString(),
                folder: MeasurementFolder,
                stateChecker: new DefaultStateChecker(),
                mappings: new Dictionary<long, string> {
                        { 0, "FFT Based" },
                        { 1, "Gaussian" },
                        { 2, "Flat" }
                    },
                originalValueAsLong: 0L,
                updateValueDuringCommit: true,
                false));
            
            // Auto Sweep Time starts true, and its tag is handed to the SweepTimeStateChecker of
            // the Sweep Time entry below, mirroring the RBW pair.
            attributes.Add(AttributeFactory.CreateBooleanEnumAttribute(
                access: AttributeAccess.ReadWrite,
                behavior: UpdateBehavior.NIRFmxInstrConfiguration,
                instrId: 3158033,
                signalTypesWithId: new Dictionary<string, int> { {"LTESignal", 0}},
                validForAllSignalTypesAndSubInstances: true,
                displayOnlyOncePerChannel: false,
                name: "Auto Sweep Time",
                newTag: AttributeTag.CHP_SweepTime_Auto.ToString(),
                folder: MeasurementFolder,
                stateChecker: new DefaultStateChecker(),
                originalBooleanValue: true,
                updateValueDuringCommit: true));

            // Sweep Time is in seconds and starts at 1e-3 (1 ms). The lower bound is
            // double.Epsilon, the smallest positive double, so any positive time lies in range
            // while 0 falls below it. There is no upper limit.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                access: AttributeAccess.ReadWrite,
                behavior: UpdateBehavior.NIRFmxInstrConfiguration,
                instrId: 3158034,
                signalTypesWithId: new Dictionary<string, int> { {"LTESignal", 0}},
                validForAllSignalTypesAndSubInstances: true,
                displayOnlyOncePerChannel: false,
                name: "Sweep Time",
                newTag: AttributeTag.CHP_SweepTime_Interval.ToString(),
                folder: MeasurementFolder,
                stateChecker: new SweepTimeStateChecker(AttributeTag.CHP_SweepTime_Auto.ToString()),
                defaultValue: 1e-3,
                unitsChecker: new DefaultMetricUnitsChecker(Units.Seconds),
                rangeChecker: new DefaultDoubleRangeChecker(double.Epsilon, double.PositiveInfinity),
                formatter: new SecondsFormatter(),
                true));

            // Averaging starts off (false), and the count and type follow as separate entries.
            attributes.Add(AttributeFactory.CreateBooleanEnumAttribute(
                access: AttributeAccess.ReadWrite,
                behavior: UpdateBehavior.NIRFmxInstrConfiguration,
                instrId: 3158023,
                signalTypesWithId: new Dictionary<string, int> { {"LTESignal", 0}},
                validForAllSignalTypesAndSubInstances: true,
                displayOnlyOncePerChannel: false,
                name: "Averaging Enabled",
                newTag: AttributeTag.CHP_Averaging_Enabled.ToString(),
                folder: MeasurementFolder,
                stateChecker: new DefaultStateChecker(),
                originalBooleanValue: false,
                updateValueDuringCommit: true));

            // Averaging Count is a unitless integer starting at 10, with a range checker from 1 to
            // int.MaxValue, so zero or negative counts fall outside it.
            attributes.Add(AttributeFactory.CreateIntegerAttribute(
                access: AttributeAccess.ReadWrite,
                behavior: UpdateBehavior.NIRFmxInstrConfiguration,
                instrId: 3158022,
                signalTypesWithId: new Dictionary<string, int> { {"LTESignal", 0}},
                validForAllSignalTypesAndSubInstances: true,
                displayOnlyOncePerChannel: false,
                name: "Averaging Count",
                newTag: AttributeTag.CHP_Averaging_Count.ToString(),
                folder: MeasurementFolder,
                stateChecker: new DefaultStateChecker(),
                defaultValue: 10,
                unitsChecker: new DefaultMetricUnitsChecker(Units.None),
                rangeChecker: new DefaultIntegerRangeChecker(1, int.MaxValue),
                true));

            // Five averaging modes keyed 0 to 4, with the default 0 showing "RMS". The keys must
            // stay unique: the collection initializer calls Dictionary.Add, which throws on a
            // duplicate key.
            attributes.Add(AttributeFactory.CreateEnumAttribute(
                access: AttributeAccess.ReadWrite,
                behavior: UpdateBehavior.NIRFmxInstrConfiguration,
                instrId: 3158025,
                signalTypesWithId: new Dictionary<string, int> { {"LTESignal", 0}},
                validForAllSignalTypesAndSubInstances: true,
                displayOnlyOncePerChannel: false,
                name: "Averaging Type",
                newTag: AttributeTag.CHP_Averaging_Type.ToString(),
                folder: MeasurementFolder,
                stateChecker: new DefaultStateChecker(),
                mappings: new Dictionary<long, string> {
                        { 0, "RMS" },
                        { 1, "Log" },
                        { 2, "Scalar" },
                        { 3, "Max" },
                        { 4, "Min" },
                    },
                originalValueAsLong: 0L,
                updateValueDuringCommit: true,
                false));

            // Two correction choices, keyed 0 for "RF Center Frequency" (the starting value) and 1
            // for "Spectrum Frequency Bin".
            attributes.Add(AttributeFactory.CreateEnumAttribute(
                access: AttributeAccess.ReadWrite,
                behavior: UpdateBehavior.NIRFmxInstrConfiguration,
                instrId: 3158051,
                signalTypesWithId: new Dictionary<string, int> { {"LTESignal", 0}},
                validForAllSignalTypesAndSubInstances: true,
                displayOnlyOncePerChannel: false,
                name: "Amplitude Correction Type",
                newTag: AttributeTag.CHP_AmplitudeCorrectionType.ToString(),
                folder: MeasurementFolder,
                stateChecker: new DefaultStateChecker(),
                mappings: new Dictionary<long, string> {
                        { 0, "RF Center Frequency" },
                        { 1, "Spectrum Frequency Bin" },
                    },
                originalValueAsLong: 0L,
                updateValueDuringCommit: true,
                false));

            // All Traces Enabled is built as a plain boolean attribute rather than a boolean enum
            // like the Auto switches, and it starts true.
            attributes.Add(AttributeFactory.CreateBooleanAttribute(
                access: AttributeAccess.ReadWrite,
                behavior: UpdateBehavior.NIRFmxInstrConfiguration,
                instrId: 3158036,
                signalTypesWithId: new Dictionary<string, int> { {"LTESignal", 0}},
                validForAllSignalTypesAndSubInstances: true,
                displayOnlyOncePerChannel: false,
                name: "All Traces Enabled",
                newTag: AttributeTag.CHP_AllTracesEnabled.ToString(),
                folder: MeasurementFolder,
                stateChecker: new DefaultStateChecker(),
                defaultValue: true,
                true));

            // Analysis thread count is a unitless integer defaulting to 1, with a range checker
            // set from 1 to 10.
            attributes.Add(AttributeFactory.CreateIntegerAttribute(
                access: AttributeAccess.ReadWrite,
                behavior: UpdateBehavior.NIRFmxInstrConfiguration,
                instrId: 3158019,
                signalTypesWithId: new Dictionary<string, int> { {"LTESignal", 0}},
                validForAllSignalTypesAndSubInstances: true,
                displayOnlyOncePerChannel: false,
                name: "Number of Analysis Threads",
                newTag: AttributeTag.CHP_NumberofAnalysisThreads.ToString(),
                folder: MeasurementFolder,
                stateChecker: new DefaultStateChecker(),
                defaultValue: 1,
                unitsChecker: new DefaultMetricUnitsChecker(Units.None),
                rangeChecker: new DefaultIntegerRangeChecker(1, 10),
                true));
            
            // The returned list holds thirteen entries. Because the list is built anew on each
            // call, repeated calls yield separate attribute objects.
            return attributes;
        }
    }
}
