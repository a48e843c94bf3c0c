using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn;
using System.Collections.Generic;

namespace NationalInstruments.InstrumentFramework.RFmx.Lte
{
    /// <summary>
    /// This IStatedChecker checks the IEnabledState interface. It describes the enabled state of the wizard controls whose state  are dependent on the Auto attribute and link direction attribute.
    /// </summary>
    public class AutoAttributesAndLinkDirectionBasedStateChecker : BaseEnabledStateChecker
    {
        private readonly string _linkDirectionTag;
        private IDriverAttribute _linkDirectionAttribute;

        private readonly BaseEnabledStateChecker _baseEnabledStateChecker;

        /// <summary>
        /// Maps each link direction to the tag of its Auto attribute. A direction with no entry
        /// leaves the control hidden.
        /// </summary>
        private readonly Dictionary<RFmxLinkDirection, string> _autoAttributeTagDictionary = new Dictionary<RFmxLinkDirection, string>();

        /// <inheritdoc />
        public AutoAttributesAndLinkDirectionBasedStateChecker(string uplinkAutoAttributeTag,  string downlinkAutoAttributeTag, string linkDirectionTag, BaseEnabledStateChecker baseResultStateChecker)
        {
            _linkDirectionTag = linkDirectionTag;
            _baseEnabledStateChecker = baseResultStateChecker;
            _autoAttributeTagDictionary.Add(RFmxLinkDirection.Uplink, uplinkAutoAttributeTag);
            _autoAttributeTagDictionary.Add(RFmxLinkDirection.Downlink, downlinkAutoAttributeTag);
        }

        /// <summary>
        /// This method determines the enabled and visibility state of the control.
        /// The control is enabled if the Base Enabled state checker is enabled.
        /// The control is visible only when the attribute passes the Base Enabled state checker and the linkdirection dependent attribute is false for the given direction.
        /// </summary>
        public override void CheckState(IEnumerable<IDriverAttribute> attributes, IDeviceCapabilities deviceCapabilities, out bool visible, out bool enabled)
        {
            bool resultVisibility;
            bool tempVisibility = false;

            // Enabled state is taken from the wrapped checker without further conditions; the
            // inherited base checker is not consulted.
            _baseEnabledStateChecker.CheckState(attributes, deviceCapabilities, out resultVisibility, out enabled);

            if (resultVisibility)
            {
                _linkDirectionAttribute = _linkDirectionAttribute ?? AttributeUtility.GetAttributeFromTag(attributes, _linkDirectionTag);

                // A link direction value outside Uplink and Downlink finds no tag, and the control
                // stays hidden.
                if (_autoAttributeTagDictionary.TryGetValue((RFmxLinkDirection)((IEnumAttribute<long>)_linkDirectionAttribute).CurrentValue, out var autoAttributeTag))
                {
                    // The Auto attribute is looked up on every call, not cached, because the tag
                    // in use depends on the current direction. The control shows only while that
                    // Auto attribute is off.
                    tempVisibility = !((IBooleanAttribute)AttributeUtility.GetAttributeFromTag(attributes, autoAttributeTag)).CurrentValue;
                }
            }
            visible = resultVisibility & tempVisibility;
        }

        /// <inheritdoc/>
        public override IEnumerable<IDriverAttribute> GetAttributesCausingVisibilityChange(IEnumerable<IDriverAttribute> attributes)
        {
            var list = new List<IDriverAttribute>();
            // The link direction attribute is resolved and cached here but is not added to the
            // returned list.
            _linkDirectionAttribute = _linkDirectionAttribute ?? AttributeUtility.GetAttributeFromTag(attributes, _linkDirectionTag);

            var autoAttributesToBeAdded = new List<IDriverAttribute>();
            // Both directions' Auto attributes are reported, because a switch in direction changes
            // which one governs visibility.
            foreach (var autoAttributeTag in _autoAttributeTagDictionary)
            {
                var autoAttribute = AttributeUtility.GetAttributeFromTag(attributes, autoAttributeTag.Value);
                autoAttributesToBeAdded.Add(autoAttribute);
            }
            list.AddRange(autoAttributesToBeAdded);
            list.AddRange(_baseEnabledStateChecker.GetAttributesCausingVisibilityChange(attributes));

            return list;
        }
    }
}
