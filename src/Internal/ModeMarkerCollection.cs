/*
 * Gives LTE code a marker collection by returning whatever the RFSigAn factory's default creation
 * method produces.
 */
namespace NationalInstruments.InstrumentFramework.RFmx.Lte.Internal
{
    internal static class ModeMarkerCollection
    {
        public static NationalInstruments.InstrumentFramework.RFSigAn.IMarkerCollection CreateModeMarkerCollection()
        {
            return RFSigAn.MarkerCollectionFactory.CreateDefaultMarkerCollection();
        }
    }
}
