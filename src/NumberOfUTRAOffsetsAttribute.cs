/*
 * Integer attribute for one subblock's number of UTRA offsets, read-only range 0 to int.MaxValue.
 * Its CheckForConfigure resets the driver value when the link direction is among the changed
 * attributes and is now downlink; in every other case it does nothing.
 */
namespace NationalInstruments.InstrumentFramework.RFmx.Lte
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;

    /// <summary>
    /// Represents an integer attribute that supports the NumberOfUTRAOffsets AttributeTag. The attribute is reset when the link direction changes to downlink.
    /// </summary>
    public class NumberOfUTRAOffsetsAttribute : IntegerAttribute
    {
        private readonly string _linkDirectionAttributeTag = AttributeTag.LinkDirection.ToString();
        /// <summary>
        /// Cached on the first CheckForConfigure call and reused afterwards.
        /// </summary>
        IEnumAttribute<long> _linkDirectionAttribute;

        /// <summary>
        /// Initializes a new instance of the <see cref="NumberOfUTRAOffsetsAttribute" /> class for the given subblock.
        /// </summary>
        /// <param name="index">Subblock index</param>
        public NumberOfUTRAOffsetsAttribute(int index) : base(AttributeAccess.ConfigurationOnly, UpdateBehavior.Constructive, 3149882, new DefaultSelectorStringBuilder(new Dictionary<string, int> { { "LTESignal", 0 }, { "LTEsubblock", index } }), true, false, "Number of UTRA Offsets", AttributeTag.ACP_Offset_NumberofUTRAOffsets.ToString(), "Subblock Configurations", new AcpNumberOfUTRAOffsetsStateChecker(), 1, new DefaultMetricUnitsChecker(), new DefaultIntegerRangeChecker(0, int.MaxValue))
        {
        }

        /// <inheritdoc/>
        public override void CheckForConfigure(IEnumerable<InstrumentFramework.RFSigAn.IDriverAttribute> attributes, IEnumerable<InstrumentFramework.RFSigAn.IDriverAttribute> changedAttributes, IDeviceCapabilities deviceCapabilities, InstrumentFramework.IDriverOperations driverOperations)
        {
            _linkDirectionAttribute = _linkDirectionAttribute ?? (IEnumAttribute<long>)AttributeUtility.GetAttributeFromTag(attributes, _linkDirectionAttributeTag);
            // Matched by tag only; the selector string of the changed attribute is not compared.
            bool isLinkDirectionValueChanged = changedAttributes.Select(attribute => attribute.Tag).Contains(_linkDirectionAttributeTag);
            bool isDownlink = _linkDirectionAttribute.CurrentValue == (long)RFmxLinkDirection.Downlink;
            // Both conditions are needed: a change to uplink leaves the value alone, and so does a
            // pass where the direction is downlink but did not change.
            if(isLinkDirectionValueChanged && isDownlink)
            {
                // The selector string is built for configure actions, then the driver resets this
                // attribute's Identifier at that selector.
                string selectorString = this.SelectorStringBuilder.GetSelectorString((RFSigAn.IDriverOperations)driverOperations, SelectorStringUtility.ConfigureActions);
                ((RFSigAn.IDriverOperations)driverOperations).ModeOperations.ResetAttribute(selectorString, this.Identifier);
            }
        }
    }
}
