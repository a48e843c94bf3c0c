using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn;
using System.Collections.Generic;
namespace NationalInstruments.InstrumentFramework.RFmx.Lte
{
    /// <summary>
    /// This checker describes the enabled state of the ACP wizard controls which are dependent on the Configurable Number Of Offsets attribute. 
    /// </summary>
    public sealed class AcpNumberOfOffsetsEnabledStateChecker : BaseEnabledStateChecker
    {
        private readonly string _configurableNumberofOffsetsEnabledAttributeTag = AttributeTag.ACP_Offset_ConfigurableNumberofOffsetsEnabled.ToString();

        private IBooleanAttribute _configurableNumberofOffsetsEnabledAttribute;

        public AcpNumberOfOffsetsEnabledStateChecker()
        {
        }
        /// <summary>
        ///     Checks the state of the controls, that are dependent on the ACP_ConfigurableNumberofOffsetsEnabled attribute.
        /// </summary>
        public override void CheckState(IEnumerable<IDriverAttribute> attributes, IDeviceCapabilities deviceCapabilities, out bool visible, out bool enabled)
        {
            base.CheckState(attributes, deviceCapabilities, out visible, out enabled);
            // The offsets attribute is consulted only when the base checker already enables the
            // control, so a base-disabled control stays disabled. Visibility comes from the base
            // checker alone.
            if (enabled)
            {
                // The attribute is looked up once and then cached for the life of this checker, so
                // later calls ignore the attribute collection passed in.
                _configurableNumberofOffsetsEnabledAttribute = _configurableNumberofOffsetsEnabledAttribute ?? (IBooleanAttribute)AttributeUtility.GetAttributeFromTag(attributes, _configurableNumberofOffsetsEnabledAttributeTag);
                // The control is enabled only while configurable number of offsets is turned on.
                enabled = _configurableNumberofOffsetsEnabledAttribute.CurrentValue;
            }
        }
    }
}
