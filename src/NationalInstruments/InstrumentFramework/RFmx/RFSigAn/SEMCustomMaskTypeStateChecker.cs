/*
 * Decides whether an SEM custom-mask attribute is enabled by reading the current link direction
 * and then checking the mask type attribute for that direction against CustomMaskType. The link
 * direction and mask type attributes are looked up by tag on first need and cached in fields, so
 * later calls reuse the instances found in the first attributes collection passed in.
 * CheckForConfigure reruns CheckState and returns true only when the attribute is enabled and a
 * mask type attribute is among the changed ones.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.InstrumentFramework.RFmx.RFSigAn
{
    /// <summary>
    /// Represents a State Checker for the Custom SEM Mask Type attributes where the attribute is enabled only when MaskType attribute is set to Custom for the respective link direction
    /// In this case the downlink, uplink and sidelink mask attributes are enabled.
    /// </summary>
    public sealed class SEMCustomMaskTypeStateChecker : BaseEnabledStateChecker
    {
        /// <summary>
        /// Mask type value treated as custom; each direction's mask type CurrentValue is compared
        /// against it.
        /// </summary>
        private const int CustomMaskType = 5;     
        /// <summary>
        /// Cached attribute references, null until first looked up; after that the attributes
        /// argument is no longer searched for them.
        /// </summary>
        EnumAttribute<long> _linkDirectionAttribute;
        EnumAttribute<long> _downLinkMaskTypeAttribute;
        EnumAttribute<long> _upLinkMaskTypeAttribute;
        EnumAttribute<long> _sideLinkMaskTypeAttribute;

        /// <summary>
        /// Tag strings are built once per instance; the three mask type tags are used both for
        /// lookup in CheckState and for matching changed attributes in CheckForConfigure.
        /// </summary>
        readonly string _linkDirectionAttributeTag = Lte.AttributeTag.LinkDirection.ToString();
        readonly string _downLinkMaskTypeAttributeTag = Lte.AttributeTag.SEM_Downlink_MaskType.ToString();
        readonly string _upLinkMaskTypeAttributeTag = Lte.AttributeTag.SEM_UplinkMaskType.ToString();
        readonly string _sideLinkMaskTypeAttributeTag = Lte.AttributeTag.SEM_Sidelink_MaskType.ToString();


        /// <summary>
        /// Initializes a new instance of the <see cref="SEMCustomMaskTypeStateChecker" /> class.
        /// </summary>
        public SEMCustomMaskTypeStateChecker()
        {
           
        }

        /// <inheritdoc/>
        public override void CheckState(IEnumerable<InstrumentFramework.RFSigAn.IDriverAttribute> attributes, IDeviceCapabilities deviceCapabilities, out bool visible, out bool enabled)
        {
            // The base result sets visible and the starting enabled; the branches below can only
            // turn enabled off, never on.
            base.CheckState(attributes, deviceCapabilities, out visible, out enabled);

            // Looked up even when the base already disabled the attribute, so a link direction
            // attribute must exist in attributes.
            _linkDirectionAttribute = _linkDirectionAttribute ?? (EnumAttribute<long>)AttributeUtility.GetAttributeFromTag(attributes, _linkDirectionAttributeTag);
            RFmxLinkDirection linkDirection = (RFmxLinkDirection)_linkDirectionAttribute.CurrentValue;
            // Any direction other than Downlink or Uplink falls through to the sidelink branch.
            if (linkDirection == RFmxLinkDirection.Downlink)
            {
                _downLinkMaskTypeAttribute = _downLinkMaskTypeAttribute ?? (EnumAttribute<long>)AttributeUtility.GetAttributeFromTag(attributes, _downLinkMaskTypeAttributeTag);
                // For example, base enabled and downlink mask type 5 gives enabled; any other mask
                // type value gives disabled.
                enabled = enabled && _downLinkMaskTypeAttribute.CurrentValue == CustomMaskType;
            }
            else if (linkDirection == RFmxLinkDirection.Uplink)
            {
                _upLinkMaskTypeAttribute = _upLinkMaskTypeAttribute ?? (EnumAttribute<long>)AttributeUtility.GetAttributeFromTag(attributes, _upLinkMaskTypeAttributeTag);
                enabled = enabled && _upLinkMaskTypeAttribute.CurrentValue == CustomMaskType;
            }
            else
            {
                _sideLinkMaskTypeAttribute = _sideLinkMaskTypeAttribute ?? (EnumAttribute<long>)AttributeUtility.GetAttributeFromTag(attributes, _sideLinkMaskTypeAttributeTag);
                enabled = enabled && _sideLinkMaskTypeAttribute.CurrentValue == CustomMaskType;
            }
        }

        /// <inheritdoc/>
        public override bool CheckForConfigure(InstrumentFramework.RFSigAn.IDriverAttribute currentAttribute, IEnumerable<InstrumentFramework.RFSigAn.IDriverAttribute> attributes, IEnumerable<InstrumentFramework.RFSigAn.IDriverAttribute> changedAttributes, IDeviceCapabilities deviceCapabilities)
        {
            // Only enabled is used; visible is discarded.
            CheckState(attributes, deviceCapabilities, out bool visible, out bool enabled);
            // A change to any of the three mask type tags counts, even one for a direction other
            // than the current one, while a change to link direction alone does not.
            return enabled && 
            changedAttributes.FirstOrDefault(attribute =>
            attribute.Tag.Equals(_downLinkMaskTypeAttributeTag) ||
            attribute.Tag.Equals(_upLinkMaskTypeAttributeTag) ||
            attribute.Tag.Equals(_sideLinkMaskTypeAttributeTag)) != null;
        }
    }
}
