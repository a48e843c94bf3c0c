/*
 * Makes the LTE modulation accuracy measurement available to the framework, registered through the
 * export attribute's measurement and mode strings. The measurement name and enabled-attribute
 * identifier are read from Internal.Measurement, and each CreateMeasurement call builds a new
 * Internal.Measurement from the mode's attributes, marker collection and creation info.
 */
using System.Collections.Generic;
using NationalInstruments.InstrumentFramework.RFmx.Mode;
using NationalInstruments.InstrumentFramework.RFSigAn;

namespace NationalInstruments.InstrumentFramework.RFmx.Lte.ModAcc
{
    /// <summary>
    /// Measurement Factory
    /// </summary>
    [ExportMeasurementFactory("Modulation Accuracy", "Lte")]
    public sealed class MeasurementFactory : IMeasurementFactory
    {
        #region IMeasurementFactory Members

        public string MeasurementName => Internal.Measurement.MeasurementName;

        public int MeasurementEnabledAttributeIdentifier => Internal.Measurement.MeasurementEnabledAttributeIdentifier;

        public IMeasurement CreateMeasurement(IEnumerable<IDriverAttribute> modeAttributes, IMarkerCollection modeMarkerCollection, AttributeCreationInfo attributeCreationInfo)
        {
            // Each call gets its own instance, so instances share no state.
            return new Internal.Measurement(modeAttributes, modeMarkerCollection, attributeCreationInfo);
        }

        #endregion
    }
}
