/*
 * Each call builds a new list of eleven OBW settings in a fixed order, so
 * Measurement.CreateAttributes finds a fresh enabled attribute by tag each time. Two pairs are
 * linked through state checkers: RBW is checked against the Auto RBW tag, and sweep time against
 * the Auto Sweep Time tag. Both auto flags default to true. Averaging is off by default with a
 * count of 10, traces are on, and each enum setting starts at 0.
 */
using System.Collections.Generic;
using NationalInstruments.InstrumentFramework;
using NationalInstruments.InstrumentFramework.RFSigAn;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;

namespace NationalInstruments.InstrumentFramework.RFmx.Lte.Obw.Internal
{
    /// <summary>
    /// Builds the flat list of occupied bandwidth settings shown in the "Occupied Bandwidth"
    /// folder, all scoped to LTE signal instance 0 and pushed to the instrument as RFmx
    /// configuration.
    /// </summary>
    internal static class MeasurementAttributes
    {
        /// <summary>
        /// Shared by every attribute below so they group under one folder.
        /// </summary>
        private const string MeasurementFolder = "Occupied Bandwidth";
        public static IEnumerable<IDriverAttribute> CreateMeasurementAttributes()
        {
            List<IDriverAttribute> attributes = new List<IDriverAttribute>();
            // The enabled flag is keyed by the measurement's own identifier, while 3170324 is
            // passed as a separate positional argument; the "All Traces Enabled" attribute further
            // down uses the same number as its instrId.
            attributes.Add(AttributeFactory.CreateMeasurementEnabledAttribute(
                access: AttributeAccess.ReadWrite,
                behavior: UpdateBehavior.NIRFmxInstrConfiguration,
                instrId: Measurement.MeasurementEnabledAttributeIdentifier,
                3170324,
                signalTypesWithId: new Dictionary<string, int> { {"LTESignal", 0}},
                validForAllSignalTypesAndSubInstances: true,
                displayOnlyOncePerChannel: false,
                measurementName: Measurement.MeasurementName,
                newTag: AttributeTag.OBW_MeasurementEnabled.ToString(),
                folder: MeasurementFolder,
                stateChecker: new DefaultStateChecker(),
                doCustomStateCheck: false));
            
            // Auto RBW starts true, and its tag is the one RBWStateChecker watches for the RBW
            // value below.
            attributes.Add(AttributeFactory.CreateBooleanEnumAttribute(
                access: AttributeAccess.ReadWrite,
                behavior: UpdateBehavior.NIRFmxInstrConfiguration,
                instrId: 3170316,
                signalTypesWithId: new Dictionary<string, int> { {"LTESignal", 0}},
                validForAllSignalTypesAndSubInstances: true,
                displayOnlyOncePerChannel: false,
                name: "Auto RBW",
                newTag: AttributeTag.OBW_RBWFilter_AutoBandwidth.ToString(),
                folder: MeasurementFolder,
                stateChecker: new DefaultStateChecker(),
                originalBooleanValue: true,
                updateValueDuringCommit: true));
            
            // RBW defaults to 3e4 Hz and accepts any value from 1 Hz upward with no finite upper
            // bound. It is displayed through FrequencyFormatter.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                access: AttributeAccess.ReadWrite,
                behavior: UpdateBehavior.NIRFmxInstrConfiguration,
                instrId: 3170317,
                signalTypesWithId: new Dictionary<string, int> { {"LTESignal", 0}},
                validForAllSignalTypesAndSubInstances: true,
                displayOnlyOncePerChannel: false,
                name: "RBW",
                newTag: AttributeTag.OBW_RBWFilter_Bandwidth.ToString(),
                folder: MeasurementFolder,
                stateChecker: new RBWStateChecker(AttributeTag.OBW_RBWFilter_AutoBandwidth.ToString()),
                defaultValue: 3e4,
                unitsChecker: new DefaultMetricUnitsChecker(Units.Hertz),
                rangeChecker: new DefaultDoubleRangeChecker(1, double.PositiveInfinity),
                formatter: new FrequencyFormatter(),
                true));
            
            // Each stored long maps to its display name and starts at 0, FFT Based; a new filter
            // type needs its own entry here.
            attributes.Add(AttributeFactory.CreateEnumAttribute(
                access: AttributeAccess.ReadWrite,
                behavior: UpdateBehavior.NIRFmxInstrConfiguration,
                instrId: 3170318,
                signalTypesWithId: new Dictionary<string, int> { {"LTESignal", 0}},
                validForAllSignalTypesAndSubInstances: true,
                displayOnlyOncePerChannel: false,
                name: "RBW Filter Type",
                newTag: AttributeTag.OBW_RBWFilter_Type.ToString(),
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
            
            // Auto Sweep Time starts true, and its tag is the one SweepTimeStateChecker watches
            // for the Sweep Time value.
            attributes.Add(AttributeFactory.CreateBooleanEnumAttribute(
                access: AttributeAccess.ReadWrite,
                behavior: UpdateBehavior.NIRFmxInstrConfiguration,
                instrId: 3170321,
                signalTypesWithId: new Dictionary<string, int> { {"LTESignal", 0}},
                validForAllSignalTypesAndSubInstances: true,
                displayOnlyOncePerChannel: false,
                name: "Auto Sweep Time",
                newTag: AttributeTag.OBW_SweepTime_Auto.ToString(),
                folder: MeasurementFolder,
                stateChecker: new DefaultStateChecker(),
                originalBooleanValue: true,
                updateValueDuringCommit: true));

            // Sweep time defaults to 1e-3 s. The lower bound double.Epsilon is the smallest
            // positive double, so zero and negative intervals fall outside the range while any
            // positive one passes.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                access: AttributeAccess.ReadWrite,
                behavior: UpdateBehavior.NIRFmxInstrConfiguration,
                instrId: 3170322,
                signalTypesWithId: new Dictionary<string, int> { {"LTESignal", 0}},
                validForAllSignalTypesAndSubInstances: true,
                displayOnlyOncePerChannel: false,
                name: "Sweep Time",
                newTag: AttributeTag.OBW_SweepTime_Interval.ToString(),
                folder: MeasurementFolder,
                stateChecker: new SweepTimeStateChecker(AttributeTag.OBW_SweepTime_Auto.ToString()),
                defaultValue: 1e-3,
                unitsChecker: new DefaultMetricUnitsChecker(Units.Seconds),
                rangeChecker: new DefaultDoubleRangeChecker(double.Epsilon, double.PositiveInfinity),
                formatter: new SecondsFormatter(),
                true));

            // Averaging is off by default; this flag and the count are listed as data capture
            // configuration tags in Measurement.
            attributes.Add(AttributeFactory.CreateBooleanEnumAttribute(
                access: AttributeAccess.ReadWrite,
                behavior: UpdateBehavior.NIRFmxInstrConfiguration,
                instrId: 3170311,
                signalTypesWithId: new Dictionary<string, int> { {"LTESignal", 0}},
                validForAllSignalTypesAndSubInstances: true,
                displayOnlyOncePerChannel: false,
                name: "Averaging Enabled",
                newTag: AttributeTag.OBW_Averaging_Enabled.ToString(),
                folder: MeasurementFolder,
                stateChecker: new DefaultStateChecker(),
                originalBooleanValue: false,
                updateValueDuringCommit: true));

            // The count defaults to 10 and is bounded from 1 to int.MaxValue, so 0 and negative
            // counts fall outside the range.
            attributes.Add(AttributeFactory.CreateIntegerAttribute(
                access: AttributeAccess.ReadWrite,
                behavior: UpdateBehavior.NIRFmxInstrConfiguration,
                instrId: 3170310,
                signalTypesWithId: new Dictionary<string, int> { {"LTESignal", 0}},
                validForAllSignalTypesAndSubInstances: true,
                displayOnlyOncePerChannel: false,
                name: "Averaging Count",
                newTag: AttributeTag.OBW_Averaging_Count.ToString(),
                folder: MeasurementFolder,
                stateChecker: new DefaultStateChecker(),
                defaultValue: 10,
                unitsChecker: new DefaultMetricUnitsChecker(Units.None),
                rangeChecker: new DefaultIntegerRangeChecker(1, int.MaxValue),
                true));

            // The dictionary keys are the stored values paired with the shown names, and the
            // default 0 selects RMS.
            attributes.Add(AttributeFactory.CreateEnumAttribute(
                access: AttributeAccess.ReadWrite,
                behavior: UpdateBehavior.NIRFmxInstrConfiguration,
                instrId: 3170313,
                signalTypesWithId: new Dictionary<string, int> { {"LTESignal", 0}},
                validForAllSignalTypesAndSubInstances: true,
                displayOnlyOncePerChannel: false,
                name: "Averaging Type",
                newTag: AttributeTag.OBW_Averaging_Type.ToString(),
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

            // Only two choices exist, and the default 0 selects RF Center Frequency.
            attributes.Add(AttributeFactory.CreateEnumAttribute(
                access: AttributeAccess.ReadWrite,
                behavior: UpdateBehavior.NIRFmxInstrConfiguration,
                instrId: 3170339,
                signalTypesWithId: new Dictionary<string, int> { {"LTESignal", 0}},
                validForAllSignalTypesAndSubInstances: true,
                displayOnlyOncePerChannel: false,
                name: "Amplitude Correction Type",
                newTag: AttributeTag.OBW_AmplitudeCorrectionType.ToString(),
                folder: MeasurementFolder,
                stateChecker: new DefaultStateChecker(),
                mappings: new Dictionary<long, string> {
                        { 0, "RF Center Frequency" },
                        { 1, "Spectrum Frequency Bin" },
                    },
                originalValueAsLong: 0L,
                updateValueDuringCommit: true,
                false));

            // Defaults to true; unlike the other flags it is a plain boolean attribute rather than
            // a boolean enum with updateValueDuringCommit.
            attributes.Add(AttributeFactory.CreateBooleanAttribute(
                access: AttributeAccess.ReadWrite,
                behavior: UpdateBehavior.NIRFmxInstrConfiguration,
                instrId: 3170324,
                signalTypesWithId: new Dictionary<string, int> { {"LTESignal", 0}},
                validForAllSignalTypesAndSubInstances: true,
                displayOnlyOncePerChannel: false,
                name: "All Traces Enabled",
                newTag: AttributeTag.OBW_AllTracesEnabled.ToString(),
                folder: MeasurementFolder,
                stateChecker: new DefaultStateChecker(),
                defaultValue: true,
                true));

            // Measurement.CreateAttributes searches this list by tag for the enabled attribute
            // before returning it to the framework.
            return attributes;
        }
    }
}
