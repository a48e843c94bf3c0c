// Stand-in for the vendor's common complex (IQ) waveform (NationalInstruments.ComplexWaveform<T>):
// the plug-in only hands it on to the driver's analysis, so it holds nothing of its own.
namespace NationalInstruments
{
    public class ComplexWaveform<T>
    {
    }
}
