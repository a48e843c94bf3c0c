/*
 * Holds the LTE signal selector specifier as a shared constant.
 */
namespace NationalInstruments.InstrumentFramework.RFmx.Lte.Internal
{
    internal sealed class Constants
    {
        public const string SignalSpecifier = "LTESignal";
    }
}
