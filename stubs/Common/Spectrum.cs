// Stand-in for the vendor's common spectrum (NationalInstruments.Spectrum<T>): plain evenly spaced
// frequency bins with a channel name and a bag of extended properties.
using System.Collections.Generic;

namespace NationalInstruments
{
    public class Spectrum<T>
    {
        public Spectrum(double startFrequency, double frequencyIncrement, T[] samples)
        {
            StartFrequency = startFrequency;
            FrequencyIncrement = frequencyIncrement;
            Samples = samples ?? new T[0];
        }

        public string ChannelName { get; set; } = "";

        public IDictionary<string, object> ExtendedProperties { get; } = new Dictionary<string, object>();

        public double StartFrequency { get; }

        public double FrequencyIncrement { get; }

        public T[] Samples { get; }

        public int SampleCount => Samples.Length;
    }
}
