// Stand-in for the vendor's common complex sample type (NationalInstruments.ComplexSingle): a plain
// pair of single-precision real and imaginary parts.
namespace NationalInstruments
{
    public struct ComplexSingle
    {
        public ComplexSingle(float real, float imaginary)
        {
            Real = real;
            Imaginary = imaginary;
        }

        public float Real { get; }

        public float Imaginary { get; }

        public override string ToString() => Real + "," + Imaginary;
    }
}
