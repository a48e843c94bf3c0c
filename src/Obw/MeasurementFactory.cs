using System.Collections.Generic;
using NationalInstruments.InstrumentFramework.RFmx.Mode;
using NationalInstruments.InstrumentFramework.RFSigAn;
using NationalInstruments.InstrumentFramework.RFmx.Lte.Obw.Internal;

namespace NationalInstruments.InstrumentFramework.RFmx.Lte.Obw
{
    /// <summary>
    /// Exported through MEF so the host can discover Occupied Bandwidth for the Lte mode without a
    /// direct reference.
    /// </summary>
    [ExportMeasurementFactory("Occupied Bandwidth", "Lte")]
    public sealed class MeasurementFactory : IMeasurementFactory
    {
        public string MeasurementName => Measurement.MeasurementName;

        public int MeasurementEnabledAttributeIdentifier => Measurement.MeasurementEnabledAttributeIdentifier;

        /// <summary>
        /// Creates a new measurement instance on every call; nothing is cached here.
        /// </summary>
        public IMeasurement CreateMeasurement(IEnumerable<IDriverAttribute> modeAttributes, IMarkerCollection modeMarkerCollection, AttributeCreationInfo attributeCreationInfo)
        {
            return new Measurement(modeAttributes, modeMarkerCollection, attributeCreationInfo);
        }
    }
}
