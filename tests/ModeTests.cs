using System.Linq;
using Xunit;

namespace Lte.Tests
{
    public class ModeTests
    {
        [Fact]
        public void LinkDirectionAndDuplexDecideWhatTheModeShows()
        {
            var host = new PluginHost();
            host.Set("LinkDirection", "Downlink");
            Assert.True(host.Visible(host.Get("eNodeBCategory")));
            Assert.True(host.Visible(host.Get("ComponentCarrier_Downlink_ChannelConfigurationMode")));
            Assert.False(host.Visible(host.Get("SpecialSubframeConfiguration")));
            host.Set("DuplexScheme", "TDD");
            Assert.True(host.Visible(host.Get("SpecialSubframeConfiguration")));
            Assert.False(host.Get("SpecialSubframeConfiguration").TrySetValue("10", out _));
        }

        [Fact]
        public void CarrierTreeFollowsItsCounts()
        {
            var host = new PluginHost();
            host.Set("NumberofSubblocks", "2");
            host.Set("ComponentCarrier_NumberofComponentCarriers", "3", "1");
            var carriers = host.All.Where(x => x.Attribute.Tag == "ComponentCarrier_Frequency" && x.Path.StartsWith("1/")).Select(x => (NationalInstruments.InstrumentFramework.RFmx.RFSigAn.IRFmxAttribute)x.Attribute).ToList();
            Assert.Equal(new[] { 0, 1, 2 }, carriers.Select(c => c.SelectorStringDictionary["LTEcarrier"]));
            Assert.All(carriers, c => Assert.Equal(1, c.SelectorStringDictionary["LTEsubblock"]));
            host.Set("NumberofSubblocks", "0");
            Assert.Equal(1L, host.Get("NumberofSubblocks").Value);
        }
    }
}
