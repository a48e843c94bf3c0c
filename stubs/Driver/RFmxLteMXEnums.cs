// Stand-in for the analyser driver's LTE enumerations (NationalInstruments.RFmx.LteMX): only the
// members the plug-in names. Values follow the plug-in's own attribute value maps; where two files
// spell one member differently, both spellings are given with the same value.
using System;

namespace NationalInstruments.RFmx.LteMX
{
    /// <summary>Attribute identifiers; the plug-in only casts its own int ids to this type.</summary>
    public enum RFmxLteMXPropertyId
    {
    }

    [Flags]
    public enum RFmxLteMXMeasurementTypes
    {
        Acp = 1
    }

    /// <summary>Values as in the Duplex Scheme map in src/Internal/ModeAttributes.cs (1 = TDD).</summary>
    public enum RFmxLteMXDuplexScheme
    {
        Tdd = 1,
        TDD = Tdd
    }
}
