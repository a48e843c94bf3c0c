/*
 * Declares public enumerations for the LTE bandwidth kind, the downlink channel configuration mode
 * and the carrier spacing, plus an internal interface that extends IModeOperations with
 * result-fetching calls. Each fetch method takes a selector string (or, in one case, an array of
 * them) and a timeout in double precision, returns an int, and hands its trace or constellation
 * data back through a ref or out parameter. The downlink configuration enumeration starts at 1, so
 * its default value of 0 has no named member.
 */
using System.Collections.Generic;
using NationalInstruments;
using NationalInstruments.InstrumentFramework.RFmx.Mode;
using NationalInstruments.InstrumentFramework.RFSigAn;

namespace NationalInstruments.InstrumentFramework.RFmx.Lte
{
	/// <summary>
	/// Bandwidth Type.
	/// </summary>
	public enum BandwidthType
	{
		/// <summary>
		/// LTE Bandwidth
		/// </summary>
		LTEBandwidth = 0,
		/// <summary>
		/// NB IoT Bandwidth
		/// </summary>
		NBIoTBandwidth = 1
	}

	/// <summary>
	/// This enumerated type defines the method to define the downlink channel configuration of all antenna of a carrier.
	/// </summary>
	public enum RFmxDLChannelConfigurationMode
	{
		/// <summary>
		/// Specifies the channel configuration parameters of each antenna are user defined.
		/// </summary>
		UserDefined = 1,
		/// <summary>
		/// Specifies the channel parameters as per the criteria specified in the test models defined by 3GPP TS 36.104.
		/// </summary>
		TestModel = 2,
	}
}
namespace NationalInstruments.InstrumentFramework.RFmx.RFSigAn
{
	/// <summary>
	/// RFmx Carrier Spacing Type.
	/// </summary>
	public enum CarrierSpacingType
	{
		/// <summary>
		/// RFmx Nominal.
		/// </summary>
		Nominal = 0,
		/// <summary>
		/// RFmx Minimum.
		/// </summary>
		Minimum = 1,
		/// <summary>
		/// RFmx User.
		/// </summary>
		User = 2

	}
}
namespace NationalInstruments.InstrumentFramework.RFmx.Lte.Internal
{
	/// <summary>
	/// Adds trace and constellation retrieval on top of IModeOperations; being internal, it can
	/// only be used from this assembly.
	/// </summary>
	internal interface IModeOperationsInternal : IModeOperations
	{

		/// <summary>
		/// Each ref parameter means the caller must pass an initialized variable, and the
		/// implementation may fill or replace the Spectrum&lt;float&gt; that variable refers to.
		/// </summary>
		int FetchAcpSpectrum(string selectorString, double timeout, ref Spectrum<float> spectrum);

		/// <summary>
		/// This is the only method that takes several selector strings in one call, and it returns
		/// an array of spectra through out. The array's length and order are decided by the
		/// implementation.
		/// </summary>
		int FetchAbsolutePowerTrace(string[] selectorStrings, double timeout, out Spectrum<float>[] spectrums);

		int FetchChpSpectrum(string selectorString, double timeout, ref Spectrum<float> spectrum);

		/// <summary>
		/// The per-subcarrier, per-slot and per-symbol EVM, frequency error, magnitude error and
		/// phase error traces that follow all use this ref AnalogWaveform&lt;float&gt; pattern.
		/// They differ only in which trace the implementation writes.
		/// </summary>
		int FetchModAccRMSEVMPerSubcarrierTrace(string selectorString, double timeout, ref AnalogWaveform<float> rmsEvmPerSubcarrierTraces);

		int FetchModAccMaximumEVMPerSubCarrierTrace(string selectorString, double timeout, ref AnalogWaveform<float> maxEvmPerSubcarrierTraces);

		int FetchModAccRMSEVMPerSlotTrace(string selectorString, double timeout, ref AnalogWaveform<float> rmsEvmPerSlotTraces);

		int FetchModAccMaximumEVMPerSlotTrace(string selectorString, double timeout, ref AnalogWaveform<float> maximumEvmPerSlotTraces);

		int FetchModAccMaximumFrequencyErrorPerSlotTrace(string selectorString, double timeout, ref AnalogWaveform<float> maximumFrequencyErrorPerSlotTraces);

		int FetchModAccRMSEVMPerSymbolTrace(string selectorString, double timeout, ref AnalogWaveform<float> rmsEvmPerSymbolTraces);

		int FetchModAccMaximumEVMPerSymbolTrace(string selectorString, double timeout, ref AnalogWaveform<float> maximumEvmPerSymbolTraces);

		int FetchModAccEVMHighPerSymbolTrace(string selectorString, double timeout, ref AnalogWaveform<float> evmHighPerSymbolTraces);

		int FetchModAccEVMLowPerSymbolTrace(string selectorString, double timeout, ref AnalogWaveform<float> evmLowPerSymbolTraces);

		int FetchModAccRMSMagnitudeErrorPerSymbolTrace(string selectorString, double timeout, ref AnalogWaveform<float> rmsMagnitudeErrorPerSymbolTraces);

		int FetchModAccMaximumMagnitudeErrorPerSymbolTrace(string selectorString, double timeout, ref AnalogWaveform<float> maximumMagnitudeErrorPerSymbolTraces);

		int FetchModAccRMSPhaseErrorPerSymbolTrace(string selectorString, double timeout, ref AnalogWaveform<float> rmsPhaseErrorPerSymbolTraces);

		int FetchModAccMaximumPhaseErrorPerSymbolTrace(string selectorString, double timeout, ref AnalogWaveform<float> maximumPhaseErrorPerSymbolTraces);

		/// <summary>
		/// The constellation fetches assign an out IEnumerable of
		/// GenericWaveform&lt;ComplexSingle&gt;, so callers can leave the variable unassigned
		/// beforehand. Whether the sequence is materialized or lazy depends on the implementation.
		/// </summary>
		int FetchPUSCHConstellationTrace(string selectorString, double timeout, out IEnumerable<GenericWaveform<ComplexSingle>> puschConstellationArray);

		int FetchNPUSCHConstellationTrace(string selectorString, double timeout, out IEnumerable<GenericWaveform<ComplexSingle>> npuschConstellationArray);

		int FetchSRSConstellationTrace(string selectorString, double timeout, out IEnumerable<GenericWaveform<ComplexSingle>> srsConstellationArray);

		int FetchQPSKConstellationTrace(string selectorString, double timeout, out IEnumerable<GenericWaveform<ComplexSingle>> qpskConstellationArray);

		/// <summary>
		/// The 16QAM, 64QAM, 256QAM and 1024QAM constellation fetches follow one another and differ
		/// only in name and output variable; their signatures are identical.
		/// </summary>
		int Fetch16QAMConstellationTrace(string selectorString, double timeout, out IEnumerable<GenericWaveform<ComplexSingle>> pdsch16QAMConstellationArray);

		int Fetch64QAMConstellationTrace(string selectorString, double timeout, out IEnumerable<GenericWaveform<ComplexSingle>> pdsch64QAMConstellationArray);

		int Fetch256QAMConstellationTrace(string selectorString, double timeout, out IEnumerable<GenericWaveform<ComplexSingle>> pdsch256QAMConstellationArray);

		int Fetch1024QAMConstellationTrace(string selectorString, double timeout, out IEnumerable<GenericWaveform<ComplexSingle>> pdsch1024QAMConstellationArray);

		int FetchCSRSConstellationTrace(string selectorString, double timeout, out IEnumerable<GenericWaveform<ComplexSingle>> csrsConstellationArray);

		int FetchPBCHConstellationTrace(string selectorString, double timeout, out IEnumerable<GenericWaveform<ComplexSingle>> pbchConstellationArray);

		int FetchPCFICHConstellationTrace(string selectorString, double timeout, out IEnumerable<GenericWaveform<ComplexSingle>> pcfichConstellationArray);

		int FetchPDCCHConstellationTrace(string selectorString, double timeout, out IEnumerable<GenericWaveform<ComplexSingle>> pdcchConstellationArray);

		int FetchPHICHConstellationTrace(string selectorString, double timeout, out IEnumerable<GenericWaveform<ComplexSingle>> phichConstellationArray);

		int FetchPSSConstellationTrace(string selectorString, double timeout, out IEnumerable<GenericWaveform<ComplexSingle>> pssConstellationArray);

		int FetchSSSConstellationTrace(string selectorString, double timeout, out IEnumerable<GenericWaveform<ComplexSingle>> sssConstellationArray);

		int FetchPDSCHConstellationTrace(string selectorString, double timeout, out IEnumerable<GenericWaveform<ComplexSingle>> pdschConstellationArray);

		/// <summary>
		/// The power-versus-time signal trace and its absolute limit trace are fetched in separate
		/// calls, each filling its own ref AnalogWaveform&lt;float&gt;.
		/// </summary>
		int FetchPvtSignalPowerTrace(string selectorString, double timeout, ref AnalogWaveform<float> signalPowerTrace);

		int FetchPvtAbsoluteLimitTrace(string selectorString, double timeout, ref AnalogWaveform<float> absoluteLimitTrace);

		/// <summary>
		/// The spectral flatness spectrum and its lower and upper limits come back through out
		/// parameters, so unlike the ref-based spectrum fetches the implementation must assign a
		/// value.
		/// </summary>
		int FetchSpectralFlatnessSpectrumTraces(string selectorString, double timeout, out Spectrum<float> spectralFlatnessSpectrumTraces);

		int FetchSpectralFlatnessLowerLimitTraces(string selectorString, double timeout, out Spectrum<float> spectralFlatnessLowerLimitTraces);

		int FetchSpectralFlatnessUpperLimitTraces(string selectorString, double timeout, out Spectrum<float> spectralFlatnessUpperLimitTraces);

		/// <summary>
		/// The in-band emissions trace and its mask are fetched separately, each through an out
		/// AnalogWaveform&lt;float&gt;.
		/// </summary>
		int FetchModAccInBandEmissionsTrace(string selectorString, double timeout, out AnalogWaveform<float> inBandEmissionsTraces);

		int FetchModAccInBandEmissionsMaskTrace(string selectorString, double timeout, out AnalogWaveform<float> inBandEmissionsMaskTraces);

		/// <summary>
		/// The subblock variant outputs a sequence of PointWaveform rather than an
		/// AnalogWaveform&lt;float&gt;, so callers cannot handle it the same way as the per-carrier
		/// in-band emissions results.
		/// </summary>
		int FetchModAccSubblockInBandEmissionsTrace(string selectorString, double timeout, out IEnumerable<PointWaveform> subblockInBandEmissionsTraces);

		/// <summary>
		/// The occupied bandwidth spectrum uses ref like the ACP and channel power spectrum
		/// fetches, so the caller supplies a variable that the implementation may overwrite.
		/// </summary>
		int FetchObwSpectrum(string selectorString, double timeout, ref Spectrum<float> spectrum);

		/// <summary>
		/// The spectrum emission mask spectrum and its absolute mask trace are fetched in separate
		/// calls, each with its own ref Spectrum&lt;float&gt;.
		/// </summary>
		int FetchSemSpectrum(string selectorString, double timeout, ref Spectrum<float> semTrace);

		int FetchSemAbsoluteMaskTrace(string selectorString, double timeout, ref Spectrum<float> absoluteMaskTrace);

		/// <summary>
		/// The PSSCH constellation follows the same out IEnumerable pattern as the other
		/// constellation fetches.
		/// </summary>
		int FetchPSSCHConstellationTrace(string selectorString, double timeout, out IEnumerable<GenericWaveform<ComplexSingle>> psschConstellationArray);
	}
}
