/*
 * Builds the list of driver attribute descriptors for the LTE modulation accuracy measurement,
 * each made by an AttributeFactory call and returned as one sequence. The shared MeasurementFolder
 * constant groups every entry, and each entry carries its own seven-digit number, a display name,
 * and an AttributeTag string as its key. Plain entries get a DefaultStateChecker, while
 * Multicarrier Time Sync Mode gets an AutoAttributeStateChecker keyed to the tag of its companion
 * Auto entry. Numeric entries add a units checker and a range checker, and enum entries add a
 * value-to-label map and a starting value taken from that map.
 */
using System.Collections.Generic;
using NationalInstruments.InstrumentFramework;
using NationalInstruments.InstrumentFramework.RFSigAn;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;

namespace NationalInstruments.InstrumentFramework.RFmx.Lte.ModAcc.Internal
{
    /// <summary>
    /// Holds the fixed set of modulation accuracy settings. Every setting is read-write, has no
    /// update behavior, and uses the "LTESignal" mapping to 0.
    /// </summary>
    internal static class MeasurementAttributes
    {
        /// <summary>
        /// Every entry below passes this string as its folder, so renaming it moves all of them
        /// together and no entry can end up in a different folder.
        /// </summary>
        private const string MeasurementFolder = "Modulation Accuracy";

        /// <summary>
        /// Builds a fresh list on every call with no caching, so callers may change what they get
        /// without affecting later calls. Each entry gets its own new dictionary and checker
        /// objects, so no two descriptors share them. The returned sequence keeps the order of the
        /// Add calls.
        /// </summary>
        public static IEnumerable<IDriverAttribute> CreateMeasurementAttributes()
        {
            // A List is used so entries can be appended one by one. It is handed back as
            // IEnumerable, which keeps the public signature independent of the collection type.
            var attributes = new List<IDriverAttribute>();
            // The enable switch for the measurement as a whole is the only entry made with the
            // measurement-enabled factory. It is the only one that takes its identifier and
            // display name from the Measurement class instead of literals.
            attributes.Add(AttributeFactory.CreateMeasurementEnabledAttribute(
                AttributeAccess.ReadWrite,
                AttributeFactory.NoUpdateBehavior,
                Measurement.MeasurementEnabledAttributeIdentifier,
                3162125,
                new Dictionary<string, int> {{"LTESignal", 0}},
                true,
                false,
                Measurement.MeasurementName,
                AttributeTag.ModAcc_MeasurementEnabled.ToString(),
                MeasurementFolder,
                new DefaultStateChecker(),
                true));

       // In this and the other boolean-enum entries, the first of the two trailing booleans is
       // false here and in most of them. The last one is true in every one of them.
       attributes.Add(AttributeFactory.CreateBooleanEnumAttribute(
                AttributeAccess.ReadWrite,
                AttributeFactory.NoUpdateBehavior,
                3162114,
                new Dictionary<string, int> {{"LTESignal", 0}},
                true,
                false,
                "Multicarrier Filter Enabled",
                AttributeTag.ModAcc_MulticarrierFilterEnabled.ToString(),
                MeasurementFolder,
                new DefaultStateChecker(),
                false,
                true));

        // The Auto entry added next carries this entry's number, 3162238. This entry's
        // AutoAttributeStateChecker names that Auto entry's tag, with false as its second
        // argument. The two are linked only through that tag string, so renaming either
        // AttributeTag value breaks the link.
        attributes.Add(AttributeFactory.CreateEnumAttribute<long>(
                AttributeAccess.ReadWrite,
                AttributeFactory.NoUpdateBehavior,
                3162238,
                new Dictionary<string, int> {{"LTESignal", 0}},
                true,
                false,
                "Multicarrier Time Sync Mode",
                AttributeTag.ModAcc_MulticarrierTimeSyncMode.ToString(),
                MeasurementFolder,
                new AutoAttributeStateChecker(AttributeTag.ModAcc_Auto_MulticarrierTimeSyncMode.ToString(), false),
                new Dictionary<long, string> { { 0L, "Common" },
                                           { 1L, "Per Carrier" }},
                0L,
                true,
                false));

        // The Auto factory takes its number near the end rather than after the update behavior,
        // and gets no value map. Here it receives 3162238, the same number as the entry above,
        // which pairs the two.
        attributes.Add(AttributeFactory.CreateAutoAttribute(
                AttributeAccess.ReadWrite,
                AttributeFactory.NoUpdateBehavior,
                new Dictionary<string, int> {{"LTESignal", 0}},
                "Auto Multicarrier Time Sync Mode",
                AttributeTag.ModAcc_Auto_MulticarrierTimeSyncMode.ToString(),
                MeasurementFolder,
                new DefaultStateChecker(),
                3162238,
                true));

        // Three modes, with starting value 1L, which maps to "Slot". Adding a mode means a new key
        // in this map, and the starting value must stay one of its keys.
        attributes.Add(AttributeFactory.CreateEnumAttribute<long>(
                AttributeAccess.ReadWrite,
                AttributeFactory.NoUpdateBehavior,
                3162115,
                new Dictionary<string, int> {{"LTESignal", 0}},
                true,
                false,
                "Synchronization Mode",
                AttributeTag.ModAcc_SynchronizationMode.ToString(),
                MeasurementFolder,
                new DefaultStateChecker(),
                new Dictionary<long, string> { { 0L, "Frame" },
                                           { 1L, "Slot" },
                                           { 2L, "Marker" }},
                1L,
                true,
                false));

        // Integer entries take their starting value, a units checker and a range checker in that
        // order. Here the start is 0L samples within 0 to int.MaxValue, so zero is accepted and
        // negative values are not.
        attributes.Add(AttributeFactory.CreateIntegerAttribute(
                AttributeAccess.ReadWrite,
                AttributeFactory.NoUpdateBehavior,
                3162116,
                new Dictionary<string, int> {{"LTESignal", 0}},
                true,
                false,
                "Measurement Offset",
                AttributeTag.ModAcc_MeasurementOffset.ToString(),
                MeasurementFolder,
                new DefaultStateChecker(),
                0L,
                new DefaultMetricUnitsChecker(Units.Samples),
                new DefaultIntegerRangeChecker(0L, int.MaxValue),
                true));

        // Unlike the offset above, the lower bound is 1L. A zero-length measurement is rejected,
        // and the starting value 1L sits right on that bound.
        attributes.Add(AttributeFactory.CreateIntegerAttribute(
                AttributeAccess.ReadWrite,
                AttributeFactory.NoUpdateBehavior,
                3162117,
                new Dictionary<string, int> {{"LTESignal", 0}},
                true,
                false,
                "Measurement Length",
                AttributeTag.ModAcc_MeasurementLength.ToString(),
                MeasurementFolder,
                new DefaultStateChecker(),
                1L,
                new DefaultMetricUnitsChecker(Units.Samples),
                new DefaultIntegerRangeChecker(1L, int.MaxValue),
                true));

        // Takes the same false-then-true trailing pair as the Multicarrier Filter Enabled entry.
        attributes.Add(AttributeFactory.CreateBooleanEnumAttribute(
                AttributeAccess.ReadWrite,
                AttributeFactory.NoUpdateBehavior,
                3162166,
                new Dictionary<string, int> {{"LTESignal", 0}},
                true,
                false,
                "Spectrum Inverted",
                AttributeTag.ModAcc_SpectrumInverted.ToString(),
                MeasurementFolder,
                new DefaultStateChecker(),
                false,
                true));

        // Starts at 1L, which maps to "Reference+Data" rather than "Reference". The starting value
        // is a key, so reordering the labels without changing it would change which option is
        // selected first.
        attributes.Add(AttributeFactory.CreateEnumAttribute<long>(
                AttributeAccess.ReadWrite,
                AttributeFactory.NoUpdateBehavior,
                3162167,
                new Dictionary<string, int> {{"LTESignal", 0}},
                true,
                false,
                "Channel Estimation Type",
                AttributeTag.ModAcc_ChannelEstimationType.ToString(),
                MeasurementFolder,
                new DefaultStateChecker(),
                new Dictionary<long, string> { { 0L, "Reference" },
                                           { 1L, "Reference+Data" }},
                1L,
                true,
                false));

       // Starts at 0L, "Percentage", with "dB" as the other choice. Whatever reads EVM results has
       // to honor this unit choice.
       attributes.Add(AttributeFactory.CreateEnumAttribute<long>(
                AttributeAccess.ReadWrite,
                AttributeFactory.NoUpdateBehavior,
                3162118,
                new Dictionary<string, int> {{"LTESignal", 0}},
                true,
                false,
                "EVM Unit",
                AttributeTag.ModAcc_EVMUnit.ToString(),
                MeasurementFolder,
                new DefaultStateChecker(),
                new Dictionary<long, string> { { 0L, "Percentage" },
                                           { 1L, "dB" }},
                0L,
                true,
                false));

        // The display names "Type", "Offset" and "Length" on this and the next two entries are
        // short. Only the AttributeTag values, which carry the FFTWindow prefix, tell them apart
        // from other settings with the same names. Starting value 1L selects "Custom".
        attributes.Add(AttributeFactory.CreateEnumAttribute<long>(
                AttributeAccess.ReadWrite,
                AttributeFactory.NoUpdateBehavior,
                3162168,
                new Dictionary<string, int> {{"LTESignal", 0}},
                true,
                false,
                "Type",
                AttributeTag.ModAcc_FFTWindowType.ToString(),
                MeasurementFolder,
                new DefaultStateChecker(),
                new Dictionary<long, string> { { 0L, "3GPP" },
                                           { 1L, "Custom" }},
                1L,
                true,
                false));

        // Double entries add two more arguments after the range checker, 2 and a formatting mode,
        // on top of the integer entries' list. The start of 50 percent sits midway in the 0 to 100
        // range.
        attributes.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.ReadWrite,
                AttributeFactory.NoUpdateBehavior,
                3162119,
                new Dictionary<string, int> {{"LTESignal", 0}},
                true,
                false,
                "Offset",
                AttributeTag.ModAcc_FFTWindowOffset.ToString(),
                MeasurementFolder,
                new DefaultStateChecker(),
                50d,
                new DefaultMetricUnitsChecker(Units.Percent),
                new DefaultDoubleRangeChecker(0d, 100d),
                2,
                DoubleFormattingMode.CoercionFormatSpecifier,
                true));

        // Both the starting value and the lower bound are -1d, so -1 is accepted while anything
        // between -1 and 0 exclusive is also inside the range. Values up to 100 percent pass the
        // checker.
        attributes.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.ReadWrite,
                AttributeFactory.NoUpdateBehavior,
                3162169,
                new Dictionary<string, int> {{"LTESignal", 0}},
                true,
                false,
                "Length",
                AttributeTag.ModAcc_FFTWindowLength.ToString(),
                MeasurementFolder,
                new DefaultStateChecker(),
                -1d,
                new DefaultMetricUnitsChecker(Units.Percent),
                new DefaultDoubleRangeChecker(-1d, 100d),
                2,
                DoubleFormattingMode.CoercionFormatSpecifier,
                true));

        // This is the only boolean-enum entry in the first half that passes true as the first
        // trailing boolean. The others around it pass false.
        attributes.Add(AttributeFactory.CreateBooleanEnumAttribute(
                AttributeAccess.ReadWrite,
                AttributeFactory.NoUpdateBehavior,
                3162121,
                new Dictionary<string, int> {{"LTESignal", 0}},
                true,
                false,
                "Common Clock Source Enabled",
                AttributeTag.ModAcc_CommonClockSourceEnabled.ToString(),
                MeasurementFolder,
                new DefaultStateChecker(),
                true,
                true));

        // Uses the false-then-true trailing pair like most boolean-enum entries.
        attributes.Add(AttributeFactory.CreateBooleanEnumAttribute(
                AttributeAccess.ReadWrite,
                AttributeFactory.NoUpdateBehavior,
                3162162,
                new Dictionary<string, int> {{"LTESignal", 0}},
                true,
                false,
                "EVM with Exclusion Period Enabled",
                AttributeTag.ModAcc_EVMwithExclusionPeriodEnabled.ToString(),
                MeasurementFolder,
                new DefaultStateChecker(),
                false,
                true));

        // Two conditions, starting at 0L, "Normal".
        attributes.Add(AttributeFactory.CreateEnumAttribute<long>(
                AttributeAccess.ReadWrite,
                AttributeFactory.NoUpdateBehavior,
                3162120,
                new Dictionary<string, int> {{"LTESignal", 0}},
                true,
                false,
                "Spectral Flatness Condition",
                AttributeTag.ModAcc_SpectralFlatnessCondition.ToString(),
                MeasurementFolder,
                new DefaultStateChecker(),
                new Dictionary<long, string> { { 0L, "Normal" },
                                           { 1L, "Extreme" }},
                0L,
                true,
                false));

        // The labels name release ranges, and the starting value 0L selects "Release 8-10". A new
        // range would need a new key, with the starting value kept to an existing one.
        attributes.Add(AttributeFactory.CreateEnumAttribute<long>(
                AttributeAccess.ReadWrite,
                AttributeFactory.NoUpdateBehavior,
                3162225,
                new Dictionary<string, int> {{"LTESignal", 0}},
                true,
                false,
                "In-Band Emission Mask Type",
                AttributeTag.ModAcc_InBandEmissionMaskType.ToString(),
                MeasurementFolder,
                new DefaultStateChecker(),
                new Dictionary<long, string> { { 0L, "Release 8-10" },
                                           { 1L, "Release 11 Onwards" }},
                0L,
                true,
                false));

        // Added before Averaging Count but not linked to it. Both use the plain
        // DefaultStateChecker, so nothing shown makes the count depend on this switch.
        attributes.Add(AttributeFactory.CreateBooleanEnumAttribute(
                AttributeAccess.ReadWrite,
                AttributeFactory.NoUpdateBehavior,
                3162122,
                new Dictionary<string, int> {{"LTESignal", 0}},
                true,
                false,
                "Averaging Enabled",
                AttributeTag.ModAcc_Averaging_Enabled.ToString(),
                MeasurementFolder,
                new DefaultStateChecker(),
                false,
                true));

        // Starts at 10 with no units, within 1 to int.MaxValue. A count of 0 is rejected, so
        // averaging always covers at least one pass when enabled.
        attributes.Add(AttributeFactory.CreateIntegerAttribute(
                AttributeAccess.ReadWrite,
                AttributeFactory.NoUpdateBehavior,
                3162123,
                new Dictionary<string, int> {{"LTESignal", 0}},
                true,
                false,
                "Averaging Count",
                AttributeTag.ModAcc_Averaging_Count.ToString(),
                MeasurementFolder,
                new DefaultStateChecker(),
                10L,
                new DefaultMetricUnitsChecker(Units.None),
                new DefaultIntegerRangeChecker(1L, int.MaxValue),
                true));

        // The only entry made with the plain Boolean factory rather than the boolean-enum one.
        // Both trailing booleans are true.
        attributes.Add(AttributeFactory.CreateBooleanAttribute(
                AttributeAccess.ReadWrite,
                AttributeFactory.NoUpdateBehavior,
                3162125,
                new Dictionary<string, int> {{"LTESignal", 0}},
                true,
                false,
                "All Traces Enabled",
                AttributeTag.ModAcc_AllTracesEnabled.ToString(),
                MeasurementFolder,
                new DefaultStateChecker(),
                true,
                true));

        // The tightest integer range here: 1 to 10, starting at 1. A value of 11 or 0 fails the
        // range checker.
        attributes.Add(AttributeFactory.CreateIntegerAttribute(
                AttributeAccess.ReadWrite,
                AttributeFactory.NoUpdateBehavior,
                3162126,
                new Dictionary<string, int> {{"LTESignal", 0}},
                true,
                false,
                "Num Analysis Threads",
                AttributeTag.ModAcc_NumberofAnalysisThreads.ToString(),
                MeasurementFolder,
                new DefaultStateChecker(),
                1L,
                new DefaultMetricUnitsChecker(Units.None),
                new DefaultIntegerRangeChecker(1L, 10L),
                true));

        // Three intervals. The starting value 2L selects "Measurement Length", the last key,
        // unlike most enums here, which start at 0L or 1L.
        attributes.Add(AttributeFactory.CreateEnumAttribute<long>(
                AttributeAccess.ReadWrite,
                AttributeFactory.NoUpdateBehavior,
                3162239,
                new Dictionary<string, int> {{"LTESignal", 0}},
                true,
                false,
                "Pre-FFT Error Estimation Interval",
                AttributeTag.ModAcc_PreFftErrorEstimationInterval.ToString(),
                MeasurementFolder,
                new DefaultStateChecker(),
                new Dictionary<long, string> { { 0L, "Slot" },
                                           { 1L, "Subframe" },
                                           { 2L, "Measurement Length" }},
                2L,
                true,
                false));

        // Passes true as the first trailing boolean, like Common Clock Source Enabled. The
        // tracking entries that follow pass false.
        attributes.Add(AttributeFactory.CreateBooleanEnumAttribute(
                AttributeAccess.ReadWrite,
                AttributeFactory.NoUpdateBehavior,
                3162240,
                new Dictionary<string, int> {{"LTESignal", 0}},
                true,
                false,
                "Symbol Clock Error Estimation Enabled",
                AttributeTag.ModAcc_SymbolClockErrorEstimationEnabled.ToString(),
                MeasurementFolder,
                new DefaultStateChecker(),
                true,
                true));

        // Timing and phase tracking are separate entries with identical arguments apart from
        // number, name and tag. Both pass false as the first trailing boolean.
        attributes.Add(AttributeFactory.CreateBooleanEnumAttribute(
                AttributeAccess.ReadWrite,
                AttributeFactory.NoUpdateBehavior,
                3162241,
                new Dictionary<string, int> {{"LTESignal", 0}},
                true,
                false,
                "Timing Tracking Enabled",
                AttributeTag.ModAcc_TimingTrackingEnabled.ToString(),
                MeasurementFolder,
                new DefaultStateChecker(),
                false,
                true));

        attributes.Add(AttributeFactory.CreateBooleanEnumAttribute(
                AttributeAccess.ReadWrite,
                AttributeFactory.NoUpdateBehavior,
                3162242,
                new Dictionary<string, int> {{"LTESignal", 0}},
                true,
                false,
                "Phase Tracking Enabled",
                AttributeTag.ModAcc_PhaseTrackingEnabled.ToString(),
                MeasurementFolder,
                new DefaultStateChecker(),
                false,
                true));

        // This entry and the next five share the IQImpairments tag prefix. Their numbers run
        // consecutively from 3162233 to 3162237, continuing below into 3162238 used by the Auto
        // pair above.
        attributes.Add(AttributeFactory.CreateBooleanEnumAttribute(
                AttributeAccess.ReadWrite,
                AttributeFactory.NoUpdateBehavior,
                3162233,
                new Dictionary<string, int> {{"LTESignal", 0}},
                true,
                false,
                "I/Q Origin Offset Estimation Enabled",
                AttributeTag.ModAcc_IQImpairments_OriginOffsetEstimationEnabled.ToString(),
                MeasurementFolder,
                new DefaultStateChecker(),
                true,
                true));

        // Like the origin offset entry, it passes true as the first trailing boolean. The three
        // correction entries that follow pass false.
        attributes.Add(AttributeFactory.CreateBooleanEnumAttribute(
                AttributeAccess.ReadWrite,
                AttributeFactory.NoUpdateBehavior,
                3162234,
                new Dictionary<string, int> {{"LTESignal", 0}},
                true,
                false,
                "I/Q Mismatch Estimation Enabled",
                AttributeTag.ModAcc_IQImpairments_MismatchEstimationEnabled.ToString(),
                MeasurementFolder,
                new DefaultStateChecker(),
                true,
                true));

        // Gain imbalance, quadrature error and timing skew corrections are three separate entries
        // with the same false-then-true trailing pair. Each can be set on its own.
        attributes.Add(AttributeFactory.CreateBooleanEnumAttribute(
                AttributeAccess.ReadWrite,
                AttributeFactory.NoUpdateBehavior,
                3162235,
                new Dictionary<string, int> {{"LTESignal", 0}},
                true,
                false,
                "I/Q Gain Imbalance Correction Enabled",
                AttributeTag.ModAcc_IQImpairments_GainImbalanceCorrectionEnabled.ToString(),
                MeasurementFolder,
                new DefaultStateChecker(),
                false,
                true));

        attributes.Add(AttributeFactory.CreateBooleanEnumAttribute(
                AttributeAccess.ReadWrite,
                AttributeFactory.NoUpdateBehavior,
                3162236,
                new Dictionary<string, int> {{"LTESignal", 0}},
                true,
                false,
                "I/Q Quadrature Error Correction Enabled",
                AttributeTag.ModAcc_IQImpairments_QuadratureErrorCorrectionEnabled.ToString(),
                MeasurementFolder,
                new DefaultStateChecker(),
                false,
                true));

        attributes.Add(AttributeFactory.CreateBooleanEnumAttribute(
                AttributeAccess.ReadWrite,
                AttributeFactory.NoUpdateBehavior,
                3162237,
                new Dictionary<string, int> {{"LTESignal", 0}},
                true,
                false,
                "I/Q Timing Skew Correction Enabled",
                AttributeTag.ModAcc_IQImpairments_TimingSkewCorrectionEnabled.ToString(),
                MeasurementFolder,
                new DefaultStateChecker(),
                false,
                true));

            // The list is returned in the order the entries were added. Changing the order of the
            // Add calls changes the order callers see.
            return attributes;
        }
    }
}
