/*
 * Checks the LTE mode's own settings, each test starting from a fresh PluginHost with no readings.
 * The tests cover which attributes link direction and duplex scheme show and how the subblock and
 * carrier collections follow their counts. They also check that a legacy center frequency takes
 * precedence over the subblock frequency, and how the mode settings panel is laid out.
 */
using System.Linq;
using NationalInstruments.InstrumentFramework.RFSigAn;
using Xunit;

namespace Lte.Tests
{
    public class ModeTests
    {
        [Fact]
        public void LinkDirectionAndDuplexDecideWhatTheModeShows()
        {
            var host = new PluginHost();
            // Under the default Uplink the DMRS auto-detection setting is visible; it must be
            // hidden once Downlink is set.
            Assert.True(host.Visible(host.Get("ComponentCarrier_AutoDMRSDetectionEnabled")));
            host.Set("LinkDirection", "Downlink");
            Assert.False(host.Visible(host.Get("ComponentCarrier_AutoDMRSDetectionEnabled")));
            Assert.True(host.Visible(host.Get("eNodeBCategory")));
            Assert.True(host.Visible(host.Get("ComponentCarrier_Downlink_ChannelConfigurationMode")));
            Assert.False(host.Visible(host.Get("SpecialSubframeConfiguration")));
            // The special subframe configuration only appears for TDD, and 10 must be refused.
            host.Set("DuplexScheme", "TDD");
            Assert.True(host.Visible(host.Get("SpecialSubframeConfiguration")));
            Assert.False(host.Get("SpecialSubframeConfiguration").TrySetValue("10", out _));
        }

        [Fact]
        public void CarrierTreeFollowsItsCounts()
        {
            var host = new PluginHost();
            host.Set("NumberofSubblocks", "2");
            // Three carriers, set on subblock 1 only (path "1").
            host.Set("ComponentCarrier_NumberofComponentCarriers", "3", "1");
            // The "1/" path prefix keeps subblock 1's carrier frequencies; the cast exposes their
            // selector context.
            var carriers = host.All.Where(x => x.Attribute.Tag == "ComponentCarrier_Frequency" && x.Path.StartsWith("1/")).Select(x => (NationalInstruments.InstrumentFramework.RFmx.RFSigAn.IRFmxAttribute)x.Attribute).ToList();
            Assert.Equal(new[] { 0, 1, 2 }, carriers.Select(c => c.SelectorStringDictionary["LTEcarrier"]));
            Assert.All(carriers, c => Assert.Equal(1, c.SelectorStringDictionary["LTEsubblock"]));
            // Zero is accepted by TrySetValue, but the count must read back as 1.
            host.Set("NumberofSubblocks", "0");
            Assert.Equal(1L, host.Get("NumberofSubblocks").Value);
            // Carrier frequency is disabled until the spacing type on its subblock is User.
            Assert.False(host.State(host.Get("ComponentCarrier_Frequency", "0/0")).Enabled);
            host.Set("ComponentCarrierSpacingType", "User", "0");
            Assert.True(host.State(host.Get("ComponentCarrier_Frequency", "0/0")).Enabled);
        }

        [Fact]
        public void LegacyCenterFrequencyWinsOverTheSubblockFrequency()
        {
            var host = new PluginHost();
            host.Set("NumberofSubblocks", "2");
            var legacy = host.Get("LegacyFrequencyAuthored");
            var subblockFrequency = host.Get("SubblockFrequency", "1");
            Assert.False(host.Visible(host.Get("Repeated_CenterFrequency", "1")));
            // Writes 2.1e9 on subblock1 directly through the driver. Querying the legacy flag must
            // then make the repeated center frequency visible.
            host.Driver.SetAttribute("subblock1", 3145729, 2.1e9);
            legacy.Query(host.Driver);
            Assert.True(host.Visible(host.Get("Repeated_CenterFrequency", "1")));
            subblockFrequency.Configure(host.Driver);
            // After Configure, the subblock frequency must not be readable on subblock1 (non-zero
            // status).
            Assert.NotEqual(0, host.Driver.GetAttribute("subblock1", subblockFrequency.Identifier, out _));
        }

        [Fact]
        public void ModePanelLaysOutFrequencyLevelLinkAndTrigger()
        {
            var host = new PluginHost();
            // The cast requires the panel to be the multiple-measurement kind.
            var panel = (IModeSettingsPanelMultipleMeasurements)host.Mode.CreateSettingsPanel();
            var attributes = host.ModeAttributes.ToDictionary(x => x.Tag);
            var tier1 = new TierOneSettingsPanelBuilder();
            // Tier one is expected to hold three rows: center frequency, reference level with the
            // auto-level button, and link direction with bandwidth.
            Assert.Equal(new[] { "Center Frequency=1950000000 Hz", "Reference Level=0, AutoLevel_ActionButton=False", "Link Direction=Uplink, Bandwidth=10 MHz" },
                panel.CreatePersonalityTier1ViewModelAttributes(tier1, attributes).Select(x => x.Describe()));
            var trigger = new SettingsPanelViewModelAttributeBuilder(host.ModeAttributes);
            // The trigger header callback adds a single item, whose description must start with
            // the default trigger type.
            panel.CreateTriggerSection(trigger, tier1, attributes, trigger.CreateTriggerHeaderSection);
            Assert.StartsWith("Trigger: Trigger Type=None", trigger.Items.Single().Describe());
            // Collections are keyed by the tag of their index attribute.
            var collections = host.ModeCollections.ToDictionary(x => x.ValueIdentificationAttribute.Tag);
            var pages = panel.CreateAdditionalModeTierTwoListItems(new TierTwoSettingsPanelBuilder(host.All.Select(x => x.Attribute)), attributes, collections).ToList();
            // Describe may return null, so the check uses ?. and compares with true.
            Assert.Contains(pages.SelectMany(p => p.CreateViewModelAttributes()), x => x.Describe()?.StartsWith("MIMO Settings: Number of DUT Antennas=1") == true);
        }
    }
}
