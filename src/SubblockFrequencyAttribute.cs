namespace NationalInstruments.InstrumentFramework.RFmx.Lte
{
    using System;
    using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;

    /// <summary>
    /// Represents an attribute of type double that supports the SubblockFrequency AttributeTag.
    /// The attribute is not configured while any of the legacy center frequency attributes is authored.
    /// </summary>
    public class SubblockFrequencyAttribute : DoubleAttribute
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SubblockFrequencyAttribute" /> class with the given parameters.
        /// </summary>
        /// <param name="selectorStringBuilder">Selector string to be built</param>
        /// <param name="grouping">Grouping of attribute</param>
        /// <param name="value">Attribute value</param>
        public SubblockFrequencyAttribute(ISelectorStringBuilder selectorStringBuilder, string grouping, double value) : base(AttributeAccess.ReadWrite, UpdateBehavior.ResetAttribute, 3145817, selectorStringBuilder, true, false, "Subblock Frequency", AttributeTag.SubblockFrequency.ToString(), grouping, new LegacyFrequencyStateChecker(AttributeTag.LegacyFrequencyAuthored.ToString(), false), value, new DefaultMetricUnitsChecker(Units.Hertz), new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity), new FrequencyFormatter(), true)
        {
        }

        /// <inheritdoc/>
        public override void Configure(InstrumentFramework.IDriverOperations driverOperations, IChannelParameters channelParameter = null)
        {
            // While any legacy center frequency attribute is authored, the subblock frequency is
            // never written to the driver.
            if (((RFSigAn.IDriverOperations)driverOperations).IsAnyLegacyCenterFrequencyAttributesAuthored())
            {
                // Returns before the base call, so nothing is written and the base class runs none
                // of its configure steps.
                return;
            }
            base.Configure(driverOperations, channelParameter);
        }
    }
}
