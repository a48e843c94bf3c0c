namespace NationalInstruments.InstrumentFramework.RFmx.Lte
{
    using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;

    /// <summary>
    /// Represents an attribute that supports the LegacyFrequencyAuthored AttributeTag.
    /// It is used to query whether any of the legacy center frequency attributes are authored.
    /// </summary>
    public class LegacyFrequencyAuthoredAttribute : BooleanAttribute
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="LegacyFrequencyAuthoredAttribute" /> class with the provided tag.
        /// </summary>
        /// <param name="tag">Attribute tag</param>
        public LegacyFrequencyAuthoredAttribute(string tag) : base(AttributeAccess.ReadOnly, UpdateBehavior.Noop, 0, new EmptySelectorStringBuilder(), false, false, string.Empty, tag, string.Empty, new DefaultStateChecker(), false, true)
        {
        }

        /// <summary>
        /// Queries whether any legacy center frequency attribute is authored in the driver session.
        /// </summary>
        /// <param name="driverOperations">Driver sesssion</param>
        /// <param name="channelParameter">Channel parameter</param>
        public override void Query(InstrumentFramework.IDriverOperations driverOperations, IChannelParameters channelParameter = null)
        {
            // The value always comes from the driver session, never from a stored setting; the
            // cast requires the RFSigAn driver operations.
            CurrentValue = ((RFSigAn.IDriverOperations)driverOperations).IsAnyLegacyCenterFrequencyAttributesAuthored();
            // CurrentValue is set before the base call so the base sees the freshly queried value.
            base.Query(driverOperations, channelParameter);
        }

        /// <summary>
        /// Queries whether any legacy center frequency attribute is authored in the driver session without validation.
        /// </summary>
        /// <param name="driverOperations">Driver sesssion</param>
        public override void QueryUnvalidated(InstrumentFramework.IDriverOperations driverOperations)
        {
            // Same query as Query, but the base skips validation.
            CurrentValue = ((RFSigAn.IDriverOperations)driverOperations).IsAnyLegacyCenterFrequencyAttributesAuthored();
            base.QueryUnvalidated(driverOperations);
        }
    }
}
