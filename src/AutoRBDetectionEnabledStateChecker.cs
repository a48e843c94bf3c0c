using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn;
using System.Collections.Generic;
using System.Linq;
namespace NationalInstruments.InstrumentFramework.RFmx.Lte
{
    /// <summary>
    ///  machine state description for the controls that show only while auto resource block detection is off.
    /// </summary>
    public sealed class AutoRBDetectionEnabledStateChecker : BaseEnabledStateChecker
    {
        private readonly IStateChecker _linkDirectionBasedStateChecker;
        private readonly string _autoRBDetectionEnabledTag;
        private BooleanAttribute _autoRBDetectionEnabledAttribute;

        public AutoRBDetectionEnabledStateChecker(string autoRBDetectionEnabledTag, IStateChecker linkDirectionBasedStateChecker)
        {
            _linkDirectionBasedStateChecker = linkDirectionBasedStateChecker;
            _autoRBDetectionEnabledTag = autoRBDetectionEnabledTag;
        }

        public override void CheckState(IEnumerable<IDriverAttribute> attributes, IDeviceCapabilities deviceCapabilities, out bool visible, out bool enabled)
        {
            bool resultEnabled, resultVisibility;
            base.CheckState(attributes, deviceCapabilities, out resultVisibility, out resultEnabled);
            // The out parameters are first filled by the composed link direction checker and then
            // narrowed by the conditions below.
            _linkDirectionBasedStateChecker.CheckState(attributes, deviceCapabilities, out visible, out enabled);
            _autoRBDetectionEnabledAttribute = _autoRBDetectionEnabledAttribute ?? (BooleanAttribute)AttributeUtility.GetAttributeFromTag(attributes, _autoRBDetectionEnabledTag);
            // Visible only when the composed checker and the base checker both allow it and auto
            // resource block detection is off.
            visible = visible && (resultVisibility && (!_autoRBDetectionEnabledAttribute.CurrentValue));
            enabled = enabled && resultEnabled;
        }

        public override IEnumerable<IDriverAttribute> GetAttributesCausingVisibilityChange(IEnumerable<IDriverAttribute> attributes)
        {
            // Adds the auto RB detection attribute to the composed checker's triggers, because its
            // value also controls visibility.
            var list = _linkDirectionBasedStateChecker.GetAttributesCausingVisibilityChange(attributes).ToList();
            _autoRBDetectionEnabledAttribute = _autoRBDetectionEnabledAttribute ?? (BooleanAttribute)AttributeUtility.GetAttributeFromTag(attributes, _autoRBDetectionEnabledTag);
            list.Add(_autoRBDetectionEnabledAttribute);
            return list;
        }
    }
}
