// Stand-in for the vendor's common point trace (NationalInstruments.PointWaveform): a name and
// (x, y) points that need not be evenly spaced.
using System.Windows;

namespace NationalInstruments
{
    public class PointWaveform
    {
        public PointWaveform(string name, Point[] points)
        {
            Name = name;
            Points = points ?? new Point[0];
        }

        public string Name { get; }

        public Point[] Points { get; }

        public int SampleCount => Points.Length;
    }
}
