/*
 * Builds the driver attribute descriptions for LTE SEM measurement results: a total aggregated
 * power value in decibels and a Pass/Fail measurement status. Both go through AttributeFactory
 * with the same access, update flags, SEM folder and a state checker tied to the SEM
 * measurement-enabled tag, and come back together in a new list.
 */
using System.Collections.Generic;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn;

namespace NationalInstruments.InstrumentFramework.RFmx.Lte.Sem.Internal
{
    internal sealed class MeasurementResults
    {
        /// <summary>
        /// Shared by both attributes so they appear in one folder and are gated by one enabled tag.
        /// </summary>
        static readonly string _measurementFolder = "SEM";
        static readonly string _measurementEnabledTag = AttributeTag.SEM_MeasurementEnabled.ToString();

        /// <summary>
        /// Each call builds new attribute objects, returned in the order added: power first, then
        /// status.
        /// </summary>
        public static IEnumerable<IDriverAttribute> CreateMeasurementResults()
        {
            var collector = new List<IDriverAttribute>();

            collector.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.Visible,
                UpdateBehavior.OnCommit | UpdateBehavior.OnFetch,
                3178536,
                new Dictionary<string, int>
                {
                    { "LTESignal", 0 },
                    { "LTEResult", 0 }
                },
                true,
                true,
                "Total Aggregated Power",
                AttributeTag.SEM_Results_TotalAggregatedPower.ToString(),
                _measurementFolder,
                new MeasurementResultStateChecker(_measurementEnabledTag),
                double.NaN,
                new DefaultMetricUnitsChecker(Units.Decibels),
                new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                2,
                DoubleFormattingMode.Smart,
                true));
                
            // The status map pairs 0 with Fail and 1 with Pass, so the 0L passed after it is the
            // Fail entry.
            collector.Add(AttributeFactory.CreateEnumAttribute<long>(
                AttributeAccess.Visible,
                UpdateBehavior.OnCommit | UpdateBehavior.OnFetch,
                3178537,
                new Dictionary<string, int>
                {
                    { "LTESignal", 0 },
                    { "LTEResult", 0 }
                },
                true,
                true,
                "Measurement Status",
                AttributeTag.SEM_Results_MeasurementStatus.ToString(),
                _measurementFolder,
                new MeasurementResultStateChecker(_measurementEnabledTag),
                new Dictionary<long, string>
                {
                    { 0, "Fail" },
                    { 1, "Pass" }
                },
                0L,
                true,
                false));
                
            return collector;
        }
    }
}
