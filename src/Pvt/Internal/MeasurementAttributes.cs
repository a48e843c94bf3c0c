/*
 * Builds the eight read-write settings of the power-versus-time measurement, all placed in the
 * "Power vs Time" folder. Each one carries the same single "LTESignal" to 0 mapping and a default
 * state checker. The enabled attribute takes its identifier and display name from Measurement, and
 * its tag is the string Measurement.CreateAttributes searches for. The numeric settings attach
 * unit and range checkers, and the enum settings map stored long values to display strings. The
 * list is returned in creation order, but callers find entries by tag.
 */
using NationalInstruments.InstrumentFramework.RFSigAn;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using static NationalInstruments.InstrumentFramework.RFmx.Lte.Pvt.Internal.Measurement;
using System.Collections.Generic;

namespace NationalInstruments.InstrumentFramework.RFmx.Lte.Pvt.Internal
{
    internal static class MeasurementAttributes
    {
        private const string MeasurementFolder = "Power vs Time";

        public static IEnumerable<IDriverAttribute> CreateMeasurementAttributes()
        {
            List<IDriverAttribute> attributes = new();
            // Measurement.CreateAttributes finds this attribute by its PVT_MeasurementEnabled tag
            // and returns it from MeasurementEnabledAttribute.
            attributes.Add(AttributeFactory.CreateMeasurementEnabledAttribute(AttributeAccess.ReadWrite, UpdateBehavior.Independent, MeasurementEnabledAttributeIdentifier,
                3182603, new Dictionary<string, int> { { "LTESignal", 0 } },
                true, false, MeasurementName, nameof(AttributeTag.PVT_MeasurementEnabled), MeasurementFolder, new DefaultStateChecker(), false));

            // The stored value 0 means Normal and 1 means Dynamic Range, and the default 0L
            // selects Normal.
            attributes.Add(AttributeFactory.CreateEnumAttribute<long>(AttributeAccess.ReadWrite, UpdateBehavior.Independent,
                3182594, new Dictionary<string, int> { { "LTESignal", 0 } },
                true, false, "Measurement Method", nameof(AttributeTag.PVT_MeasurementMethod), MeasurementFolder, new DefaultStateChecker(),
                new Dictionary<long, string>
                {
                    {0L, "Normal"},
                    {1L, "Dynamic Range"},
                }, 0L, true, false));

            // Averaging Enabled is one of the three tags that Measurement reports for data-capture
            // configuration.
            attributes.Add(AttributeFactory.CreateBooleanEnumAttribute(AttributeAccess.ReadWrite, UpdateBehavior.Independent,
                3182599, new Dictionary<string, int> { { "LTESignal", 0 } },
                true, false, "Averaging Enabled", nameof(AttributeTag.PVT_Averaging_Enabled), MeasurementFolder, new DefaultStateChecker(), false, true));

            // This count has no units and defaults to 10. The range checker's lower bound of 1
            // puts 0 or a negative count outside the range.
            attributes.Add(AttributeFactory.CreateIntegerAttribute(AttributeAccess.ReadWrite, UpdateBehavior.Independent,
                3182601, new Dictionary<string, int> { { "LTESignal", 0 } },
                true, false, "Averaging Count", nameof(AttributeTag.PVT_Averaging_Count), MeasurementFolder, new DefaultStateChecker(), 10L,
                new DefaultMetricUnitsChecker(Units.None), new DefaultIntegerRangeChecker(1L, int.MaxValue), true));

            // The stored value 0 means RMS and 1 means Log, and the default is RMS. This tag is
            // not in Measurement's data-capture list.
            attributes.Add(AttributeFactory.CreateEnumAttribute<long>(AttributeAccess.ReadWrite, UpdateBehavior.Independent,
                3182602, new Dictionary<string, int> { { "LTESignal", 0 } },
                true, false, "Averaging Type", nameof(AttributeTag.PVT_Averaging_Type), MeasurementFolder, new DefaultStateChecker(),
                new Dictionary<long, string>
                {
                    {0L, "RMS"},
                    {1L, "Log"},
                }, 0L, true, false));

            // The value is in seconds with a default of 0, and the range checker bounds it from 0
            // to 0.0001 s, which is 100 µs. SecondsFormatter handles how the value is shown.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(AttributeAccess.ReadWrite, UpdateBehavior.Independent,
                3182613, new Dictionary<string, int> { { "LTESignal", 0 } },
                true, false, "OFF Power Exclusion Before", nameof(AttributeTag.PVT_OFFPowerExclusionBefore), MeasurementFolder, new DefaultStateChecker(), 0,
                new DefaultMetricUnitsChecker(Units.Second), new DefaultDoubleRangeChecker(0, 0.0001), new SecondsFormatter(), true));

            // This setting uses the same seconds unit, 0 default, 0 to 0.0001 s range and
            // formatter as the exclusion before the OFF period.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(AttributeAccess.ReadWrite, UpdateBehavior.Independent,
                3182614, new Dictionary<string, int> { { "LTESignal", 0 } },
                true, false, "OFF Power Exclusion After", nameof(AttributeTag.PVT_OFFPowerExclusionAfter), MeasurementFolder, new DefaultStateChecker(), 0,
                new DefaultMetricUnitsChecker(Units.Second), new DefaultDoubleRangeChecker(0, 0.0001), new SecondsFormatter(), true));

            attributes.Add(AttributeFactory.CreateBooleanAttribute(AttributeAccess.ReadWrite, UpdateBehavior.Independent,
                3182603, new Dictionary<string, int> { { "LTESignal", 0 } },
                true, false, "All Traces Enabled", nameof(AttributeTag.PVT_AllTracesEnabled), MeasurementFolder, new DefaultStateChecker(), true, true));

            // The thread count has no units, defaults to 1 and is bounded by the range checker
            // from 1 to 10.
            attributes.Add(AttributeFactory.CreateIntegerAttribute(AttributeAccess.ReadWrite, UpdateBehavior.Independent,
                3182604, new Dictionary<string, int> { { "LTESignal", 0 } },
                true, false, "Number of Analysis Threads", nameof(AttributeTag.PVT_NumberofAnalysisThreads), MeasurementFolder, new DefaultStateChecker(),
                1L, new DefaultMetricUnitsChecker(Units.None), new DefaultIntegerRangeChecker(1L, 10L), true));

            return attributes;
        }
    }
}
