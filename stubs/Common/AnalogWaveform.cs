// Stand-in for the vendor's common analog waveform (NationalInstruments.AnalogWaveform<T>): plain
// evenly spaced samples with a start, an increment and a channel name.
namespace NationalInstruments
{
    public class AnalogWaveform<T>
    {
        public AnalogWaveform(double start, double increment, T[] samples)
        {
            Start = start;
            Increment = increment;
            Samples = samples ?? new T[0];
        }

        public string ChannelName { get; set; } = "";

        /// <summary>X of the first sample (time, symbol, slot or subcarrier, as the trace has it).</summary>
        public double Start { get; }

        /// <summary>X step between samples.</summary>
        public double Increment { get; }

        public T[] Samples { get; }

        public int SampleCount => Samples.Length;
    }
}
