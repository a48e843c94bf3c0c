// Stand-in for the vendor's NationalInstruments.Common namespace: src/Acp/Internal/Measurement.cs
// imports it but uses none of its members, so it holds only this internal placeholder.
namespace NationalInstruments.Common
{
    internal static class NamespacePlaceholder
    {
    }
}
