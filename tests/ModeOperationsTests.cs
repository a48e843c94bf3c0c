/*
 * Drives the LTE mode operations directly, either through PluginHost.Operations or through the
 * StaticModeOperations helpers with the host's DriverOperations. The tests cover how selector
 * strings are built from context indexes and how results are created, listed and chosen. They also
 * check how the auto-level action writes the reference level and how the fetch helpers fill and
 * order traces.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments;
using NationalInstruments.InstrumentFramework;
using NationalInstruments.InstrumentFramework.RFmx.Lte;
using Xunit;

namespace Lte.Tests
{
    public class ModeOperationsTests
    {
        [Fact]
        public void SelectorStringNestsSignalResultSubblockAndCarrier()
        {
            var host = new PluginHost(signalName: "sig");
            // The expected string nests signal, then result, then subblock and carrier, with
            // nothing between result:: and the following slash.
            host.Operations.GetSelectorString(new Dictionary<string, int> { { "LTESignal", 0 }, { "LTEsubblock", 1 }, { "LTEcarrier", 2 }, { "LTEResult", 0 } }, out var selector);
            Assert.Equal("signal::sig/result::/subblock1/carrier2", selector);
            // A key that is not recognised adds nothing to the selector.
            host.Operations.GetSelectorString(new Dictionary<string, int> { { "LTESignal", 0 }, { "Unknown", 3 } }, out var unmatched);
            Assert.Equal("signal::sig", unmatched);
        }

        [Fact]
        public void ResultsListTheActiveFirstAndInitiateWritesIntoTheChosenResult()
        {
            var host = new PluginHost();
            // Each ChangeResult followed by Initiate writes into that result, so both r1 and r2
            // exist afterwards.
            host.Operations.ChangeResult(new Result("r1", ResultType.Primary));
            host.Operations.Initiate();
            host.Operations.ChangeResult(new Result("r2", ResultType.Primary));
            host.Operations.Initiate();
            // A second operations object initialised on the same session must still list both
            // results.
            var reopened = host.Mode.CreateModeOperations();
            reopened.Initialize("", host.Session);
            var results = reopened.GetAllResults().ToList();
            Assert.Equal(new[] { "r2", "r1" }, results.Select(r => r.ResultName));
            // The result written last comes first as Primary; the earlier one comes back as
            // Snapshot.
            Assert.Equal(new[] { ResultType.Primary, ResultType.Snapshot }, results.Select(r => r.ResultType).ToArray());
        }

        [Fact]
        public void ResultsWithoutAResultKeyAreReadFromTheChosenSnapshot()
        {
            // The reading lives under the named result snap1.
            var host = new PluginHost("result::snap1/subblock0/carrier0 | 3182612 = 0.0005");
            host.Operations.ChangeResult(new Result("snap1", ResultType.Snapshot));
            host.Operations.Initiate();
            // The path carries no result key, so the query must go to the result chosen by
            // ChangeResult and read 0.0005.
            var burstWidth = host.Get("PVT_Results_BurstWidth", "0/0");
            burstWidth.Query(host.Driver);
            Assert.Equal(0.0005, (double)burstWidth.Value);
        }

        [Fact]
        public void AutoLevelButtonSetsTheReferenceLevelTheAnalyserReports()
        {
            // The AutoLevel reading of -3.5 is the level the analyser reports.
            var host = new PluginHost("AutoLevel = -3.5");
            host.Set("AutoLevel_ActionButton", "True");
            host.Get("AutoLevel").Configure(host.Driver);
            var level = host.Get("ReferenceLevel");
            level.Query(host.Driver);
            Assert.Equal(-3.5, (double)level.Value);
            // Once it has run, the action button must read False again.
            Assert.False((bool)host.Get("AutoLevel").Value);

            // With no AutoLevel reading, the reference level must keep the -10 written before.
            var unread = new PluginHost();
            unread.Set("ReferenceLevel", "-10");
            unread.Get("ReferenceLevel").Configure(unread.Driver);
            unread.Set("AutoLevel_ActionButton", "True");
            unread.Get("AutoLevel").Configure(unread.Driver);
            unread.Get("ReferenceLevel").Query(unread.Driver);
            Assert.Equal(-10.0, (double)unread.Get("ReferenceLevel").Value);
        }

        [Fact]
        public void AbsolutePowerTracesAreStoredInReverseWithOffsetsSharingAPlot()
        {
            var host = new PluginHost("result:: | Acp.AbsolutePowersTrace[0] = 1e9 1 : 1 2\nresult:: | Acp.AbsolutePowersTrace[2] = 3e9 1 : 5");
            // Three selectors with readings only for indexes 0 and 2. The output is reversed, so
            // index 2 (start 3e9) comes first and the middle one has no samples.
            StaticModeOperations.FetchAbsolutePowerTrace(host.Driver, new[] { "subblock0/carrier0", "subblock0/offset0", "subblock0/offset1" }, 1, out var spectrums);
            Assert.Equal(new[] { 3e9, 0, 1e9 }, spectrums.Select(s => s.SampleCount == 0 ? 0 : s.StartFrequency));
            // Each spectrum has a single extended property, expected as 1, 1, 0: the two offsets
            // share one value, and the carrier, last after reversal, gets 0.
            Assert.Equal(new object[] { 1, 1, 0 }, spectrums.Select(s => s.ExtendedProperties.Values.Single()));
        }

        [Fact]
        public void FetchesKeepTheTraceTheirNameAsksFor()
        {
            var host = new PluginHost("result::/subblock0/carrier0 | ModAcc.Pdsch16QamConstellation = 1,1 -1,1\n" +
                "result::/subblock0/carrier0 | Pvt.SignalPowerTrace.SignalPower = 0 1 : -20 -21\n" +
                "result::/subblock0/carrier0 | Pvt.SignalPowerTrace.AbsoluteLimit = 0 1 : -48\n" +
                "result::/subblock0/carrier0 | ModAcc.SpectralFlatnessTrace.UpperMask = 0 1 : 4 4 4");
            const string selector = "result::/subblock0/carrier0";
            // Each helper is checked only on sample counts, which differ per reading, so a helper
            // that fetched the wrong trace would fail.
            StaticModeOperations.FetchPDSCHConstellationTrace(host.Driver, new[] { selector }, 1, out var pdsch);
            Assert.Equal(2, pdsch.Single().SampleCount);
            AnalogWaveform<float> power = null, limit = null;
            // Passed as null by ref; each helper must assign the waveform it fetched.
            StaticModeOperations.FetchPvtSignalPowerTrace(host.Driver, selector, 1, ref power);
            StaticModeOperations.FetchPvtAbsoluteLimitTrace(host.Driver, selector, 1, ref limit);
            Assert.Equal(new[] { 2, 1 }, new[] { power.SampleCount, limit.SampleCount });
            Spectrum<float> upper = null;
            StaticModeOperations.FetchSpectralFlatnessUpperLimitTrace(host.Driver, selector, 1, ref upper);
            Assert.Equal(3, upper.SampleCount);
        }
    }
}
