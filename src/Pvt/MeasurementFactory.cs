/*
 * Exposes the Power vs Time measurement through the exported factory attribute. The name and
 * enabled-attribute identifier are read straight from Measurement's static members, and
 * CreateMeasurement hands the mode's attributes, marker collection and creation info to a new
 * Measurement.
 */
using NationalInstruments.InstrumentFramework.RFmx.Lte.Pvt.Internal;
using NationalInstruments.InstrumentFramework.RFmx.Mode;
using NationalInstruments.InstrumentFramework.RFSigAn;
using System.Collections.Generic;

namespace NationalInstruments.InstrumentFramework.RFmx.Lte.Pvt
{
    [ExportMeasurementFactory("Power vs Time", "Lte")]
    public sealed class MeasurementFactory
        : IMeasurementFactory
    {
        #region IMeasurementFactory implementation

        public string MeasurementName
        {
            get
            {
                return Measurement.MeasurementName;
            }
        }

        public int MeasurementEnabledAttributeIdentifier
        {
            get
            {
                return Measurement.MeasurementEnabledAttributeIdentifier;
            }
        }

        /// <summary>
        /// Each call returns a new instance, and the factory keeps no state between calls.
        /// </summary>
        public IMeasurement CreateMeasurement(IEnumerable<IDriverAttribute> modeAttributes, IMarkerCollection modeMarkerCollection, AttributeCreationInfo attributeCreationInfo)
        {
            return new Measurement(modeAttributes, modeMarkerCollection, attributeCreationInfo);
        }

        #endregion
    }
}
