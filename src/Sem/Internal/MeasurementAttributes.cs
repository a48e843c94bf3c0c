/*
 * Builds the full set of configuration attributes for the LTE spectral emission mask measurement
 * as a new list on each call. Every entry is read-write, triggers Reinitiate on update, is per
 * lane, is not a configuration parameter and uses the same LTESignal mapping of 0. All entries sit
 * in one folder. Each attribute carries a state checker: the mask types follow the link direction,
 * sweep time follows the auto sweep setting, and the rest use the default checker.
 * Measurement.CreateAttributes calls this method and then looks up the enabled attribute by its
 * tag.
 */
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn;
using System.Collections.Generic;

namespace NationalInstruments.InstrumentFramework.RFmx.Lte.Sem.Internal
{
    /// <summary>
    /// Static and stateless. Its only shared member is the folder constant, so separate calls are
    /// independent and return separate attribute instances.
    /// </summary>
    internal static class MeasurementAttributes
    {
        /// <summary>
        /// This folder name is passed to every entry, including as the enabled attribute's
        /// measurementFolder, so changing it moves all of them at once.
        /// </summary>
        private const string MeasurementFolder = "Spectral Emission Mask";

        /// <summary>
        /// The numeric limits are set here. Delta F_Max defaults to 15e6 Hz, with a floor of 9.5e6
        /// Hz and no ceiling. Aggregated Maximum Power defaults to 0 dBm, tops out at 20 dBm and
        /// shows two fixed decimal places. Sweep Time defaults to 0.001 s; its lower bound is
        /// double.Epsilon, the smallest positive double, so zero sits below it. Averaging Count
        /// defaults to 10, within 1 to int.MaxValue. Number of Analysis Threads defaults to 1,
        /// within 1 to 10.
        /// </summary>
        public static IEnumerable<IDriverAttribute> CreateMeasurementAttributes()
        {
            // Each checker compares the LinkDirection attribute to one direction. This downlink
            // checker is shared by three entries: DL Mask Type, Delta F_Max and Aggregated Maximum
            // Power. All three therefore depend on the same downlink setting.
            var downlinkLinkDirectionStateChecker = new LinkDirectionStateChecker(AttributeTag.LinkDirection.ToString(), RFmxLinkDirection.DownlinkENodeB);
            // Used only by UL Mask Type.
            var uplinkLinkDirectionStateChecker = new LinkDirectionStateChecker(AttributeTag.LinkDirection.ToString(), RFmxLinkDirection.UplinkUE);
            // Used only by SL Mask Type.
            var sidelinkLinkDirectionStateChecker = new LinkDirectionStateChecker(AttributeTag.LinkDirection.ToString(), RFmxLinkDirection.SidelinkUE);

            // The first entry is the measurement-enabled attribute. It is keyed by
            // Measurement.MeasurementEnabledAttributeIdentifier and tagged SEM_MeasurementEnabled,
            // which is how Measurement.CreateAttributes finds it. The enum entries map long codes
            // to display text, and each defaults to code 0. The DL and SL mask lists use only the
            // keys 0, 1 and 5, so Custom keeps code 5, as in the UL list. The keys are the
            // attribute values, not list positions. Sweep Time's checker reads SEM_SweepTime_Auto,
            // and All Traces Enabled is flagged obsolete.
            var attributes = new List<IDriverAttribute>
            {
                AttributeFactory.CreateMeasurementEnabledAttribute(
                    accessType: AttributeAccess.ReadWrite,
                    updateBehavior: UpdateBehavior.Reinitiate,
                    attributeIdentifer: Measurement.MeasurementEnabledAttributeIdentifier,
                    3178535,
                    new Dictionary<string, int> { ["LTESignal"] = 0 },
                    isPerLaneAttribute: true,
                    isConfigurationParameterAttribute: false,
                    measurementName: Measurement.MeasurementName,
                    measurementEnabledAttributeTag: AttributeTag.SEM_MeasurementEnabled.ToString(),
                    measurementFolder: MeasurementFolder,
                    stateChecker: new DefaultStateChecker(),
                    obsolete: false),
                AttributeFactory.CreateEnumAttribute<long>(
                    accessType: AttributeAccess.ReadWrite,
                    updateBehavior: UpdateBehavior.Reinitiate,
                    attributeIdentifer: 3178572,
                    new Dictionary<string, int> { ["LTESignal"] = 0 },
                    isPerLaneAttribute: true,
                    isConfigurationParameterAttribute: false,
                    displayName: "UL Mask Type",
                    tag: AttributeTag.SEM_UplinkMaskType.ToString(),
                    folder: MeasurementFolder,
                    stateChecker: uplinkLinkDirectionStateChecker,
                    possibleValues: new Dictionary<long, string>
                    {
                        [0] = "General (NS_01)",
                        [1] = "NS_03 or NS_11 or NS_20 or NS_21",
                        [2] = "NS_04",
                        [3] = "NS_06 or NS_07",
                        [4] = "CA_NS_04",
                        [5] = "Custom",
                        [6] = "General CA Class B",
                        [7] = "CA_NC_NS_01",
                        [8] = "NS_27 or NS_43",
                        [9] = "NS_35",
                        [10] = "NS_28",
                        [11] = "CA_NS_09",
                        [12] = "CA_NS_10"
                    },
                    defaultValue: 0),
                AttributeFactory.CreateEnumAttribute<long>(
                    accessType: AttributeAccess.ReadWrite,
                    updateBehavior: UpdateBehavior.Reinitiate,
                    attributeIdentifer: 3178579,
                    new Dictionary<string, int> { ["LTESignal"] = 0 },
                    isPerLaneAttribute: true,
                    isConfigurationParameterAttribute: false,
                    displayName: "DL Mask Type",
                    tag: AttributeTag.SEM_Downlink_MaskType.ToString(),
                    folder: MeasurementFolder,
                    stateChecker: downlinkLinkDirectionStateChecker,
                    possibleValues: new Dictionary<long, string>
                    {
                        [0] = "eNodeB Category Based",
                        [1] = "Band 46",
                        [5] = "Custom",
                    },
                    defaultValue: 0),
                AttributeFactory.CreateEnumAttribute<long>(
                    accessType: AttributeAccess.ReadWrite,
                    updateBehavior: UpdateBehavior.Reinitiate,
                    attributeIdentifer: 3178584,
                    new Dictionary<string, int> { ["LTESignal"] = 0 },
                    isPerLaneAttribute: true,
                    isConfigurationParameterAttribute: false,
                    displayName: "SL Mask Type",
                    tag: AttributeTag.SEM_Sidelink_MaskType.ToString(),
                    folder: MeasurementFolder,
                    stateChecker: sidelinkLinkDirectionStateChecker,
                    possibleValues: new Dictionary<long, string>
                    {
                        [0] = "General (NS_01)",
                        [1] = "NS_33 or NS_34",
                        [5] = "Custom",
                    },
                    defaultValue: 0),
                AttributeFactory.CreateDoubleAttribute(
                    accessType: AttributeAccess.ReadWrite,
                    updateBehavior: UpdateBehavior.Reinitiate,
                    attributeIdentifer: 3178580,
                    new Dictionary<string, int> { ["LTESignal"] = 0 },
                    isPerLaneAttribute: true,
                    isConfigurationParameterAttribute: false,
                    displayName: "Delta F_Max",
                    tag: AttributeTag.SEM_Downlink_DeltaF_Maximum.ToString(),
                    folder: MeasurementFolder,
                    stateChecker: downlinkLinkDirectionStateChecker,
                    defaultValue: 15e6,
                    unitsChecker: new DefaultMetricUnitsChecker(NationalInstruments.InstrumentFramework.Units.Hertz),
                    rangeChecker: new DefaultDoubleRangeChecker(9.5e6, double.PositiveInfinity),
                    formatter: new FrequencyFormatter()),
                AttributeFactory.CreateDoubleAttribute(
                    accessType: AttributeAccess.ReadWrite,
                    updateBehavior: UpdateBehavior.Reinitiate,
                    attributeIdentifer: 3178581,
                    new Dictionary<string, int> { ["LTESignal"] = 0 },
                    isPerLaneAttribute: true,
                    isConfigurationParameterAttribute: false,
                    displayName: "Aggregated Maximum Power",
                    tag: AttributeTag.SEM_Downlink_AggregatedMaximumPower.ToString(),
                    folder: MeasurementFolder,
                    stateChecker: downlinkLinkDirectionStateChecker,
                    defaultValue: 0,
                    unitsChecker: new DefaultMetricUnitsChecker(NationalInstruments.InstrumentFramework.Units.DecibelMilliwatts),
                    rangeChecker: new DefaultDoubleRangeChecker(double.NegativeInfinity, 20),
                    significantDigitsForDisplay: 2,
                    formattingMode: DoubleFormattingMode.FixedDecimalPlace),
                AttributeFactory.CreateBooleanEnumAttribute(
                    accessType: AttributeAccess.ReadWrite,
                    updateBehavior: UpdateBehavior.Reinitiate,
                    attributeIdentifer: 3178533,
                    new Dictionary<string, int> { ["LTESignal"] = 0 },
                    isPerLaneAttribute: true,
                    isConfigurationParameterAttribute: false,
                    displayName: "Auto Sweep Time",
                    tag: AttributeTag.SEM_SweepTime_Auto.ToString(),
                    folder: MeasurementFolder,
                    stateChecker: new DefaultStateChecker(),
                    defaultValue: true),
                AttributeFactory.CreateDoubleAttribute(
                    accessType: AttributeAccess.ReadWrite,
                    updateBehavior: UpdateBehavior.Reinitiate,
                    attributeIdentifer: 3178534,
                    new Dictionary<string, int> { ["LTESignal"] = 0 },
                    isPerLaneAttribute: true,
                    isConfigurationParameterAttribute: false,
                    displayName: "Sweep Time",
                    tag: AttributeTag.SEM_SweepTime_Interval.ToString(),
                    folder: MeasurementFolder,
                    stateChecker: new SweepTimeStateChecker(AttributeTag.SEM_SweepTime_Auto.ToString()),
                    defaultValue: .001,
                    unitsChecker: new DefaultMetricUnitsChecker(Units.Seconds),
                    rangeChecker: new DefaultDoubleRangeChecker(double.Epsilon, double.PositiveInfinity),
                    formatter: new SecondsFormatter()),
                AttributeFactory.CreateBooleanEnumAttribute(
                    accessType: AttributeAccess.ReadWrite,
                    updateBehavior: UpdateBehavior.Reinitiate,
                    attributeIdentifer: 3178527,
                    new Dictionary<string, int> { ["LTESignal"] = 0 },
                    isPerLaneAttribute: true,
                    isConfigurationParameterAttribute: false,
                    displayName: "Averaging Enabled",
                    tag: AttributeTag.SEM_Averaging_Enabled.ToString(),
                    folder: MeasurementFolder,
                    stateChecker: new DefaultStateChecker(),
                    defaultValue: false),
                AttributeFactory.CreateIntegerAttribute(
                    accessType: AttributeAccess.ReadWrite,
                    updateBehavior: UpdateBehavior.Reinitiate,
                    attributeIdentifer: 3178526,
                    new Dictionary<string, int> { ["LTESignal"] = 0 },
                    isPerLaneAttribute: true,
                    isConfigurationParameterAttribute: false,
                    displayName: "Averaging Count",
                    tag: AttributeTag.SEM_Averaging_Count.ToString(),
                    folder: MeasurementFolder,
                    stateChecker: new DefaultStateChecker(),
                    defaultValue: 10,
                    unitsChecker: new DefaultMetricUnitsChecker(Units.None),
                    rangeChecker: new DefaultIntegerRangeChecker(1, int.MaxValue)),
                AttributeFactory.CreateEnumAttribute<long>(
                    accessType: AttributeAccess.ReadWrite,
                    updateBehavior: UpdateBehavior.Reinitiate,
                    attributeIdentifer: 3178529,
                    new Dictionary<string, int> { ["LTESignal"] = 0 },
                    isPerLaneAttribute: true,
                    isConfigurationParameterAttribute: false,
                    displayName: "Averaging Type",
                    tag: AttributeTag.SEM_Averaging_Type.ToString(),
                    folder: MeasurementFolder,
                    stateChecker: new DefaultStateChecker(),
                    possibleValues: new Dictionary<long, string>
                    {
                        [0] = "RMS",
                        [1] = "Log",
                        [2] = "Scalar",
                        [3] = "Max",
                        [4] = "Min"
                    },
                    defaultValue: 0),
                AttributeFactory.CreateEnumAttribute<long>(
                    accessType: AttributeAccess.ReadWrite,
                    updateBehavior: UpdateBehavior.Reinitiate,
                    attributeIdentifer: 3178583,
                    new Dictionary<string, int> { ["LTESignal"] = 0 },
                    isPerLaneAttribute: true,
                    isConfigurationParameterAttribute: false,
                    displayName: "Amplitude Correction Type",
                    tag: AttributeTag.SEM_AmplitudeCorrectionType.ToString(),
                    folder: MeasurementFolder,
                    stateChecker: new DefaultStateChecker(),
                    possibleValues: new Dictionary<long, string>
                    {
                        [0] = "RF Center Frequency",
                        [1] = "Spectrum Frequency Bin"
                    },
                    defaultValue: 0),
                AttributeFactory.CreateBooleanAttribute(
                    accessType: AttributeAccess.ReadWrite,
                    updateBehavior: UpdateBehavior.Reinitiate,
                    attributeIdentifer: 3178535,
                    new Dictionary<string, int> { ["LTESignal"] = 0 },
                    isPerLaneAttribute: true,
                    isConfigurationParameterAttribute: false,
                    displayName: "All Traces Enabled",
                    tag: AttributeTag.SEM_AllTracesEnabled.ToString(),
                    folder: MeasurementFolder,
                    stateChecker: new DefaultStateChecker(),
                    defaultValue: true,
                    obsolete: true),
                AttributeFactory.CreateIntegerAttribute(
                    accessType: AttributeAccess.ReadWrite,
                    updateBehavior: UpdateBehavior.Reinitiate,
                    attributeIdentifer: 3178525,
                    new Dictionary<string, int> { ["LTESignal"] = 0 },
                    isPerLaneAttribute: true,
                    isConfigurationParameterAttribute: false,
                    displayName: "Number of Analysis Threads",
                    tag: AttributeTag.SEM_NumberofAnalysisThreads.ToString(),
                    folder: MeasurementFolder,
                    stateChecker: new DefaultStateChecker(),
                    defaultValue: 1,
                    unitsChecker: new DefaultMetricUnitsChecker(Units.None),
                    rangeChecker: new DefaultIntegerRangeChecker(1, 10)),
            };
            // Measurement.CreateAttributes searches this same instance for the enabled attribute
            // and then returns it unchanged. The order and contents built here therefore reach its
            // caller as they are.
            return attributes;
        }
    }
}
