/*
 * Builds the list of driver attribute descriptors for the LTE adjacent channel power (ACP)
 * measurement. CreateMeasurementAttributes makes each descriptor through a typed AttributeFactory
 * method (boolean, boolean-enum, enum, double or integer). Each call gets a display name, a tag
 * string, the shared folder name and a state checker. Where relevant it also gets a default value,
 * a unit checker, a range checker and a formatter. Several state checkers receive the tag strings
 * of other attributes in the same list, which links dependent settings to the settings that
 * control them. The only state shared between calls is the constant strings and the static FFT
 * overlap mode map, whose user-defined key is resolved once when the type initializes.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.InstrumentFramework;
using NationalInstruments.InstrumentFramework.RFSigAn;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;

namespace NationalInstruments.InstrumentFramework.RFmx.Lte.Acp.Internal
{
    /// <summary>
    /// Stateless apart from its static readonly fields, so CreateMeasurementAttributes can be
    /// called any number of times. Each call returns a fresh list with newly constructed selector
    /// dictionaries, enum maps and checkers. The one exception is the FFT overlap mode map, which
    /// is the same instance on every call.
    /// </summary>
    internal static class MeasurementAttributes
    {
        /// <summary>
        /// Every descriptor below passes this string as its folder, so all ACP settings are grouped
        /// together. Changing it moves the whole group at once.
        /// </summary>
        private const string MeasurementFolder = "Adjacent Channel Power";
        /// <summary>
        /// Used twice: as the display label for key 2 in the FFT overlap mode map, and as the
        /// search value that finds that key. Keeping both in one constant means a label change
        /// cannot make the lookup miss.
        /// </summary>
        private const string UserDefined = "User Defined";

        /// <summary>
        /// Maps the numeric enum values of FFT Overlap Mode to their display labels. It is a static
        /// field rather than an inline literal because _valueEnablingFftOverlapUserDefinedMode
        /// searches it by label. The FFT Overlap descriptor depends on that search result, so the
        /// map and the enabling value must come from the same source.
        /// </summary>
        private static readonly Dictionary<long, string> _fftOverlapModeSupportedEnumValuePair = new Dictionary<long, string>()
        {
            { 0, "Disabled" },
            { 1, "Automatic" },
            { 2, UserDefined }
        };

        /// <summary>
        /// Resolves the key whose label is "User Defined"; with the map as written that is 2. C#
        /// runs static field initializers in textual order, so this line must stay below the map
        /// declaration, or the map would still be null and the lookup would throw. If no label
        /// matched, FirstOrDefault would return the default pair and this field would be 0, which
        /// is the key labelled "Disabled".
        /// </summary>
        private static readonly long _valueEnablingFftOverlapUserDefinedMode = _fftOverlapModeSupportedEnumValuePair.FirstOrDefault(x => x.Value.Equals(UserDefined)).Key;

        /// <summary>
        /// Returns the descriptors in the order they are added. Every one is ReadWrite, uses
        /// UpdateBehavior.None, does not perform an acquisition, and uses a selector map with the
        /// single entry "LTESignal" -&gt; 0 together with selectorForSingleNamedInstance: true.
        /// </summary>
        public static IEnumerable<IDriverAttribute> CreateMeasurementAttributes()
        {
            // A new list is built on each call, so callers may change the returned collection
            // without affecting later calls.
            List<IDriverAttribute> acpMeasurementAttributes = new List<IDriverAttribute>();
            // The measurement's on/off switch. Unlike the other descriptors, its identifier and
            // display name come from the Measurement type's constants rather than literals here.
            // This keeps them consistent with whatever else in the program refers to the same
            // measurement.
            acpMeasurementAttributes.Add(AttributeFactory.CreateMeasurementEnabledAttribute(AttributeAccess.ReadWrite,
                                                                                           UpdateBehavior.None,
                                                                                           Measurement.MeasurementEnabledAttributeIdentifier,
                                                                                           3149857,
                                                                                           new Dictionary<string, int> { { "LTESignal", 0 } },
                                                                                           selectorForSingleNamedInstance: true,
                                                                                           performAcquisition: false,
                                                                                           Measurement.MeasurementName,
                                                                                           AttributeTag.ACP_MeasurementEnabled.ToString(),
                                                                                           MeasurementFolder,
                                                                                           new DefaultStateChecker(),
                                                                                           true));
            // Boolean-enum descriptor with no explicit default or range; the factory's
            // boolean-enum form supplies the value set. It is marked part of the minimum
            // initialized set, as most descriptors here are.
            acpMeasurementAttributes.Add(AttributeFactory.CreateBooleanEnumAttribute(AttributeAccess.ReadWrite,
                                                                                     UpdateBehavior.None,
                                                                                     3149892,
                                                                                     new Dictionary<string, int> { { "LTESignal", 0 } },
                                                                                     selectorForSingleNamedInstance: true,
                                                                                     performAcquisition: false,
                                                                                     "Configurable Number of Offsets Enabled",
                                                                                     AttributeTag.ACP_Offset_ConfigurableNumberofOffsetsEnabled.ToString(),
                                                                                     MeasurementFolder,
                                                                                     new DefaultStateChecker(),
                                                                                     isInitializedMinimumSetOfAttributes: true));
            // Enum descriptor: the map gives key -> label, and the following 0 is the default key,
            // so a new configuration starts at "Auto". Any key outside 0-2 has no label in this
            // map.
            acpMeasurementAttributes.Add(AttributeFactory.CreateEnumAttribute<long>(AttributeAccess.ReadWrite,
                                                                                    UpdateBehavior.None,
                                                                                    3149891,
                                                                                    new Dictionary<string, int> { { "LTESignal", 0 } },
                                                                                    selectorForSingleNamedInstance: true,
                                                                                    performAcquisition: false,
                                                                                    "EUTRA Offset Definition",
                                                                                    AttributeTag.ACP_Offset_EUTRAOffsetDefinition.ToString(),
                                                                                    MeasurementFolder,
                                                                                    new DefaultStateChecker(),
                                                                                    new Dictionary<long, string>
                                                                                    {
                                                                                        { 0, "Auto" },
                                                                                        { 1, "Closest" },
                                                                                        { 2, "Composite" }
                                                                                    },
                                                                                    0,
                                                                                    isInitializedMinimumSetOfAttributes: true));

            // Auto RBW flag. Its tag string is passed to the RBW state checker below, so the RBW
            // value's state is tied to this attribute. If this tag changes, both places change
            // together because both call AttributeTag.ACP_RBWFilter_AutoBandwidth.ToString().
            acpMeasurementAttributes.Add(AttributeFactory.CreateBooleanEnumAttribute(AttributeAccess.ReadWrite,
                                                                                     UpdateBehavior.None,
                                                                                     3149851,
                                                                                     new Dictionary<string, int> { { "LTESignal", 0 } },
                                                                                     selectorForSingleNamedInstance: true,
                                                                                     performAcquisition: false,
                                                                                     "Auto RBW",
                                                                                     AttributeTag.ACP_RBWFilter_AutoBandwidth.ToString(),
                                                                                     MeasurementFolder,
                                                                                     new DefaultStateChecker(),
                                                                                     isInitializedMinimumSetOfAttributes: true));
            // RBW in hertz, default 30e3 (30 kHz). The range checker allows 1 up to positive
            // infinity, so 0 and negative bandwidths are outside the range. The RBWStateChecker
            // receives the Auto RBW tag, which links this value's state to the flag above.
            // FrequencyFormatter controls how the value is displayed.
            acpMeasurementAttributes.Add(AttributeFactory.CreateDoubleAttribute(AttributeAccess.ReadWrite,
                                                                                UpdateBehavior.None,
                                                                                3149852,
                                                                                new Dictionary<string, int> { { "LTESignal", 0 } },
                                                                                selectorForSingleNamedInstance: true,
                                                                                performAcquisition: false,
                                                                                "RBW",
                                                                                AttributeTag.ACP_RBWFilter_Bandwidth.ToString(),
                                                                                MeasurementFolder,
                                                                                new RBWStateChecker(AttributeTag.ACP_RBWFilter_AutoBandwidth.ToString()),
                                                                                30e3,
                                                                                new DefaultMetricUnitsChecker(Units.Hertz),
                                                                                new DefaultDoubleRangeChecker(1, double.PositiveInfinity),
                                                                                new FrequencyFormatter(),
                                                                                isInitializedMinimumSetOfAttributes: true));
            // RBW filter shape as an enum; default key 0 selects "FFT Based". The three keys 0-2
            // are the only labelled values.
            acpMeasurementAttributes.Add(AttributeFactory.CreateEnumAttribute<long>(AttributeAccess.ReadWrite,
                                                                                    UpdateBehavior.None,
                                                                                    3149853,
                                                                                    new Dictionary<string, int> { { "LTESignal", 0 } },
                                                                                    selectorForSingleNamedInstance: true,
                                                                                    performAcquisition: false,
                                                                                    "RBW Filter Type",
                                                                                    AttributeTag.ACP_RBWFilter_Type.ToString(),
                                                                                    MeasurementFolder,
                                                                                    new DefaultStateChecker(),
                                                                                    new Dictionary<long, string>
                                                                                    {
                                                                                        { 0, "FFT Based" },
                                                                                        { 1, "Gaussian" },
                                                                                        { 2, "Flat" }
                                                                                    },
                                                                                    0,
                                                                                    isInitializedMinimumSetOfAttributes: true));
            // Auto Sweep Time flag. Its tag is handed to the SweepTimeStateChecker of the next
            // descriptor, pairing the two in the same way as Auto RBW and RBW.
            acpMeasurementAttributes.Add(AttributeFactory.CreateBooleanEnumAttribute(AttributeAccess.ReadWrite,
                                                                                     UpdateBehavior.None,
                                                                                     3149854,
                                                                                     new Dictionary<string, int> { { "LTESignal", 0 } },
                                                                                     selectorForSingleNamedInstance: true,
                                                                                     performAcquisition: false,
                                                                                     "Auto Sweep Time",
                                                                                     AttributeTag.ACP_SweepTime_Auto.ToString(),
                                                                                     MeasurementFolder,
                                                                                     new DefaultStateChecker(),
                                                                                     isInitializedMinimumSetOfAttributes: true));
            // Sweep time in seconds, default 1e-3 (1 ms). The lower bound is double.Epsilon, the
            // smallest positive double, so 0 is outside the range while any positive time is
            // inside it. The state checker is given the Auto Sweep Time tag.
            acpMeasurementAttributes.Add(AttributeFactory.CreateDoubleAttribute(AttributeAccess.ReadWrite,
                                                                                UpdateBehavior.None,
                                                                                3149855,
                                                                                new Dictionary<string, int> { { "LTESignal", 0 } },
                                                                                selectorForSingleNamedInstance: true,
                                                                                performAcquisition: false,
                                                                                "Sweep Time",
                                                                                AttributeTag.ACP_SweepTime_Interval.ToString(),
                                                                                MeasurementFolder,
                                                                                new SweepTimeStateChecker(AttributeTag.ACP_SweepTime_Auto.ToString()),
                                                                                1e-3,
                                                                                new DefaultMetricUnitsChecker(Units.Second),
                                                                                new DefaultDoubleRangeChecker(double.Epsilon, double.PositiveInfinity),
                                                                                new SecondsFormatter(),
                                                                                isInitializedMinimumSetOfAttributes: true));

            // Measurement Method enum, default "Normal" (key 0). Its tag is passed to the state
            // checkers of IF Output Power Offset Auto, both IF output power offsets and Sequential
            // FFT Size. Those descriptors all depend on this attribute, so changing its tag or
            // keys affects all four.
            acpMeasurementAttributes.Add(AttributeFactory.CreateEnumAttribute<long>(AttributeAccess.ReadWrite,
                                                                                    UpdateBehavior.None,
                                                                                    3149842,
                                                                                    new Dictionary<string, int> { { "LTESignal", 0 } },
                                                                                    selectorForSingleNamedInstance: true,
                                                                                    performAcquisition: false,
                                                                                    "Measurement Method",
                                                                                    AttributeTag.ACP_MeasurementMethod.ToString(),
                                                                                    MeasurementFolder,
                                                                                    new DefaultStateChecker(),
                                                                                    new Dictionary<long, string>
                                                                                    {
                                                                                        { 0, "Normal" },
                                                                                        { 1, "Dynamic Range" },
                                                                                        { 2, "Sequential FFT" }
                                                                                    },
                                                                                    0,
                                                                                    isInitializedMinimumSetOfAttributes: true));
            // Noise compensation flag using SpectralNoiseCompensationStateChecker instead of the
            // default checker. It is the only descriptor that omits the
            // isInitializedMinimumSetOfAttributes argument, so the factory's own default for that
            // parameter applies.
            acpMeasurementAttributes.Add(AttributeFactory.CreateBooleanEnumAttribute(AttributeAccess.ReadWrite,
                                                                                     UpdateBehavior.None,
                                                                                     3149856,
                                                                                     new Dictionary<string, int> { { "LTESignal", 0 } },
                                                                                     selectorForSingleNamedInstance: true,
                                                                                     performAcquisition: false,
                                                                                     "Noise Compensation Enabled",
                                                                                     AttributeTag.ACP_NoiseCompensationEnabled.ToString(),
                                                                                     MeasurementFolder,
                                                                                     new SpectralNoiseCompensationStateChecker()));
            // The state comes from a CompositeStateChecker that combines the spectral noise
            // compensation checker with a visibility checker. The visibility checker is keyed on
            // the Noise Compensation Enabled tag and the value true, so this attribute's state
            // depends on both. Default key 0 is "Analyzer and Termination".
            acpMeasurementAttributes.Add(AttributeFactory.CreateEnumAttribute<long>(AttributeAccess.ReadWrite,
                                                                                    UpdateBehavior.None,
                                                                                    3149896,
                                                                                    new Dictionary<string, int> { { "LTESignal", 0 } },
                                                                                    selectorForSingleNamedInstance: true,
                                                                                    performAcquisition: false,
                                                                                    "Noise Compensation Type",
                                                                                    AttributeTag.ACP_NoiseCompensationType.ToString(),
                                                                                    MeasurementFolder,
                                                                                    new CompositeStateChecker(new SpectralNoiseCompensationStateChecker(),
                                                                                                              new AutoAttributeBasedVisibilityStateChecker(AttributeTag.ACP_NoiseCompensationEnabled.ToString(), true)),
                                                                                    new Dictionary<long, string>
                                                                                    {
                                                                                        { 0, "Analyzer and Termination" },
                                                                                        { 1, "Analyzer Only" }
                                                                                    },
                                                                                    0,
                                                                                    isInitializedMinimumSetOfAttributes: true));
            // Averaging flag. It is the only descriptor here that explicitly passes
            // isInitializedMinimumSetOfAttributes: false, so it is kept out of the minimum
            // initialized set while its Count and Type siblings are in it.
            acpMeasurementAttributes.Add(AttributeFactory.CreateBooleanEnumAttribute(AttributeAccess.ReadWrite,
                                                                                     UpdateBehavior.None,
                                                                                     3149846,
                                                                                     new Dictionary<string, int> { { "LTESignal", 0 } },
                                                                                     selectorForSingleNamedInstance: true,
                                                                                     performAcquisition: false,
                                                                                     "Averaging Enabled",
                                                                                     AttributeTag.ACP_Averaging_Enabled.ToString(),
                                                                                     MeasurementFolder,
                                                                                     new DefaultStateChecker(),
                                                                                     isInitializedMinimumSetOfAttributes: false));
            // Number of averages, default 10. The range is 1 to int.MaxValue, so 0 and negative
            // counts are outside it. Units.None marks the value as a plain count.
            acpMeasurementAttributes.Add(AttributeFactory.CreateIntegerAttribute(AttributeAccess.ReadWrite,
                                                                                 UpdateBehavior.None,
                                                                                 3149845,
                                                                                 new Dictionary<string, int> { { "LTESignal", 0 } },
                                                                                 selectorForSingleNamedInstance: true,
                                                                                 performAcquisition: false,
                                                                                 "Averaging Count",
                                                                                 AttributeTag.ACP_Averaging_Count.ToString(),
                                                                                 MeasurementFolder,
                                                                                 new DefaultStateChecker(),
                                                                                 defaultValue: 10,
                                                                                 new DefaultMetricUnitsChecker(Units.None),
                                                                                 new DefaultIntegerRangeChecker(1, int.MaxValue),
                                                                                 isInitializedMinimumSetOfAttributes: true));
            // Averaging mode with five labelled keys, 0-4; default 0 is "RMS". Adding a mode means
            // adding a key/label pair here.
            acpMeasurementAttributes.Add(AttributeFactory.CreateEnumAttribute<long>(AttributeAccess.ReadWrite,
                                                                                    UpdateBehavior.None,
                                                                                    3149848,
                                                                                    new Dictionary<string, int> { { "LTESignal", 0 } },
                                                                                    selectorForSingleNamedInstance: true,
                                                                                    performAcquisition: false,
                                                                                    "Averaging Type",
                                                                                    AttributeTag.ACP_Averaging_Type.ToString(),
                                                                                    MeasurementFolder,
                                                                                    new DefaultStateChecker(),
                                                                                    new Dictionary<long, string>
                                                                                    {
                                                                                        { 0, "RMS" },
                                                                                        { 1, "Log" },
                                                                                        { 2, "Scalar" },
                                                                                        { 3, "Max" },
                                                                                        { 4, "Min" }
                                                                                    },
                                                                                    0,
                                                                                    isInitializedMinimumSetOfAttributes: true));

            // Power units for results, default key 0 ("dBm"). Only keys 0 and 1 are labelled.
            acpMeasurementAttributes.Add(AttributeFactory.CreateEnumAttribute<long>(AttributeAccess.ReadWrite,
                                                                                    UpdateBehavior.None,
                                                                                    3149843,
                                                                                    new Dictionary<string, int> { { "LTESignal", 0 } },
                                                                                    selectorForSingleNamedInstance: true,
                                                                                    performAcquisition: false,
                                                                                    "Power Units",
                                                                                    AttributeTag.ACP_PowerUnits.ToString(),
                                                                                    MeasurementFolder,
                                                                                    new DefaultStateChecker(),
                                                                                    new Dictionary<long, string>
                                                                                    {
                                                                                        { 0, "dBm" },
                                                                                        { 1, "dBm/Hz" }
                                                                                    },
                                                                                    0,
                                                                                    isInitializedMinimumSetOfAttributes: true));
            // Auto flag for the IF output power offsets. Its checker receives the Measurement
            // Method tag, linking it to that attribute. Its own tag is in turn passed to the near
            // and far offset descriptors below, forming a two-level dependency chain.
            acpMeasurementAttributes.Add(AttributeFactory.CreateBooleanEnumAttribute(AttributeAccess.ReadWrite,
                                                                                     UpdateBehavior.None,
                                                                                     3149876,
                                                                                     new Dictionary<string, int> { { "LTESignal", 0 } },
                                                                                     selectorForSingleNamedInstance: true,
                                                                                     performAcquisition: false,
                                                                                     "IF Output Power Offset Auto",
                                                                                     AttributeTag.ACP_Advanced_IFOutputPowerOffsetAuto.ToString(),
                                                                                     MeasurementFolder,
                                                                                     new IFOutputPowerOffsetAutoStateChecker(AttributeTag.ACP_MeasurementMethod.ToString()),
                                                                                     isInitializedMinimumSetOfAttributes: true));

            // Near IF output power offset, default 10, in DecibelPerHertz units. The range checker
            // uses negative and positive infinity, so any finite value is in range. It is shown
            // with a fixed 2 decimal places, for example 10 displays as "10.00". Its checker takes
            // both the Measurement Method tag and the IF Output Power Offset Auto tag.
            acpMeasurementAttributes.Add(AttributeFactory.CreateDoubleAttribute(AttributeAccess.ReadWrite,
                                                                                UpdateBehavior.None,
                                                                                3149877,
                                                                                new Dictionary<string, int> { { "LTESignal", 0 } },
                                                                                selectorForSingleNamedInstance: true,
                                                                                performAcquisition: false,
                                                                                "Near IF Output Power Offset",
                                                                                AttributeTag.ACP_Advanced_NearIFOutputPowerOffset.ToString(),
                                                                                MeasurementFolder,
                                                                                new IFOutputPowerOffsetStateChecker(AttributeTag.ACP_MeasurementMethod.ToString(), AttributeTag.ACP_Advanced_IFOutputPowerOffsetAuto.ToString()),
                                                                                10,
                                                                                new DefaultMetricUnitsChecker(Units.DecibelPerHertz),
                                                                                new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                                                                                decimalPositions: 2,
                                                                                DoubleFormattingMode.FixedPrecision,
                                                                                isInitializedMinimumSetOfAttributes: true));

            // Same setup as the near offset, including the two-tag state checker, unbounded range
            // and 2-decimal fixed formatting, but with a default of 20. Any edit to one offset's
            // checker arguments usually needs the same edit here.
            acpMeasurementAttributes.Add(AttributeFactory.CreateDoubleAttribute(AttributeAccess.ReadWrite,
                                                                                UpdateBehavior.None,
                                                                                3149878,
                                                                                new Dictionary<string, int> { { "LTESignal", 0 } },
                                                                                selectorForSingleNamedInstance: true,
                                                                                performAcquisition: false,
                                                                                "Far IF Output Power Offset",
                                                                                AttributeTag.ACP_Advanced_FarIFOutputPowerOffset.ToString(),
                                                                                MeasurementFolder,
                                                                                new IFOutputPowerOffsetStateChecker(AttributeTag.ACP_MeasurementMethod.ToString(), AttributeTag.ACP_Advanced_IFOutputPowerOffsetAuto.ToString()),
                                                                                20,
                                                                                new DefaultMetricUnitsChecker(Units.DecibelPerHertz),
                                                                                new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                                                                                decimalPositions: 2,
                                                                                DoubleFormattingMode.FixedPrecision,
                                                                                isInitializedMinimumSetOfAttributes: true));
            // Sequential FFT size, default 512, with range 16 to int.MaxValue, so values below 16
            // are outside it. The checker is given only the Measurement Method tag, so this
            // descriptor's state follows that attribute.
            acpMeasurementAttributes.Add(AttributeFactory.CreateIntegerAttribute(AttributeAccess.ReadWrite,
                                                                                 UpdateBehavior.None,
                                                                                 3149889,
                                                                                 new Dictionary<string, int> { { "LTESignal", 0 } },
                                                                                 selectorForSingleNamedInstance: true,
                                                                                 performAcquisition: false,
                                                                                 "Sequential FFT Size",
                                                                                 AttributeTag.ACP_Advanced_SequentialFFTSize.ToString(),
                                                                                 MeasurementFolder,
                                                                                 new SequentialFFTSizeStateChecker(AttributeTag.ACP_MeasurementMethod.ToString()),
                                                                                 defaultValue: 512,
                                                                                 new DefaultMetricUnitsChecker(Units.None),
                                                                                 new DefaultIntegerRangeChecker(16, int.MaxValue),
                                                                                 isInitializedMinimumSetOfAttributes: true));
            // Amplitude correction type enum, default key 0 ("RF Center Frequency"). Only keys 0
            // and 1 are labelled.
            acpMeasurementAttributes.Add(AttributeFactory.CreateEnumAttribute<long>(AttributeAccess.ReadWrite,
                                                                                    UpdateBehavior.None,
                                                                                    3149888,
                                                                                    new Dictionary<string, int> { { "LTESignal", 0 } },
                                                                                    selectorForSingleNamedInstance: true,
                                                                                    performAcquisition: false,
                                                                                    "Amplitude Correction Type",
                                                                                    AttributeTag.ACP_AmplitudeCorrectionType.ToString(),
                                                                                    MeasurementFolder,
                                                                                    new DefaultStateChecker(),
                                                                                    new Dictionary<long, string>
                                                                                    {
                                                                                        { 0, "RF Center Frequency" },
                                                                                        { 1, "Spectrum Frequency Bin" }
                                                                                    },
                                                                                    0,
                                                                                    isInitializedMinimumSetOfAttributes: true));

            // Passes the shared static map instead of an inline dictionary, so its labels are the
            // same ones used to compute _valueEnablingFftOverlapUserDefinedMode. Default key 0 is
            // "Disabled".
            acpMeasurementAttributes.Add(AttributeFactory.CreateEnumAttribute<long>(AttributeAccess.ReadWrite,
                                                                                    UpdateBehavior.None,
                                                                                    3149893,
                                                                                    new Dictionary<string, int> { { "LTESignal", 0 } },
                                                                                    selectorForSingleNamedInstance: true,
                                                                                    performAcquisition: false,
                                                                                    "FFT Overlap Mode",
                                                                                    AttributeTag.ACP_FFT_OverlapMode.ToString(),
                                                                                    MeasurementFolder,
                                                                                    new DefaultStateChecker(),
                                                                                    _fftOverlapModeSupportedEnumValuePair,
                                                                                    0,
                                                                                    isInitializedMinimumSetOfAttributes: true));

            // FFT overlap percentage. The state checker is given the FFT Overlap Mode tag and
            // _valueEnablingFftOverlapUserDefinedMode (2 with the current map), which ties this
            // value to the "User Defined" mode. The range is 0 to 100 with default 0, and
            // PercentageFormatter handles display.
            acpMeasurementAttributes.Add(AttributeFactory.CreateDoubleAttribute(AttributeAccess.ReadWrite,
                                                                                UpdateBehavior.None,
                                                                                3149894,
                                                                                new Dictionary<string, int> { { "LTESignal", 0 } },
                                                                                selectorForSingleNamedInstance: true,
                                                                                performAcquisition: false,
                                                                                "FFT Overlap",
                                                                                AttributeTag.ACP_FFT_Overlap.ToString(),
                                                                                MeasurementFolder,
                                                                                new EnumValueBasedEnabledStateChecker<long>(AttributeTag.ACP_FFT_OverlapMode.ToString(), _valueEnablingFftOverlapUserDefinedMode),
                                                                                defaultValue: 0,
                                                                                new DefaultMetricUnitsChecker(Units.Percent),
                                                                                new DefaultDoubleRangeChecker(0, 100),
                                                                                new PercentageFormatter(),
                                                                                isInitializedMinimumSetOfAttributes: true));
            // Plain boolean descriptor (CreateBooleanAttribute, not the boolean-enum form used for
            // the other flags). It uses the default state checker and is part of the minimum
            // initialized set.
            acpMeasurementAttributes.Add(AttributeFactory.CreateBooleanAttribute(AttributeAccess.ReadWrite,
                                                                                 UpdateBehavior.None,
                                                                                 3149857,
                                                                                 new Dictionary<string, int> { { "LTESignal", 0 } },
                                                                                 selectorForSingleNamedInstance: true,
                                                                                 performAcquisition: false,
                                                                                 "All Traces Enabled",
                                                                                 AttributeTag.ACP_AllTracesEnabled.ToString(),
                                                                                 MeasurementFolder,
                                                                                 new DefaultStateChecker(),
                                                                                 isInitializedMinimumSetOfAttributes: true));
            // Analysis thread count, default 1. Unlike the other integer counts, it has a finite
            // upper bound: the range checker allows only 1 through 10.
            acpMeasurementAttributes.Add(AttributeFactory.CreateIntegerAttribute(AttributeAccess.ReadWrite,
                                                                                 UpdateBehavior.None,
                                                                                 3149844,
                                                                                 new Dictionary<string, int> { { "LTESignal", 0 } },
                                                                                 selectorForSingleNamedInstance: true,
                                                                                 performAcquisition: false,
                                                                                 "Number of Analysis Threads",
                                                                                 AttributeTag.ACP_NumberofAnalysisThreads.ToString(),
                                                                                 MeasurementFolder,
                                                                                 new DefaultStateChecker(),
                                                                                 defaultValue: 1,
                                                                                 new DefaultMetricUnitsChecker(Units.None),
                                                                                 new DefaultIntegerRangeChecker(1, 10),
                                                                                 isInitializedMinimumSetOfAttributes: true));
            // Returns the list typed as IEnumerable<IDriverAttribute>; the elements keep the order
            // in which they were added above.
            return acpMeasurementAttributes;
        }
    }
}
