/*
 * Builds the list of Channel Power result values, here one read-only Total Aggregated Power entry
 * whose state checker is keyed on the measurement enable tag.
 */
using System.Collections.Generic;
using NationalInstruments.InstrumentFramework;
using NationalInstruments.InstrumentFramework.RFSigAn;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;

namespace NationalInstruments.InstrumentFramework.RFmx.Lte.Chp.Internal
{
    internal sealed class MeasurementResults
    {
        private static readonly string _measurementFolder = "Channel Power";
        /// <summary>
        /// Tag of the measurement enable flag, computed once and passed to
        /// MeasurementResultStateChecker so the result's state is tied to that flag.
        /// </summary>
        private static readonly string _measurementEnabledTag = AttributeTag.CHP_MeasurementEnabled.ToString();

        public static IEnumerable<IDriverAttribute> CreateMeasurementResults()
        {
            List<IDriverAttribute> results = new List<IDriverAttribute>();

            // Power in dBm starts as NaN, has an unbounded range, and is shown with two digits of
            // precision. It uses the selectors LTESignal 0 and LTEResult 0, and sets
            // displayOnlyOncePerChannel to true, unlike the settings entries.
            results.Add(AttributeFactory.CreateDoubleAttribute(
                access: AttributeAccess.ReadOnly,
                behavior: UpdateBehavior.NIRFmxInstrConfiguration,
                instrId: 3158041,
                signalTypesWithId: new Dictionary<string, int> { {"LTESignal", 0}, {"LTEResult", 0}},
                validForAllSignalTypesAndSubInstances: true,
                displayOnlyOncePerChannel: true,
                name: "Total Aggregated Power",
                newTag: AttributeTag.CHP_Results_TotalAggregatedPower.ToString(),
                folder: _measurementFolder,
                stateChecker: new MeasurementResultStateChecker(_measurementEnabledTag),
                defaultValue: double.NaN,
                unitsChecker: new DefaultMetricUnitsChecker(Units.DecibelsMilliwatts),
                rangeChecker: new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                significantDigits: 2,
                formattingMode: DoubleFormattingMode.DigitsOfPrecision,
                true));

            return results;
        }
    }
}
