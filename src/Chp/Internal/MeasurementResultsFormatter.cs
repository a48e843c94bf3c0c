/*
 * Gives the Chp namespace an internal results formatter that adds nothing and inherits all
 * behaviour from BaseMeasurementResultsFormatter.
 */
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;

namespace NationalInstruments.InstrumentFramework.RFmx.Lte.Chp.Internal
{
    class MeasurementResultsFormatter : BaseMeasurementResultsFormatter
    {
        public MeasurementResultsFormatter() : base()
        {
        }
    }
}
