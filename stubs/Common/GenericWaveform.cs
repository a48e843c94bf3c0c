// Stand-in for the vendor's common named sample list (NationalInstruments.GenericWaveform<T>): a name
// and the samples, with no x axis (constellations).
namespace NationalInstruments
{
    public class GenericWaveform<T>
    {
        public GenericWaveform(string name, T[] samples)
        {
            Name = name;
            Samples = samples ?? new T[0];
        }

        public string Name { get; }

        public T[] Samples { get; }

        public int SampleCount => Samples.Length;
    }
}
