// Stand-in for the vendor's common complex (IQ) waveform (NationalInstruments.ComplexWaveform<T>):
// plain evenly spaced complex samples with a start time and a time increment.
namespace NationalInstruments
{
    public class ComplexWaveform<T>
    {
        public ComplexWaveform(double startTime, double timeIncrement, T[] samples)
        {
            StartTime = startTime;
            TimeIncrement = timeIncrement;
            Samples = samples ?? new T[0];
        }

        public double StartTime { get; }

        public double TimeIncrement { get; }

        public T[] Samples { get; }

        public int SampleCount => Samples.Length;
    }
}
