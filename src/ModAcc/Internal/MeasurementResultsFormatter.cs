/*
 * Gives the ModAcc namespace an internal results formatter that adds nothing and relies entirely
 * on BaseMeasurementResultsFormatter.
 */
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;

namespace NationalInstruments.InstrumentFramework.RFmx.Lte.ModAcc.Internal
{
    class MeasurementResultsFormatter : BaseMeasurementResultsFormatter
    {
        public MeasurementResultsFormatter() : base()
        {
        }
    }
}
