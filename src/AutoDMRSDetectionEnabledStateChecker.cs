/*
 * Works out the state of a demodulation control from three inputs: the base checker, an injected
 * checker for component carrier bandwidth and link direction, and the auto DMRS detection flag.
 * The control is visible only when both checkers report visible and auto detection is off.
 * Enabling needs both checkers to be enabled, and the flag has no effect on it. The flag attribute
 * is looked up by tag once and cached. The visibility-change list is the injected checker's
 * attributes plus this flag.
 */
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn;
using System.Collections.Generic;
using System.Linq;
namespace NationalInstruments.InstrumentFramework.RFmx.Lte
{
    /// <summary>
    ///  machine state description for demodulation wizard auto dmrs detection enabled state.
    /// </summary>
    public sealed class AutoDMRSDetectionEnabledStateChecker : BaseEnabledStateChecker
    {
        private readonly IStateChecker _componentCarrierbandwidthAndLinkDirectionBasedStateChecker;
        private readonly string _autoDMRSDetectionEnabledTag;
        /// <summary>
        /// This is cast to the concrete BooleanAttribute class rather than an interface, so the
        /// attribute under the tag must be that type.
        /// </summary>
        private BooleanAttribute _autoDMRSDetectionEnabledAttribute;

        public AutoDMRSDetectionEnabledStateChecker(string autoDMRSDetectionEnabledTag, IStateChecker componentCarrierbandwidthAndLinkDirectionBasedStateChecker)
        {
            _componentCarrierbandwidthAndLinkDirectionBasedStateChecker = componentCarrierbandwidthAndLinkDirectionBasedStateChecker;
            _autoDMRSDetectionEnabledTag = autoDMRSDetectionEnabledTag;
        }

        public override void CheckState(IEnumerable<IDriverAttribute> attributes, IDeviceCapabilities deviceCapabilities, out bool visible, out bool enabled)
        {
            bool resultEnabled, resultVisibility;
            base.CheckState(attributes, deviceCapabilities, out resultVisibility, out resultEnabled);
            // This writes the injected checker's result straight into the out parameters, and the
            // lines below narrow them.
            _componentCarrierbandwidthAndLinkDirectionBasedStateChecker.CheckState(attributes, deviceCapabilities, out visible, out enabled);
            _autoDMRSDetectionEnabledAttribute = _autoDMRSDetectionEnabledAttribute ?? (BooleanAttribute)AttributeUtility.GetAttributeFromTag(attributes, _autoDMRSDetectionEnabledTag);
            // For example, if both checkers report visible and auto detection is true, the control
            // is hidden; when the flag turns false, it shows again.
            visible = visible && (resultVisibility && (!_autoDMRSDetectionEnabledAttribute.CurrentValue));
            enabled = enabled && resultEnabled;
        }

        public override IEnumerable<IDriverAttribute> GetAttributesCausingVisibilityChange(IEnumerable<IDriverAttribute> attributes)
        {
            var list = _componentCarrierbandwidthAndLinkDirectionBasedStateChecker.GetAttributesCausingVisibilityChange(attributes).ToList();
            _autoDMRSDetectionEnabledAttribute = _autoDMRSDetectionEnabledAttribute ?? (BooleanAttribute)AttributeUtility.GetAttributeFromTag(attributes, _autoDMRSDetectionEnabledTag);
            list.Add(_autoDMRSDetectionEnabledAttribute);
            return list;
        }
    }
}
