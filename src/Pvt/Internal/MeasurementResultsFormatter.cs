/*
 * Gives the Pvt namespace an internal results formatter whose behaviour comes wholly from
 * BaseMeasurementResultsFormatter.
 */
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;

namespace NationalInstruments.InstrumentFramework.RFmx.Lte.Pvt.Internal
{
    class MeasurementResultsFormatter : BaseMeasurementResultsFormatter
    {
        /// <summary>
        /// The base parameterless constructor still runs implicitly without an explicit base()
        /// call.
        /// </summary>
        public MeasurementResultsFormatter()
        {
        }
    }
}
