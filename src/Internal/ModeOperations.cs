/*
 * Wraps one RFmx LTE signal configuration handle so the framework can pick a signal, track
 * results, build selector strings, run measurements and fetch traces.
 * ChangeSignalConfigurationName (through Initialize) or InitializeForMonitorMode must run first,
 * because they set the LTE handle that every measurement and fetch member calls through, and
 * Dispose clears it. Two result fields are kept apart: the active result is what the session
 * reports as live for the signal, while the current result can be moved to a snapshot by
 * ChangeResult. Initiate, analysis, waiting, status checks and selector building use the current
 * result. Fetch methods strip the signal part from the caller's selector before passing it on, and
 * many of them give the returned traces fixed display names.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using NationalInstruments;
using NationalInstruments.RFmx.InstrMX;
using NationalInstruments.RFmx.LteMX;
using NationalInstruments.InstrumentFramework;
using NationalInstruments.InstrumentFramework.RFSigAn;
using NationalInstruments.InstrumentFramework.RFmx.Mode;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFmx.Lte.Resources;

namespace NationalInstruments.InstrumentFramework.RFmx.Lte.Internal
{
    /// SIGNAL SPECIFIC CODE
    /// This module handles the interaction with the LTE library.
    internal sealed class ModeOperations : IModeOperationsInternal, IModeOperations, ILegacyFrequencyOperations
    {
        /// <summary>
        /// Passed to the session when querying configuration state and the active result name, so
        /// those lookups are scoped to the LTE personality.
        /// </summary>
        private readonly RFmxInstrMXPersonalities _personalityID = RFmxInstrMXPersonalities.Lte;

        /// <summary>
        /// Set by both initialization paths. An empty name makes them use the session's default LTE
        /// signal configuration instead of a named one.
        /// </summary>
        private string _activeSignalName = "";
        /// <summary>
        /// The result named by Initiate, the analyze calls, WaitForMeasurementComplete,
        /// IsMeasurementDone and GetStringSpecifiers. ChangeResult can point it at a snapshot while
        /// _activeResult stays unchanged.
        /// </summary>
        private Result _currentResult = new Result("", ResultType.Primary);
        /// <summary>
        /// The result the session reports as active for the signal. GetAllResults always places
        /// this object first and marks other stored names as snapshots.
        /// </summary>
        private Result _activeResult = new Result("", ResultType.Primary);
        /// <summary>
        /// Fixed key set used by FetchAbsolutePowerTrace to build a selector holding only the
        /// signal and result parts. GetStringSpecifiers tests only for the presence of these keys,
        /// so their zero values have no effect.
        /// </summary>
        private readonly Dictionary<string, int> _acpAbsolutePowersTraceSelectorStringDictionary = new Dictionary<string, int>
            {
                {"LTESignal", 0},
                {"LTEResult", 0}
            };

		/// <summary>
		/// Key under which FetchAbsolutePowerTrace stores an integer grouping value in each
		/// returned spectrum's ExtendedProperties.
		/// </summary>
		private const string PlotVisualSpecifierTag = "PlotVisualSpecifier";

		/// <summary>
		/// Channel names attached to fetched constellation waveforms. The data and DMRS names are
		/// shared by the PUSCH, NPUSCH and PSSCH fetches, which each return a data trace and a DMRS
		/// trace.
		/// </summary>
		private const string DataConstellation = "Data Constellation";
		private const string DMRSConstellation = "DMRS Constellation";
		private const string SRSConstellation = "SRS Constellation";
		private const string QPSKConstellation = "QPSK Constellation";
		private const string Constellation16QAM = "16QAM Constellation";
		private const string Constellation64QAM = "64QAM Constellation";
		private const string Constellation256QAM = "256QAM Constellation";
		private const string Constellation1024QAM = "1024QAM Constellation";
		private const string CSRSConstellation = "CSRS Constellation";
		private const string PBCHConstellation = "PBCH Constellation";
		private const string PCFICHConstellation = "PCFICH Constellation";
		private const string PDCCHConstellation = "PDCCH Constellation";
		private const string PHICHConstellation = "PHICH Constellation";
		private const string PDSCHConstellation = "PDSCH Constellation";
		private const string PSSConstellation = "PSS Constellation";
		private const string SSSConstellation = "SSS Constellation";

        /// <summary>
        /// Only stores the attribute info. No session or LTE handle is touched until Initialize or
        /// InitializeForMonitorMode is called.
        /// </summary>
        public ModeOperations(RFmxAttributeInfo limitedConfigurationChangeAttributeInfo)
        {
            LimitedConfigurationChangeAttributeInfo = limitedConfigurationChangeAttributeInfo;
        }

        public string ActiveSignalName
        {
            get { return _activeSignalName; }
        }

        public string CurrentResultName
        {
            get { return _currentResult.ResultName; }
        }

        public Result CurrentResult
        {
            get { return _currentResult; }
        }

        public RFmxInstrMXPersonalities PersonalityID
        {
            get { return _personalityID; }
        }

        /// <summary>
        /// Returns false unconditionally, so callers never treat a cached result as available from
        /// this mode.
        /// </summary>
        public bool CachedResultAvailable
        {
            get { return false; }
        }

        public RFmxAttributeInfo LimitedConfigurationChangeAttributeInfo { get; private set; }

        public int NumberOfSubblockAttributeId
        {
            get { return ModeAttributes.NumberOfSubblocksId; }
        }

        /// <summary>
        /// Builds a new three-element list on every get, so a caller that changes the returned list
        /// does not affect later reads.
        /// </summary>
        public IEnumerable<int> LegacyPerSubblockAttributeIds
        {
            get
            {
                return new List<int>
                    {
                        ModeAttributes.CenterFrequencyId,
                        ModeAttributes.FrequencyDefinitionId,
                        ModeAttributes.CenterFrequencyForLimitsId
                    };
            }
        }

        /// <summary>
        /// Null before initialization and after Dispose. Every measurement, fetch and configuration
        /// member dereferences it without a check, so the initialization order matters.
        /// </summary>
        private RFmxLteMX LTE { get; set; }


        /// <summary>
        /// Delegates fully, so a normal start also queries the session for configuration state and
        /// resets both result fields.
        /// </summary>
        public void Initialize(string signalName, RFmxInstrMX instrSession)
        {
            ChangeSignalConfigurationName(signalName, instrSession);
        }

        /// <summary>
        /// Monitor-mode entry. Unlike ChangeSignalConfigurationName, it does not ask the session
        /// which result is active; the caller's result becomes both the active and the current
        /// result as given.
        /// </summary>
        public void InitializeForMonitorMode(string signalName, Result result, RFmxInstrMX instrSession)
        {
            _activeSignalName = signalName;
            // A null or empty name selects the session's default LTE configuration; any other name
            // selects that named configuration.
            if (String.IsNullOrEmpty(signalName) || signalName.Equals(String.Empty))
            {
                LTE = instrSession.GetLteSignalConfiguration();
            }
            else
            {
                LTE = instrSession.GetLteSignalConfiguration(signalName);
            }
            _activeResult = result;
            _currentResult = result;
        }

        /// <summary>
        /// Rebinds the handle to the named signal, then derives the active result from the session.
        /// If the session reports the signal as Configured, the active result takes the name
        /// reported by GetActiveResultName; otherwise it is an empty-named primary result. The
        /// current result is then reset to the active one.
        /// </summary>
        public void ChangeSignalConfigurationName(string newSignalName, RFmxInstrMX instrSession)
        {
            _activeSignalName = newSignalName;

            if (string.IsNullOrEmpty(newSignalName) || newSignalName.Equals(String.Empty))
                LTE = instrSession.GetLteSignalConfiguration();
            else
                LTE = instrSession.GetLteSignalConfiguration(newSignalName);

            // These defaults mean a failed or throwing state query counts as not configured, so
            // the active result falls back to the empty name.
            var configState = RFmxInstrMXSignalConfigurationState.NotCreated;
            ulong configModifications = 0;
            // Any exception from building the signal string or querying the state is swallowed
            // here, leaving configState at NotCreated.
            try
            {
                var signalString = SelectorStringUtility.BuildSignalString(_activeSignalName);
                instrSession.GetSignalConfigurationState(signalString, _personalityID, out configState, out configModifications);
            }
            catch (Exception)
            {
            }

            if (configState == RFmxInstrMXSignalConfigurationState.Configured)
                _activeResult = new Result(GetActiveResultName(instrSession), ResultType.Primary);
            else
                _activeResult = new Result("", ResultType.Primary);
            // Resetting the current result drops any snapshot that ChangeResult selected for the
            // previous signal.
            _currentResult = _activeResult;
        }

        /// <summary>
        /// No validation is done. Later Initiate, analyze, wait, status and selector-building calls
        /// use whatever result is given here.
        /// </summary>
        public void ChangeResult(Result newResult)
        {
            _currentResult = newResult;
        }

        /// <summary>
        /// Lists the named results stored for the signal, with the active result first. Names equal
        /// to the active name become Primary and others become Snapshot. A persisted result, when
        /// reported, is added with an empty name and the label "**Result". Example: stored names
        /// {"A","B"} with active "B" give A(Snapshot), B(Primary); removing "B" and inserting the
        /// active object yields [B, A].
        /// </summary>
        public IEnumerable<Result> GetAllResults()
        {
            string[] measurementResultNames = new string[0];
            bool persistedResultExists = false;
			// If the query throws, the array stays empty and the flag stays false, so the returned
			// list holds only the active result.
			try
            {
				LTE.GetAllNamedResultNames(string.Empty, out measurementResultNames, out persistedResultExists);
            }
            catch (Exception)
            {
            }

            var resultList = new List<Result>();
            foreach (var resultName in measurementResultNames)
            {
                var resultType = resultName.Equals(_activeResult.ResultName) ? ResultType.Primary : ResultType.Snapshot;
                resultList.Add(new Result(resultName, resultType));
            }

            if (persistedResultExists)
            {
                var persistedResultName = "";
                // The persisted entry has an empty name, so it is Primary only when the active
                // name is also empty. In that case the removal step below drops it and only
                // _activeResult remains at the front.
                var persistedResultType = persistedResultName.Equals(_activeResult.ResultName) ? ResultType.Primary : ResultType.Snapshot;
                resultList.Add(new Result(persistedResultName, "**Result", persistedResultType));
            }

            string activeResultName = _activeResult.ResultName;
            // Every entry whose name matches the active result is dropped before the field's own
            // object is inserted. The active result therefore appears exactly once, even if the
            // library did not list its name.
            resultList.RemoveWhere((result) => result.ResultName.Equals(activeResultName));
            resultList.Insert(0, _activeResult);
            return resultList;
        }

        public int AbortMeasurements(string selectorString)
        {
            return LTE.AbortMeasurements(selectorString);
        }

        public int Commit(String selectorString)
        {
            return LTE.Commit(selectorString);
        }

        /// <summary>
        /// A second call does nothing, because the handle is set to null after the first disposal.
        /// </summary>
        public void Dispose()
        {
            if (LTE != null)
            {
                LTE.Dispose();
                LTE = null;
            }
        }

        /// <summary>
        /// Builds a selector from a key-to-index dictionary. The signal and result parts come from
        /// GetStringSpecifiers, after running any append actions from the builder. Each remaining
        /// key is then tested by substring in a fixed order: carrier, offset, subblock, cluster,
        /// subframe, PDSCH. The first match appends that kind of indexed part, and a key matching
        /// none adds nothing. Parts follow the dictionary's enumeration order. The method always
        /// returns 0.
        /// </summary>
        public int GetSelectorString(IDictionary<string, int> selectorStringDictionary, out string value, SelectorStringActionBuilder selectorStringActionBuilder = null)
        {
            var stringSpecifiers = GetStringSpecifiers(selectorStringDictionary, selectorStringActionBuilder?.ModeSelectorStringAppendActions ?? new List<SelectorStringActionBuilder.ModeSelectorStringBuilderDelegate>());

            foreach (var kvp in selectorStringDictionary)
            {
                // The signal and result keys are skipped because GetStringSpecifiers has already
                // placed those parts.
                if (!kvp.Key.Equals("LTESignal") && !kvp.Key.Equals("LTEResult"))
                {
                    // The order of these tests decides precedence. A key such as "subblockcarrier"
                    // contains "carrier", so it builds a carrier part, never a subblock part.
                    if (kvp.Key.Contains("carrier"))
                        stringSpecifiers = RFmxLteMX.BuildCarrierString(stringSpecifiers, kvp.Value);
                    else if (kvp.Key.Contains("offset"))
                        stringSpecifiers = RFmxLteMX.BuildOffsetString(stringSpecifiers, kvp.Value);
                    else if (kvp.Key.Contains("subblock"))
                        stringSpecifiers = RFmxLteMX.BuildSubblockString(stringSpecifiers, kvp.Value);
                    else if (kvp.Key.Contains("cluster"))
                        stringSpecifiers = RFmxLteMX.BuildClusterString(stringSpecifiers, kvp.Value);
                    else if (kvp.Key.Contains("subframe"))
                        stringSpecifiers = RFmxLteMX.BuildSubframeString(stringSpecifiers, kvp.Value);
                    else if (kvp.Key.Contains("PDSCH"))
                        stringSpecifiers = RFmxLteMX.BuildPdschString(stringSpecifiers, kvp.Value);
                    else
                        stringSpecifiers += String.Empty;
                }
            }

            value = stringSpecifiers;
            return 0;
        }

        /// <summary>
        /// Appends the snapshot's result part only when the current result is a snapshot and the
        /// dictionary asks for the signal but not the result. When "LTEResult" is present,
        /// GetStringSpecifiers has already added a result part.
        /// </summary>
        public void GetSnapshotStringSpecifiers(IDictionary<string, int> selectorStringDictionary, ref string selectorString)
        {
            if (_currentResult.IsSnapshot() && selectorStringDictionary.ContainsKey("LTESignal") &&
                !selectorStringDictionary.ContainsKey("LTEResult"))
            {
                var snapshotResultName = CurrentResult.SnapshotResultName;
                selectorString = SelectorStringUtility.AppendSelectorString(selectorString, RFmxLteMX.BuildResultString(snapshotResultName));
            }
        }

        public int Initiate()
        {
            // Runs the selected measurements under the current result name, so results land in
            // whichever result ChangeResult last selected.
            return LTE.Initiate(String.Empty, CurrentResultName);
        }

        public void AnalyzeIQWaveform(ComplexWaveform<ComplexSingle> waveform)
        {
            // Offline analysis stores its results under the current result name, the same name
            // Initiate uses, so later fetches and status checks find them.
            LTE.AnalyzeIQ1Waveform(String.Empty, CurrentResultName, waveform, true, 0L);
        }
        
        public void AnalyzeSpectrumWaveform(Spectrum<float> spectrum)
        {
            LTE.AnalyzeSpectrum1Waveform(String.Empty, CurrentResultName, spectrum, true, 0L);
        }

        public int WaitForMeasurementComplete(double timeout, IInstrumentNotificationCollection notificationCollection)
        {
            // Waits on a result-scoped selector built from the current result name. It must match
            // the name Initiate or the analyze calls used, or the wait targets a different result.
            return LTE.WaitForMeasurementComplete(RFmxLteMX.BuildResultString(CurrentResultName), timeout);
        }

        /// <summary>
        /// Returns success without configuring anything. In this mode the frequency range is not
        /// set through this call.
        /// </summary>
        public int ConfigureFrequencyStartStop(string selectorString, double startFrequency, double stopFrequency)
        {
            return 0;
        }

        /// <summary>
        /// The default measurement is ACP, enabled on the whole signal through an empty selector.
        /// </summary>
        public int EnableDefaultMeasurement()
        {
            return LTE.SelectMeasurements(string.Empty, RFmxLteMXMeasurementTypes.Acp, true);
        }

        /// <summary>
        /// Returns success without reading the file.
        /// </summary>
        public int ImportGenerationConfiguration(String filePath)
        {
            return 0;
        }

        public void AutoLevel(double measurementInterval, double measurementBandwidth)
        {
            double referenceLevel = 0;

            LTE.AutoLevel(String.Empty, measurementInterval, out referenceLevel);
        }

        public void GetSelectedPorts(out string selectedPorts)
        {
            LTE.GetSelectedPorts(String.Empty, out selectedPorts);
        }

        public int FetchAcpSpectrum(string selectorString, double timeout, ref Spectrum<float> spectrum)
        {
            // The handle is already bound to one signal configuration, so only the rest of the
            // selector is passed on. Most fetch methods below follow the same pattern.
            return LTE.Acp.Results.FetchSpectrum(SelectorStringUtility.RemoveSignalSpecifierFromSelectorString(selectorString), timeout, ref spectrum);
        }

        /// <summary>
        /// Builds its own selector from the fixed signal-and-result dictionary, and uses the
        /// caller's strings only for their count and whether each contains "offset". Trace i is
        /// stored at position n-1-i, so the output is in reverse order. A grouping value starts at
        /// -1 and grows by 1 per non-offset entry or by 0.5 per offset entry, then is rounded up.
        /// Example: [carrier, offset, offset] gives 0, 0.5, 1.0, which round to 0, 1, 1. Only the
        /// last fetch's status is returned.
        /// </summary>
        public int FetchAbsolutePowerTrace(string[] selectorStrings, double timeout, out Spectrum<float>[] spectrums)
        {
            string selectorString;
            int returnVal = 0;
            double plotVisualSpecifier = -1;
            spectrums = new Spectrum<float>[selectorStrings.Length];

            GetSelectorString(_acpAbsolutePowersTraceSelectorStringDictionary, out selectorString);

            for (int selectorIndex = 0; selectorIndex < selectorStrings.Length; ++selectorIndex)
            {
                returnVal = LTE.Acp.Results.FetchAbsolutePowersTrace(SelectorStringUtility.RemoveSignalSpecifierFromSelectorString(selectorString), timeout, selectorIndex, ref spectrums[selectorStrings.Length - selectorIndex - 1]);
                // Adding half a step makes each pair of consecutive offset entries round to the
                // same integer, so they share one grouping value.
                if (selectorStrings[selectorIndex].Contains("offset"))
                    plotVisualSpecifier = plotVisualSpecifier + 0.5;
                else
                    ++plotVisualSpecifier;
                spectrums[selectorStrings.Length - selectorIndex - 1].ExtendedProperties.Add(PlotVisualSpecifierTag, (int)Math.Ceiling(plotVisualSpecifier));
            }

            return returnVal;
        }

        public int FetchChpSpectrum(string selectorString, double timeout, ref Spectrum<float> spectrum)
        {
            return LTE.Chp.Results.FetchSpectrum(SelectorStringUtility.RemoveSignalSpecifierFromSelectorString(selectorString), timeout, ref spectrum);
        }

        /// <summary>
        /// Each per-subcarrier, per-slot and per-symbol ModAcc fetch below passes the stripped
        /// selector and lets the library fill the caller's waveform by reference. The library's
        /// status code is returned unchanged.
        /// </summary>
        public int FetchModAccRMSEVMPerSubcarrierTrace(string selectorString, double timeout, ref AnalogWaveform<float> rmsEvmPerSubcarrierTraces)
        {
            return LTE.ModAcc.Results.FetchEvmPerSubcarrierTrace(SelectorStringUtility.RemoveSignalSpecifierFromSelectorString(selectorString), timeout, ref rmsEvmPerSubcarrierTraces);
        }

        public int FetchModAccMaximumEVMPerSubCarrierTrace(string selectorString, double timeout, ref AnalogWaveform<float> maxEvmPerSubcarrierTraces)
        {
            return LTE.ModAcc.Results.FetchMaximumEvmPerSubcarrierTrace(SelectorStringUtility.RemoveSignalSpecifierFromSelectorString(selectorString), timeout, ref maxEvmPerSubcarrierTraces);
        }

        public int FetchModAccRMSEVMPerSlotTrace(string selectorString, double timeout, ref AnalogWaveform<float> rmsEvmPerSlotTraces)
        {
            return LTE.ModAcc.Results.FetchEvmPerSlotTrace(SelectorStringUtility.RemoveSignalSpecifierFromSelectorString(selectorString), timeout, ref rmsEvmPerSlotTraces);
        }

        public int FetchModAccMaximumEVMPerSlotTrace(string selectorString, double timeout, ref AnalogWaveform<float> maximumEvmPerSlotTraces)
        {
            return LTE.ModAcc.Results.FetchMaximumEvmPerSlotTrace(SelectorStringUtility.RemoveSignalSpecifierFromSelectorString(selectorString), timeout, ref maximumEvmPerSlotTraces);
        }

        public int FetchModAccMaximumFrequencyErrorPerSlotTrace(string selectorString, double timeout, ref AnalogWaveform<float> maximumFrequencyErrorPerSlotTraces)
        {
            return LTE.ModAcc.Results.FetchMaximumFrequencyErrorPerSlotTrace(SelectorStringUtility.RemoveSignalSpecifierFromSelectorString(selectorString), timeout, ref maximumFrequencyErrorPerSlotTraces);
        }

        public int FetchModAccRMSEVMPerSymbolTrace(string selectorString, double timeout, ref AnalogWaveform<float> rmsEvmPerSymbolTraces)
        {
            return LTE.ModAcc.Results.FetchEvmPerSymbolTrace(SelectorStringUtility.RemoveSignalSpecifierFromSelectorString(selectorString), timeout, ref rmsEvmPerSymbolTraces);
        }

        public int FetchModAccMaximumEVMPerSymbolTrace(string selectorString, double timeout, ref AnalogWaveform<float> maximumEvmPerSymbolTraces)
        {
            return LTE.ModAcc.Results.FetchMaximumEvmPerSymbolTrace(SelectorStringUtility.RemoveSignalSpecifierFromSelectorString(selectorString), timeout, ref maximumEvmPerSymbolTraces);
        }

        public int FetchModAccEVMHighPerSymbolTrace(string selectorString, double timeout, ref AnalogWaveform<float> evmHighPerSymbolTraces)
        {
            return LTE.ModAcc.Results.FetchEvmHighPerSymbolTrace(SelectorStringUtility.RemoveSignalSpecifierFromSelectorString(selectorString), timeout, ref evmHighPerSymbolTraces);
        }

        public int FetchModAccEVMLowPerSymbolTrace(string selectorString, double timeout, ref AnalogWaveform<float> evmLowPerSymbolTraces)
        {
            return LTE.ModAcc.Results.FetchEvmLowPerSymbolTrace(SelectorStringUtility.RemoveSignalSpecifierFromSelectorString(selectorString), timeout, ref evmLowPerSymbolTraces);
        }

        public int FetchModAccRMSMagnitudeErrorPerSymbolTrace(string selectorString, double timeout, ref AnalogWaveform<float> rmsMagnitudeErrorPerSymbolTraces)
        {
            return LTE.ModAcc.Results.FetchRmsMagnitudeErrorPerSymbolTrace(SelectorStringUtility.RemoveSignalSpecifierFromSelectorString(selectorString), timeout, ref rmsMagnitudeErrorPerSymbolTraces);
        }

        public int FetchModAccMaximumMagnitudeErrorPerSymbolTrace(string selectorString, double timeout, ref AnalogWaveform<float> maximumMagnitudeErrorPerSymbolTraces)
        {
            return LTE.ModAcc.Results.FetchMaximumMagnitudeErrorPerSymbolTrace(SelectorStringUtility.RemoveSignalSpecifierFromSelectorString(selectorString), timeout, ref maximumMagnitudeErrorPerSymbolTraces);
        }

        public int FetchModAccRMSPhaseErrorPerSymbolTrace(string selectorString, double timeout, ref AnalogWaveform<float> rmsPhaseErrorPerSymbolTraces)
        {
            return LTE.ModAcc.Results.FetchRmsPhaseErrorPerSymbolTrace(SelectorStringUtility.RemoveSignalSpecifierFromSelectorString(selectorString), timeout, ref rmsPhaseErrorPerSymbolTraces);
        }

        public int FetchModAccMaximumPhaseErrorPerSymbolTrace(string selectorString, double timeout, ref AnalogWaveform<float> maximumPhaseErrorPerSymbolTraces)
        {
            return LTE.ModAcc.Results.FetchMaximumPhaseErrorPerSymbolTrace(SelectorStringUtility.RemoveSignalSpecifierFromSelectorString(selectorString), timeout, ref maximumPhaseErrorPerSymbolTraces);
        }

        /// <summary>
        /// nbOfTraces evaluates to 1, so the loop makes one library call that fills slots 0 and 1
        /// with the data and DMRS constellations. They are returned as two named waveforms in that
        /// order, and the status comes from that single call.
        /// </summary>
        public int FetchPUSCHConstellationTrace(string selectorString, double timeout, out IEnumerable<GenericWaveform<ComplexSingle>> puschConstellationArray)
        {
			ComplexSingle[][] constellationTraces = new ComplexSingle[2][];
            int returnVal=0;
            int nbOfTraces = 2 / 2;
            int constellationTraceIndex = 0;
            for (int i = 0; i < nbOfTraces; i++)
            {
                returnVal = LTE.ModAcc.Results.FetchPuschConstellationTrace(SelectorStringUtility.RemoveSignalSpecifierFromSelectorString(selectorString), timeout, ref constellationTraces[constellationTraceIndex], ref constellationTraces[constellationTraceIndex + 1]);
				constellationTraceIndex += 2;
			}

			puschConstellationArray = new[] { new GenericWaveform<ComplexSingle>(DataConstellation, constellationTraces[0]), new GenericWaveform<ComplexSingle>(DMRSConstellation, constellationTraces[1]) };
            return returnVal;
        }

		/// <summary>
		/// Same shape as the PUSCH fetch: one call fills the data trace in slot 0 and the DMRS
		/// trace in slot 1, and both are returned under the shared names.
		/// </summary>
		public int FetchNPUSCHConstellationTrace(string selectorString, double timeout, out IEnumerable<GenericWaveform<ComplexSingle>> npuschConstellationArray)
		{
			ComplexSingle[][] constellationTraces = new ComplexSingle[2][];
			int returnVal = 0;
			int nbOfTraces = 2 / 2;
			int constellationTraceIndex = 0;
			for (int i = 0; i < nbOfTraces; i++)
			{
				returnVal = LTE.ModAcc.Results.FetchNPuschConstellationTrace(SelectorStringUtility.RemoveSignalSpecifierFromSelectorString(selectorString), timeout, ref constellationTraces[constellationTraceIndex], ref constellationTraces[constellationTraceIndex + 1]);
				constellationTraceIndex += 2;
			}

			npuschConstellationArray = new[] { new GenericWaveform<ComplexSingle>(DataConstellation, constellationTraces[0]), new GenericWaveform<ComplexSingle>(DMRSConstellation, constellationTraces[1]) };
			return returnVal;
		}

		/// <summary>
		/// The trace starts as an empty array, so an unfilled result still yields a waveform with
		/// no points. ToEnumerable wraps the one named waveform as a sequence.
		/// </summary>
		public int FetchSRSConstellationTrace(string selectorString, double timeout, out IEnumerable<GenericWaveform<ComplexSingle>> srsConstellationArray)
        {
			ComplexSingle[] constellationTrace = new ComplexSingle[0];
            int returnVal = LTE.ModAcc.Results.FetchSrsConstellation(SelectorStringUtility.RemoveSignalSpecifierFromSelectorString(selectorString), timeout, ref constellationTrace);
			srsConstellationArray = new GenericWaveform<ComplexSingle>(SRSConstellation, constellationTrace).ToEnumerable();
            return returnVal;
        }

		/// <summary>
		/// This fetch and the ones after it, through PHICH, each fetch one constellation and wrap
		/// it the same way. The QAM variants reuse the same PDSCH fetches that
		/// FetchPDSCHConstellationTrace combines.
		/// </summary>
		public int FetchQPSKConstellationTrace(string selectorString, double timeout, out IEnumerable<GenericWaveform<ComplexSingle>> qpskConstellationArray)
        {
			ComplexSingle[] constellationTrace = new ComplexSingle[0];
            int returnVal = LTE.ModAcc.Results.FetchPdschQpskConstellation(SelectorStringUtility.RemoveSignalSpecifierFromSelectorString(selectorString), timeout, ref constellationTrace);
			qpskConstellationArray = new GenericWaveform<ComplexSingle>(QPSKConstellation, constellationTrace).ToEnumerable();
            return returnVal;
        }

		public int Fetch16QAMConstellationTrace(string selectorString, double timeout, out IEnumerable<GenericWaveform<ComplexSingle>> pdsch16QAMConstellationArray)
        {
			ComplexSingle[] constellationTrace = new ComplexSingle[0];
            int returnVal = LTE.ModAcc.Results.FetchPdsch16QamConstellation(SelectorStringUtility.RemoveSignalSpecifierFromSelectorString(selectorString), timeout, ref constellationTrace);
			pdsch16QAMConstellationArray = new GenericWaveform<ComplexSingle>(Constellation16QAM, constellationTrace).ToEnumerable();
            return returnVal;
        }

		public int Fetch64QAMConstellationTrace(string selectorString, double timeout, out IEnumerable<GenericWaveform<ComplexSingle>> pdsch64QAMConstellationArray)
        {
			ComplexSingle[] constellationTrace = new ComplexSingle[0];
            int returnVal = LTE.ModAcc.Results.FetchPdsch64QamConstellation(SelectorStringUtility.RemoveSignalSpecifierFromSelectorString(selectorString), timeout, ref constellationTrace);
			pdsch64QAMConstellationArray = new GenericWaveform<ComplexSingle>(Constellation64QAM, constellationTrace).ToEnumerable();
            return returnVal;
        }

		public int Fetch256QAMConstellationTrace(string selectorString, double timeout, out IEnumerable<GenericWaveform<ComplexSingle>> pdsch256QAMConstellationArray)
        {
			ComplexSingle[] constellationTrace = new ComplexSingle[0];
            int returnVal = LTE.ModAcc.Results.FetchPdsch256QamConstellation(SelectorStringUtility.RemoveSignalSpecifierFromSelectorString(selectorString), timeout, ref constellationTrace);
			pdsch256QAMConstellationArray = new GenericWaveform<ComplexSingle>(Constellation256QAM, constellationTrace).ToEnumerable();
            return returnVal;
        }

		public int Fetch1024QAMConstellationTrace(string selectorString, double timeout, out IEnumerable<GenericWaveform<ComplexSingle>> pdsch1024QAMConstellationArray)
        {
			ComplexSingle[] constellationTrace = new ComplexSingle[0];
            int returnVal = LTE.ModAcc.Results.FetchPdsch1024QamConstellation(SelectorStringUtility.RemoveSignalSpecifierFromSelectorString(selectorString), timeout, ref constellationTrace);
			pdsch1024QAMConstellationArray = new GenericWaveform<ComplexSingle>(Constellation1024QAM, constellationTrace).ToEnumerable();
            return returnVal;
        }

		public int FetchCSRSConstellationTrace(string selectorString, double timeout, out IEnumerable<GenericWaveform<ComplexSingle>> csrsConstellationArray)
        {
			ComplexSingle[] constellationTrace = new ComplexSingle[0];
            int returnVal = LTE.ModAcc.Results.FetchCsrsConstellation(SelectorStringUtility.RemoveSignalSpecifierFromSelectorString(selectorString), timeout, ref constellationTrace);
			csrsConstellationArray = new GenericWaveform<ComplexSingle>(CSRSConstellation, constellationTrace).ToEnumerable();
            return returnVal;
        }

		public int FetchPBCHConstellationTrace(string selectorString, double timeout, out IEnumerable<GenericWaveform<ComplexSingle>> pbchConstellationArray)
        {
			ComplexSingle[] constellationTrace = new ComplexSingle[0];
            int returnVal = LTE.ModAcc.Results.FetchDownlinkPbchConstellation(SelectorStringUtility.RemoveSignalSpecifierFromSelectorString(selectorString), timeout, ref constellationTrace);
			pbchConstellationArray = new GenericWaveform<ComplexSingle>(PBCHConstellation, constellationTrace).ToEnumerable();
            return returnVal;
        }

		public int FetchPCFICHConstellationTrace(string selectorString, double timeout, out IEnumerable<GenericWaveform<ComplexSingle>> pcfichConstellationArray)
        {
			ComplexSingle[] constellationTrace = new ComplexSingle[0];
            int returnVal = LTE.ModAcc.Results.FetchDownlinkPcfichConstellation(SelectorStringUtility.RemoveSignalSpecifierFromSelectorString(selectorString), timeout, ref constellationTrace);
			pcfichConstellationArray = new GenericWaveform<ComplexSingle>(PCFICHConstellation, constellationTrace).ToEnumerable();
            return returnVal;
        }

		public int FetchPDCCHConstellationTrace(string selectorString, double timeout, out IEnumerable<GenericWaveform<ComplexSingle>> pdcchConstellationArray)
        {
			ComplexSingle[] constellationTrace = new ComplexSingle[0];
            int returnVal = LTE.ModAcc.Results.FetchDownlinkPdcchConstellation(SelectorStringUtility.RemoveSignalSpecifierFromSelectorString(selectorString), timeout, ref constellationTrace);
			pdcchConstellationArray = new GenericWaveform<ComplexSingle>(PDCCHConstellation, constellationTrace).ToEnumerable();
            return returnVal;
        }

		public int FetchPHICHConstellationTrace(string selectorString, double timeout, out IEnumerable<GenericWaveform<ComplexSingle>> phichConstellationArray)
        {
			ComplexSingle[] constellationTrace = new ComplexSingle[0];
            int returnVal = LTE.ModAcc.Results.FetchDownlinkPhichConstellation(SelectorStringUtility.RemoveSignalSpecifierFromSelectorString(selectorString), timeout, ref constellationTrace);
			phichConstellationArray = new GenericWaveform<ComplexSingle>(PHICHConstellation, constellationTrace).ToEnumerable();
            return returnVal;
        }

		/// <summary>
		/// The shared synchronization-signal call fills the SSS array first and the PSS array
		/// second. This method keeps only the PSS array and discards the other.
		/// </summary>
		public int FetchPSSConstellationTrace(string selectorString, double timeout, out IEnumerable<GenericWaveform<ComplexSingle>> pssConstellationArray)
        {
			ComplexSingle[] constellationTrace = new ComplexSingle[0];
			ComplexSingle[] sssConstellationTrace = new ComplexSingle[0];
            int returnVal = LTE.ModAcc.Results.FetchSynchronizationSignalConstellation(SelectorStringUtility.RemoveSignalSpecifierFromSelectorString(selectorString), timeout, ref sssConstellationTrace, ref constellationTrace);
			pssConstellationArray = new GenericWaveform<ComplexSingle>(PSSConstellation, constellationTrace).ToEnumerable();
            return returnVal;
        }

		/// <summary>
		/// Same shared call as the PSS fetch, but this method keeps the first array, SSS, and
		/// discards the PSS one.
		/// </summary>
		public int FetchSSSConstellationTrace(string selectorString, double timeout, out IEnumerable<GenericWaveform<ComplexSingle>> sssConstellationArray)
        {
			ComplexSingle[] constellationTrace = new ComplexSingle[0];
			ComplexSingle[] pssConstellationTrace = new ComplexSingle[0];
            int returnVal = LTE.ModAcc.Results.FetchSynchronizationSignalConstellation(SelectorStringUtility.RemoveSignalSpecifierFromSelectorString(selectorString), timeout, ref constellationTrace, ref pssConstellationTrace);
			sssConstellationArray = new GenericWaveform<ComplexSingle>(SSSConstellation, constellationTrace).ToEnumerable();
            return returnVal;
        }

		/// <summary>
		/// Fetches all five PDSCH modulation constellations and returns the first non-empty one in
		/// the order QPSK, 16QAM, 64QAM, 256QAM, 1024QAM, or an empty trace if none has points.
		/// Example: if only the 64QAM fetch returns points, those points are returned under the
		/// PDSCH name. Only the last fetch's status is returned.
		/// </summary>
		public int FetchPDSCHConstellationTrace(string selectorString, double timeout, out IEnumerable<GenericWaveform<ComplexSingle>> pdschConstellationArray)
		{
			ComplexSingle[][] constellationTraces = new ComplexSingle[5][];
			int returnVal = 0;
			returnVal = LTE.ModAcc.Results.FetchPdschQpskConstellation(SelectorStringUtility.RemoveSignalSpecifierFromSelectorString(selectorString), timeout, ref constellationTraces[0]);
			returnVal = LTE.ModAcc.Results.FetchPdsch16QamConstellation(SelectorStringUtility.RemoveSignalSpecifierFromSelectorString(selectorString), timeout, ref constellationTraces[1]);
			returnVal = LTE.ModAcc.Results.FetchPdsch64QamConstellation(SelectorStringUtility.RemoveSignalSpecifierFromSelectorString(selectorString), timeout, ref constellationTraces[2]);
			returnVal = LTE.ModAcc.Results.FetchPdsch256QamConstellation(SelectorStringUtility.RemoveSignalSpecifierFromSelectorString(selectorString), timeout, ref constellationTraces[3]);
			returnVal = LTE.ModAcc.Results.FetchPdsch1024QamConstellation(SelectorStringUtility.RemoveSignalSpecifierFromSelectorString(selectorString), timeout, ref constellationTraces[4]);

			var firstConstellationTrace = constellationTraces.FirstOrDefault(constellationTrace => constellationTrace.Any()) ?? new ComplexSingle[0];
			pdschConstellationArray = new GenericWaveform<ComplexSingle>(PDSCHConstellation, firstConstellationTrace).ToEnumerable();
			return returnVal;
		}

        /// <summary>
        /// Overwrites the caller's reference with the signal-power output of FetchPvtTrace, which
        /// also sets its display name.
        /// </summary>
        public int FetchPvtSignalPowerTrace(string selectorString, double timeout, ref AnalogWaveform<float> signalPowerTrace)
        {
            int returnVal = 0;
            signalPowerTrace = FetchPvtTrace(selectorString, timeout, PvtTraceType.signalPowerTrace, out returnVal);
            return returnVal;
        }

        /// <summary>
        /// Overwrites the caller's reference with the absolute-limit output of the same shared PVT
        /// fetch.
        /// </summary>
        public int FetchPvtAbsoluteLimitTrace(string selectorString, double timeout, ref AnalogWaveform<float> absoluteLimitTrace)
        {
            int returnVal = 0;
            absoluteLimitTrace = FetchPvtTrace(selectorString, timeout, PvtTraceType.absoluteLimitTrace, out returnVal);
            return returnVal;
        }

        /// <summary>
        /// This method and the two below each run the full spectral flatness fetch, which fills
        /// three traces, and keep only one of them. Index 0 is the flatness trace, 1 the lower mask
        /// and 2 the upper mask. The display name is set only when that trace is not null.
        /// </summary>
        public int FetchSpectralFlatnessSpectrumTraces(string selectorString, double timeout, out Spectrum<float> spectralFlatnessSpectrumTraces)
        {
            var traces = new Spectrum<float>[3];
            int returnVal = LTE.ModAcc.Results.FetchSpectralFlatnessTrace(SelectorStringUtility.RemoveSignalSpecifierFromSelectorString(selectorString),
                                               timeout, ref traces[0], ref traces[1], ref traces[2]);
            // In a three-element array, index % 3 == 0 matches only index 0, so this is traces[0]
            // or null.
            spectralFlatnessSpectrumTraces = traces.Where((value, index) => index % 3 == 0).FirstOrDefault();
            
            if(spectralFlatnessSpectrumTraces != null)
                spectralFlatnessSpectrumTraces.ChannelName = "Spectral Flatness";
            return returnVal;
        }

        public int FetchSpectralFlatnessLowerLimitTraces(string selectorString, double timeout, out Spectrum<float> spectralFlatnessLowerLimitTraces)
        {
            var traces = new Spectrum<float>[3];
            int returnVal = LTE.ModAcc.Results.FetchSpectralFlatnessTrace(SelectorStringUtility.RemoveSignalSpecifierFromSelectorString(selectorString),
                                               timeout, ref traces[0], ref traces[1], ref traces[2]);
            // Selects only traces[1], the lower mask, from the three-element array.
            spectralFlatnessLowerLimitTraces = traces.Where((value, index) => index % 3 == 1).FirstOrDefault();
            
            if(spectralFlatnessLowerLimitTraces != null)
                spectralFlatnessLowerLimitTraces.ChannelName = "Spectral Flatness Lower Mask";
            return returnVal;
        }

        public int FetchSpectralFlatnessUpperLimitTraces(string selectorString, double timeout, out Spectrum<float> spectralFlatnessUpperLimitTraces)
        {
            var traces = new Spectrum<float>[3];
            int returnVal = LTE.ModAcc.Results.FetchSpectralFlatnessTrace(SelectorStringUtility.RemoveSignalSpecifierFromSelectorString(selectorString),
                                               timeout, ref traces[0], ref traces[1], ref traces[2]);
            // Selects only traces[2], the upper mask, from the three-element array.
            spectralFlatnessUpperLimitTraces = traces.Where((value, index) => index % 3 == 2).FirstOrDefault();
            
            if(spectralFlatnessUpperLimitTraces != null)
                spectralFlatnessUpperLimitTraces.ChannelName = "Spectral Flatness Upper Mask";
            return returnVal;
        }

        /// <summary>
        /// Same pattern as spectral flatness but with two traces. This method keeps index 0, the
        /// emissions trace; the mask method below keeps index 1.
        /// </summary>
        public int FetchModAccInBandEmissionsTrace(string selectorString, double timeout, out AnalogWaveform<float> inBandEmissionsTraces)
        {
            var traces = new AnalogWaveform<float>[2];
            int returnVal = LTE.ModAcc.Results.FetchInBandEmissionTrace(SelectorStringUtility.RemoveSignalSpecifierFromSelectorString(selectorString),
                                               timeout, ref traces[0], ref traces[1]);
            inBandEmissionsTraces = traces.Where((value, index) => index % 2 == 0).FirstOrDefault();
            
            if(inBandEmissionsTraces != null)
                inBandEmissionsTraces.ChannelName = "In-Band Emissions";
            return returnVal;
        }

        public int FetchModAccInBandEmissionsMaskTrace(string selectorString, double timeout, out AnalogWaveform<float> inBandEmissionsMaskTraces)
        {
            var traces = new AnalogWaveform<float>[2];
            int returnVal = LTE.ModAcc.Results.FetchInBandEmissionTrace(SelectorStringUtility.RemoveSignalSpecifierFromSelectorString(selectorString),
                                               timeout, ref traces[0], ref traces[1]);
            // Selects traces[1], the mask, from the two-element array.
            inBandEmissionsMaskTraces = traces.Where((value, index) => index % 2 == 1).FirstOrDefault();
            
            if(inBandEmissionsMaskTraces != null)
                inBandEmissionsMaskTraces.ChannelName = "In-Band Emissions Mask";
            return returnVal;
        }

        /// <summary>
        /// Strips both the signal and the carrier parts before fetching. It then builds two point
        /// series that share the same X values: the emission values and the upper-limit values.
        /// Example: offsets [-1, 1] with emissions [e0, e1] and limits [l0, l1] give the points
        /// (-1,e0),(1,e1) and (-1,l0),(1,l1).
        /// </summary>
        public int FetchModAccSubblockInBandEmissionsTrace(string selectorString, double timeout, out IEnumerable<PointWaveform> subblockInBandEmissionsTraces)
        {
            int returnVal = 0;
            double[] subblockInBandEmission = null;
            double[] subblockUpperInBandEmissionLimit = null;
            double[] subblockOffsetsInBandEmission = null;
            returnVal = LTE.ModAcc.Results.FetchSubblockInBandEmissionTrace(SelectorStringUtility.RemoveSpecifierFromSelectorString(SelectorStringUtility.RemoveSignalSpecifierFromSelectorString(selectorString),
                                                                                                                                    "carrier"),
                                                                            timeout, ref subblockInBandEmission, ref subblockUpperInBandEmissionLimit, ref subblockOffsetsInBandEmission);

            // The point count is taken from the emission array, and the offsets and limit arrays
            // are read at the same indices.
            Point[][] inBandEmissionsTraces = new Point[2][];
            inBandEmissionsTraces[0] = new Point[subblockInBandEmission.Length];
            inBandEmissionsTraces[1] = new Point[subblockInBandEmission.Length];
            
            int i = 0;
            foreach (var emission in subblockInBandEmission)
            {
                inBandEmissionsTraces[0][i].X = subblockOffsetsInBandEmission[i];
                inBandEmissionsTraces[0][i].Y = subblockInBandEmission[i];

                inBandEmissionsTraces[1][i].X = subblockOffsetsInBandEmission[i];
                inBandEmissionsTraces[1][i].Y = subblockUpperInBandEmissionLimit[i];
                ++i;
            }

            subblockInBandEmissionsTraces = new[]{new PointWaveform("In-Band Emission", inBandEmissionsTraces[0]),
                                                  new PointWaveform("In-Band Emission Mask", inBandEmissionsTraces[1])};
            return returnVal;
        }

        public int FetchObwSpectrum(string selectorString, double timeout, ref Spectrum<float> spectrum)
        {
            return LTE.Obw.Results.FetchSpectrum(SelectorStringUtility.RemoveSignalSpecifierFromSelectorString(selectorString), timeout, ref spectrum);
        }
        
        /// <summary>
        /// The library returns the measured spectrum and the composite mask together; this method
        /// keeps only the spectrum in the caller's reference.
        /// </summary>
        public int FetchSemSpectrum(string selectorString, double timeout, ref Spectrum<float> semTrace)
		{
			Spectrum<float> absoluteMaskTrace = null;
			return LTE.Sem.Results.FetchSpectrum(SelectorStringUtility.RemoveSignalSpecifierFromSelectorString(selectorString), timeout,
												 ref semTrace, ref absoluteMaskTrace);
        }

        /// <summary>
        /// Same shared fetch as FetchSemSpectrum, but it keeps the mask and names it with the SEM
        /// composite mask string.
        /// </summary>
        public int FetchSemAbsoluteMaskTrace(string selectorString, double timeout, ref Spectrum<float> absoluteMaskTrace)
        {
			Spectrum<float> spectrum = null;
			int returnValue = LTE.Sem.Results.FetchSpectrum(SelectorStringUtility.RemoveSignalSpecifierFromSelectorString(selectorString), timeout,
												 ref spectrum, ref absoluteMaskTrace);
            absoluteMaskTrace.ChannelName = Strings.SEMCompositeMask; 
            return returnValue;
        }

        /// <summary>
        /// The integer identifier is cast directly to the LTE property id type, so callers must
        /// pass an LTE attribute id.
        /// </summary>
        public int ResetAttribute(string selectorString, int identifier)
        {
            return LTE.ResetAttribute(SelectorStringUtility.RemoveSignalSpecifierFromSelectorString(selectorString), (RFmxLteMXPropertyId)identifier);
        }

        /// <summary>
        /// Checks the status of the current result's selector. It returns false unless the library
        /// reports that result as complete.
        /// </summary>
        public bool IsMeasurementDone()
        {
            bool isDone = false;
            LTE.CheckMeasurementStatus(RFmxLteMX.BuildResultString(CurrentResultName), out isDone);
            return isDone;
        }

        /// <summary>
        /// A single library call fills the data trace in slot 0 and the DMRS trace in slot 1, and
        /// they are returned in that order.
        /// </summary>
        public int FetchPSSCHConstellationTrace(string selectorString, double timeout, out IEnumerable<GenericWaveform<ComplexSingle>> psschConstellationArray)
        {
			ComplexSingle[][] constellationTraces = new ComplexSingle[2][];
			int returnValue = LTE.ModAcc.Results.FetchPsschConstellationTrace(SelectorStringUtility.RemoveSignalSpecifierFromSelectorString(selectorString), timeout, ref constellationTraces[0], ref constellationTraces[1]);

			psschConstellationArray = new[] { new GenericWaveform<ComplexSingle>(DataConstellation, constellationTraces[0]), new GenericWaveform<ComplexSingle>(DMRSConstellation, constellationTraces[1]) };
            return returnValue;
        }

        public void SendSoftwareEdgeTrigger()
        {
            LTE.SendSoftwareEdgeTrigger();
        }
		#region PVT traces
		/// <summary>
		/// Selects which output of the shared PVT fetch FetchPvtTrace hands back.
		/// </summary>
		private enum PvtTraceType
        {
            signalPowerTrace,
            absoluteLimitTrace
        }

        /// <summary>
        /// One library call yields both the signal power trace and the absolute limit trace. The
        /// unselected trace is discarded and the selected one is given its display name from
        /// Strings, so each public PVT method makes its own fetch.
        /// </summary>
        private AnalogWaveform<float> FetchPvtTrace(string selectorString, double timeout, PvtTraceType pvtTraceType, out int returnVal)
        {
            returnVal = 0;
			AnalogWaveform<float> trace;
			AnalogWaveform<float> signalPowerTrace = null;
			AnalogWaveform<float> absoluteLimitTrace = null;
            returnVal = LTE.Pvt.Results.FetchSignalPowerTrace(SelectorStringUtility.RemoveSignalSpecifierFromSelectorString(selectorString), 
			                                    timeout, ref signalPowerTrace, ref absoluteLimitTrace);

            if (pvtTraceType == PvtTraceType.absoluteLimitTrace)
            {
				trace = absoluteLimitTrace;
				trace.ChannelName = Strings.PvtAbsoluteLimitTrace;
            }
            else
            {
                trace = signalPowerTrace;
                trace.ChannelName = Strings.PvtSignalPowerTrace;
            }

            return trace;
        }
        #endregion

        #region Private Functions
        /// <summary>
        /// Any exception from the session query makes this return an empty name.
        /// ChangeSignalConfigurationName then uses that empty name for the active result.
        /// </summary>
        private string GetActiveResultName(RFmxInstrMX instrSession)
        {
            string activeResultName = string.Empty;
            int resultType = 0;
            try
            {
                var signalString = SelectorStringUtility.BuildSignalString(ActiveSignalName);
                instrSession.GetActiveResultName(signalString, PersonalityID, out activeResultName, out resultType);
            }
            catch (Exception)
            {
                return string.Empty;
            }

            return activeResultName;
        }

        /// <summary>
        /// Runs the append actions on an empty string first, then places the signal part in front
        /// of their output and the result part after it. Example: with an action that produces X
        /// and both keys present, the order is signal, X, result.
        /// </summary>
        private string GetStringSpecifiers(IDictionary<string, int> selectorStringDictionary, IEnumerable<SelectorStringActionBuilder.ModeSelectorStringBuilderDelegate> stringAppendActions)
        {
            var stringSpecifiers = string.Empty;
            foreach (var stringAppendAction in stringAppendActions)
                stringAppendAction(this, selectorStringDictionary, ref stringSpecifiers);

            if (selectorStringDictionary.ContainsKey("LTESignal"))
                stringSpecifiers = SelectorStringUtility.AppendSelectorString(SelectorStringUtility.BuildSignalString(_activeSignalName), stringSpecifiers);

            if (selectorStringDictionary.ContainsKey("LTEResult"))
            {
                // Persisted snapshots are addressed by their SnapshotResultName; every other
                // result type uses its ResultName.
                var resultName = CurrentResult.ResultType == ResultType.PersistedSnapshot ? CurrentResult.SnapshotResultName : CurrentResult.ResultName;
                stringSpecifiers = SelectorStringUtility.AppendSelectorString(stringSpecifiers, RFmxLteMX.BuildResultString(resultName));
            }

            return stringSpecifiers;
        }
        #endregion
    }
}
