using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn;
using System.Collections.Generic;
using System.Linq;
namespace NationalInstruments.InstrumentFramework.RFmx.Lte
{
    /// <summary>
    ///  machine state description for the SRS controls of one carrier, shown only while SRS is enabled on that carrier.
    /// </summary>
    public sealed class SRSStateChecker : BaseEnabledStateChecker
    {
        private readonly IStateChecker _linkDirectionBasedStateChecker;
        private readonly string _sRSEnabledTag;
        /// <summary>
        /// Selector string of the carrier, used together with the tag to pick this carrier's SRS
        /// Enabled attribute, since every carrier has one with the same tag.
        /// </summary>
        private readonly IDictionary<string, int> _sRSEnabledSelectorString;
        private BooleanAttribute _sRSEnabledAttribute;

        public SRSStateChecker(string sRSEnabledTag, IStateChecker linkDirectionBasedStateChecker, IDictionary<string, int> sRSEnabledSelectorString)
        {
            _linkDirectionBasedStateChecker = linkDirectionBasedStateChecker;
            _sRSEnabledTag = sRSEnabledTag;
            _sRSEnabledSelectorString = sRSEnabledSelectorString;
        }

        public override void CheckState(IEnumerable<IDriverAttribute> attributes, IDeviceCapabilities deviceCapabilities, out bool visible, out bool enabled)
        {
            bool resultEnabled, resultVisibility;
            base.CheckState(attributes, deviceCapabilities, out resultVisibility, out resultEnabled);
            // The out parameters are first filled by the composed link direction checker and then
            // narrowed by the conditions below.
            _linkDirectionBasedStateChecker.CheckState(attributes, deviceCapabilities, out visible, out enabled);
            _sRSEnabledAttribute = _sRSEnabledAttribute ?? (BooleanAttribute)AttributeUtility.GetAttributeFromTagAndSelectorString(attributes, _sRSEnabledTag, _sRSEnabledSelectorString);
            // Visible only when the composed checker and the base checker both allow it and SRS is
            // enabled on this carrier.
            visible = visible && (resultVisibility && _sRSEnabledAttribute.CurrentValue);
            enabled = enabled && resultEnabled;
        }

        public override IEnumerable<IDriverAttribute> GetAttributesCausingVisibilityChange(IEnumerable<IDriverAttribute> attributes)
        {
            // Adds this carrier's SRS Enabled attribute to the composed checker's triggers, because
            // its value also controls visibility.
            var list = _linkDirectionBasedStateChecker.GetAttributesCausingVisibilityChange(attributes).ToList();
            _sRSEnabledAttribute = _sRSEnabledAttribute ?? (BooleanAttribute)AttributeUtility.GetAttributeFromTagAndSelectorString(attributes, _sRSEnabledTag, _sRSEnabledSelectorString);
            list.Add(_sRSEnabledAttribute);
            return list;
        }
    }
}
