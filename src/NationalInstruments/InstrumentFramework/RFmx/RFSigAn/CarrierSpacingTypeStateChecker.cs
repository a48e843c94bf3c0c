using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;

namespace NationalInstruments.InstrumentFramework.RFmx.RFSigAn
{
    /// <summary>
    /// A State Checker which enables the attribute in the UI only when the carrier spacing type attribute has the given carrier spacing type as its current value
    /// </summary>
    public sealed class CarrierSpacingTypeStateChecker : BaseEnabledStateChecker
    {
        /// <summary>
        /// Tag of the carrier spacing type attribute whose value gates this attribute; it is also
        /// the tag watched for changes in CheckForConfigure.
        /// </summary>
        readonly string _carrierSpacingTypeTag;
        /// <summary>
        /// Selector string used together with the tag to pick the one carrier spacing type
        /// attribute, since several can share the tag.
        /// </summary>
        readonly IDictionary<string, int> _carrierSpacingTypeSelectorString;
        readonly CarrierSpacingType _carrierspacingTypeDeterminingEnabledState;
        /// <summary>
        /// Looked up on first use and then reused, so the attribute collection is searched only
        /// once per checker instance.
        /// </summary>
        EnumAttribute<long> _carrierSpacingTypeAttribute;

        /// <summary>
        /// Initializes a new instance of the <see cref="CarrierSpacingTypeStateChecker" /> class with the given parameters
        /// </summary>
        /// <param name="carrierSpacingTypeTag">
        /// The Carrier Spacing Type Tag
        /// </param>
        /// <param name="carrierSpacingTypeSelectorString">
        /// The Selector String
        /// </param>
        /// <param name="carrierspacingTypeDeterminingEnabledState">
        /// The CarrierSpacingType value which determines the state of the attribute
        /// </param>
        public CarrierSpacingTypeStateChecker(string carrierSpacingTypeTag, IDictionary<string, int> carrierSpacingTypeSelectorString, CarrierSpacingType carrierspacingTypeDeterminingEnabledState)
        {
            _carrierSpacingTypeTag = carrierSpacingTypeTag;
            _carrierSpacingTypeSelectorString = carrierSpacingTypeSelectorString;
            _carrierspacingTypeDeterminingEnabledState = carrierspacingTypeDeterminingEnabledState;
        }

        /// <inheritdoc/>
        public override void CheckState(IEnumerable<InstrumentFramework.RFSigAn.IDriverAttribute> attributes, IDeviceCapabilities deviceCapabilities, out bool visible, out bool enabled)
        {
            // The base checker decides first; the carrier spacing comparison can only turn an
            // enabled attribute off, never turn a disabled one on.
            base.CheckState(attributes, deviceCapabilities, out visible, out enabled);
            if (enabled)
            {
                // The cast assumes the tag and selector resolve to an EnumAttribute<long>; any
                // other type throws InvalidCastException.
                _carrierSpacingTypeAttribute = _carrierSpacingTypeAttribute ?? (EnumAttribute<long>)AttributeUtility.GetAttributeFromTagAndSelectorString(attributes, _carrierSpacingTypeTag, _carrierSpacingTypeSelectorString);
                // Both sides are compared as int, so the enum value and the attribute's long value
                // must share the same numbering.
                enabled = (int)_carrierspacingTypeDeterminingEnabledState == (int)_carrierSpacingTypeAttribute.CurrentValue;
            }
        }

        /// <inheritdoc/>
        public override bool CheckForConfigure(InstrumentFramework.RFSigAn.IDriverAttribute currentAttribute, IEnumerable<InstrumentFramework.RFSigAn.IDriverAttribute> attributes, IEnumerable<InstrumentFramework.RFSigAn.IDriverAttribute> changedAttributes, IDeviceCapabilities deviceCapabilities)
        {
            // Recomputes the state so that a disabled attribute is never reconfigured, whatever
            // else changed.
            CheckState(attributes, deviceCapabilities, out var visible, out var enabled);
            // Reconfigure only when the matching carrier spacing type attribute itself changed; a
            // change to the same tag with a different selector string does not count.
            return enabled &&
            changedAttributes.Any(attribute => attribute.Tag == _carrierSpacingTypeTag && AttributeUtility.CompareRfmxSelectorString((IRFmxAttribute)attribute, _carrierSpacingTypeSelectorString));
        }
    }
}
