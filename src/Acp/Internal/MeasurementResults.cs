/*
 * Builds the one top-level ACP result, total aggregated power, outside any repeated collection. It
 * is readable in monitor mode, defaults to NaN until read, follows the ACP power units attribute
 * and prints with 2 adjusted decimal digits. Its state checker ties it to the ACP
 * measurement-enabled attribute, and every call returns a new attribute in a new list.
 */
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn;
using System.Collections.Generic;

namespace NationalInstruments.InstrumentFramework.RFmx.Lte.Acp.Internal
{
    /// <summary>
    /// Provides access to the measurement results for the measurement.
    /// </summary>
    internal static class MeasurementResults
    {
        private const int TotalAggregatedPowerAttributeId = 3149858;

        private static readonly string _measurementFolder = "Adjacent Channel Power";

        private static readonly string _measurementEnabledTag = AttributeTag.ACP_MeasurementEnabled.ToString();

        /// <summary>
        /// Create all the iResults here
        /// </summary>
        public static IEnumerable<IDriverAttribute> CreateMeasurementResults()
        {
            List<IDriverAttribute> attributes = new List<IDriverAttribute>();
            // The selector fixes LTESignal and LTEResult at 0, with no subblock, carrier or offset
            // key, so the value covers the whole result.
            attributes.Add(
                AttributeFactory.CreateDoubleAttribute(
                    AttributeAccess.MonitorModeReadOnly,
                    UpdateBehavior.Constructive,
                    TotalAggregatedPowerAttributeId,
                    new Dictionary<string, int> { { "LTESignal", 0 }, { "LTEResult", 0 } },
                    true,
                    true,
                    "Total Aggregated Power",
                    AttributeTag.ACP_Results_TotalAggregatedPower.ToString(),
                    _measurementFolder,
                    new MeasurementResultStateChecker(_measurementEnabledTag),
                    double.NaN,
                    new PowerUnitsChecker(AttributeTag.ACP_PowerUnits.ToString()),
                    new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                    2,
                    DoubleFormattingMode.AdjustedDecimalDigits));

            return attributes;
        }
    }
}
