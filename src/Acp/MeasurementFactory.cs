using NationalInstruments.InstrumentFramework.RFmx.Lte.Acp.Internal;
using NationalInstruments.InstrumentFramework.RFmx.Mode;
using NationalInstruments.InstrumentFramework.RFSigAn;
using System.Collections.Generic;

namespace NationalInstruments.InstrumentFramework.RFmx.Lte.Acp
{
    /// <summary>
    /// Defines the MeasurementFactory type.
    /// </summary>
    [ExportMeasurementFactory("Adjacent Channel Power", "Lte")]
    public sealed class MeasurementFactory : IMeasurementFactory
    {
        /// <inheritdoc/>
        public string MeasurementName => Measurement.MeasurementName;

        /// <summary>
        /// Gets the attribute identifier for measurement enabled property which helps to skip/unskip any measurement.
        /// </summary>
        public int MeasurementEnabledAttributeIdentifier => Measurement.MeasurementEnabledAttributeIdentifier;

        /// <inheritdoc/>
        public IMeasurement CreateMeasurement(IEnumerable<IDriverAttribute> modeAttributes, IMarkerCollection modeMarkerCollection, AttributeCreationInfo attributeCreationInfo)
        {
            // Each call builds a new measurement, and each measurement gets its own settings
            // panel.
            return new Internal.Measurement(modeAttributes, modeMarkerCollection, attributeCreationInfo);
        }
    }
}
