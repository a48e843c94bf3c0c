/*
 * Exposes the LTE spectral emission mask measurement to the framework and creates a new
 * Measurement for each request. Its name and enabled identifier are read from the Measurement
 * class.
 */
using NationalInstruments.InstrumentFramework.RFmx.Mode;
using NationalInstruments.InstrumentFramework.RFmx.Lte.Sem.Internal;
using NationalInstruments.InstrumentFramework.RFSigAn;
using System.Collections.Generic;

namespace NationalInstruments.InstrumentFramework.RFmx.Lte.Sem
{
    /// <summary>
    /// Marks the factory for export with the measurement name and the Lte mode.
    /// </summary>
    [ExportMeasurementFactory("Spectral Emission Mask", "Lte")]
    public sealed class MeasurementFactory : IMeasurementFactory
    {
        public string MeasurementName => Measurement.MeasurementName;

        public int MeasurementEnabledAttributeIdentifier => Measurement.MeasurementEnabledAttributeIdentifier;

        /// <summary>
        /// Nothing is cached, so each call builds a separate instance.
        /// </summary>
        public IMeasurement CreateMeasurement(IEnumerable<IDriverAttribute> modeAttributes, IMarkerCollection modeMarkerCollection, AttributeCreationInfo attributeCreationInfo)
        {
            return new Measurement(modeAttributes, modeMarkerCollection, attributeCreationInfo);
        }
    }
}
