/*
 * Decides whether a UTRA offset control is shown and enabled by combining the base checker's
 * result with two driver attributes. The control is hidden while the link direction is Downlink,
 * and it is disabled unless the configurable-number-of-offsets flag is true. Both attributes are
 * looked up by tag on first use and then cached in fields, so later calls read the same objects.
 * GetAttributesCausingVisibilityChange reports the link direction attribute as the one to watch.
 */
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn;
using System.Collections.Generic;

namespace NationalInstruments.InstrumentFramework.RFmx.Lte
{
    /// <summary>
    /// This checker describes the enabled state of the ACP wizard controls which are dependent on the Configurable Number Of Offsets attribute. 
    /// </summary>
    public sealed class AcpNumberOfUTRAOffsetsStateChecker : BaseEnabledStateChecker
    {
        /// <summary>
        /// Tags are computed once from the enum names and used as the lookup keys into the
        /// attribute list.
        /// </summary>
        private readonly string _configurableNumberOfOffsetsEnabledAttributeTag = AttributeTag.ACP_Offset_ConfigurableNumberofOffsetsEnabled.ToString();
        private readonly string _linkDirectionAttributeTag = AttributeTag.LinkDirection.ToString();
        private IBooleanAttribute _configurableNumberOfOffsetsEnabledAttribute;
        IEnumAttribute<long> _linkDirectionAttribute;

        /// <inheritdoc />
        public AcpNumberOfUTRAOffsetsStateChecker()
        {
        }

        /// <summary>
        ///     checks state of controls which are dependent on the ACP_ConfigurableNumberofOffsetsEnabled attribute.
        /// </summary>
        public override void CheckState(IEnumerable<IDriverAttribute> attributes, IDeviceCapabilities deviceCapabilities, out bool visible, out bool enabled)
        {
            // The casts assume the attribute found under each tag has this interface type.
            _configurableNumberOfOffsetsEnabledAttribute = _configurableNumberOfOffsetsEnabledAttribute ?? (IBooleanAttribute)AttributeUtility.GetAttributeFromTag(attributes, _configurableNumberOfOffsetsEnabledAttributeTag);
            _linkDirectionAttribute = _linkDirectionAttribute ?? (IEnumAttribute<long>)AttributeUtility.GetAttributeFromTag(attributes, _linkDirectionAttributeTag);
            base.CheckState(attributes, deviceCapabilities, out var resultVisibility, out var resultEnabled);

            // For example, if the base result is visible and the link direction is Uplink, the
            // control is visible; if the direction is Downlink, it is hidden whatever the base
            // result.
            visible = resultVisibility && (RFmxLinkDirection.Downlink != (RFmxLinkDirection)_linkDirectionAttribute.CurrentValue);
            enabled = resultEnabled && _configurableNumberOfOffsetsEnabledAttribute.CurrentValue;
        }
        /// <inheritdoc/>
        public override IEnumerable<IDriverAttribute> GetAttributesCausingVisibilityChange(IEnumerable<IDriverAttribute> attributes)
        {
            // This can run before CheckState, so it repeats the cached lookup instead of relying
            // on the field already being set.
            _linkDirectionAttribute = _linkDirectionAttribute ?? (IEnumAttribute<long>)AttributeUtility.GetAttributeFromTag(attributes, _linkDirectionAttributeTag);
            return new List<IDriverAttribute>
            {
                _linkDirectionAttribute
            };
        }
    }
}
