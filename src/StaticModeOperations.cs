using System;
using System.Collections.Generic;
using NationalInstruments.InstrumentFramework.RFmx.Lte.Internal;
using NationalInstruments.InstrumentFramework.RFmx.Plugin;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn;


namespace NationalInstruments.InstrumentFramework.RFmx.Lte
{
    /// <summary>
    /// Provides operations on LTE Mode.
    /// </summary>
    public static class StaticModeOperations
    {
        /// <summary>
        /// Fetches the absolute power spectrum, in dBm.
        /// </summary>
        /// <param name="driverOperations"> Specifies an instance of <see cref="IDriverOperations"/> derived class.</param>
        /// <param name="selectorString">
        /// Specifies the selector string of the component carrier(s) whose results you want to fetch.
        /// <para>Default recommended value:<seealso cref="RFmxLte.CarrierComponentStringName"/></para>
        /// </param>
        /// <param name="timeout">
        /// Specifies the timeout, in seconds, for fetching the spectrum.  Specify <seealso cref="NationalInstruments.InstrumentFramework.RFmx.RFSigAn.RFmxDefault.FetchTimeoutDefault"/> to use the timeout value that you specified in acquisition methods.
        /// <para>Default recommended value:<seealso cref="NationalInstruments.InstrumentFramework.RFmx.RFSigAn.RFmxDefault.FetchTimeoutDefault"/></para>
        /// </param>
        /// <param name="spectrum"> Returns an array of <see cref="Spectrum{Single}"/>.</param>
        /// <returns>Returns Error code of fetch operation.</returns>
        public static int FetchAcpSpectrum(IDriverOperations driverOperations, string selectorString, double timeout, ref Spectrum<float> spectrum)
        {
            // Every method in this class follows the same pattern: a double cast followed by a
            // direct call. The argument is first cast to the RFSigAn interface, because
            // ModeOperations is read from that interface. The result is then cast to
            // IModeOperationsInternal, because only that interface exposes the LTE fetch methods.
            // An explicit cast on an object of the wrong type throws InvalidCastException. So a
            // driverOperations that does not implement RFSigAn.IDriverOperations, or whose
            // ModeOperations does not implement IModeOperationsInternal, fails with that exception
            // before any fetch happens. A null driverOperations passes the first cast and then
            // throws NullReferenceException when ModeOperations is read. The integer returned here
            // comes straight from the internal call, so its error-code meaning is defined there
            // and not in this class. The spectrum argument is passed by ref, so the callee may
            // read the buffer the caller supplied and may also replace it.
            return ((IModeOperationsInternal)((RFSigAn.IDriverOperations)driverOperations).ModeOperations).FetchAcpSpectrum(selectorString, timeout, ref spectrum);
        }

        /// <summary>
        /// Fetches the measured powers for all the carriers and the powers for the RBW centered around the offsets for the channels measured.
        /// </summary>
        /// <param name="driverOperations"> Specifies an instance of <see cref="IDriverOperations"/> derived class.</param>
        /// <param name="selectorString">
        /// Specifies the selector string of the component carrier(s) whose results you want to fetch.
        /// <para>Default recommended value:<seealso cref="RFmxLte.CarrierComponentStringName"/></para>
        /// </param>
        /// <param name="timeout">
        /// Specifies the timeout, in seconds, for fetching the spectrum.  Specify <seealso cref="NationalInstruments.InstrumentFramework.RFmx.RFSigAn.RFmxDefault.FetchTimeoutDefault"/> to use the timeout value that you specified in acquisition methods.
        /// <para>Default recommended value:<seealso cref="NationalInstruments.InstrumentFramework.RFmx.RFSigAn.RFmxDefault.FetchTimeoutDefault"/></para>
        /// </param>
        /// <param name="spectrum">Returns the spectrum measured.</param>
        /// <returns>Returns Error code of fetch operation.</returns>
        public static int FetchChpSpectrum(IDriverOperations driverOperations, string selectorString, double timeout, ref Spectrum<float> spectrum)
        {
            // This uses the same cast chain as FetchAcpSpectrum. The supplied spectrum is passed
            // by ref, so whatever the caller passed in is visible to the callee, and the reference
            // the caller holds afterwards is whatever the callee left in it. The selector and
            // timeout go through unchanged. A FetchTimeoutDefault value is therefore interpreted
            // by the mode operations and not checked here.
            return ((IModeOperationsInternal)((RFSigAn.IDriverOperations)driverOperations).ModeOperations).FetchChpSpectrum(selectorString, timeout, ref spectrum);
        }

        /// <summary>
        /// Fetches the data constellation of the selected PDSCH for PUSCH .
        /// </summary>
        /// <param name="driverOperations"> Specifies an instance of <see cref="IDriverOperations"/> derived class.</param>
        /// <param name="selectorStrings">
        /// Specifies the selector string of the component carrier(s) whose results you want to fetch.
        /// <para>Default recommended value:<seealso cref="RFmxLte.CarrierComponentStringName"/></para>
        /// </param>
        /// <param name="timeout">
        /// Specifies the timeout, in seconds, for fetching the spectrum.  Specify <seealso cref="NationalInstruments.InstrumentFramework.RFmx.RFSigAn.RFmxDefault.FetchTimeoutDefault"/> to use the timeout value that you specified in acquisition methods.
        /// <para>Default recommended value:<seealso cref="NationalInstruments.InstrumentFramework.RFmx.RFSigAn.RFmxDefault.FetchTimeoutDefault"/></para>
        /// </param>
        /// <param name="constellationArray">Returns an array of <see cref="GenericWaveform{ComplexSingle}"/> objects containing the constellation data.</param>
        /// <returns>Returns Error code of fetch operation.</returns>
        public static int FetchPUSCHConstellationTrace(IDriverOperations driverOperations, string[] selectorStrings, double timeout, out IEnumerable<GenericWaveform<ComplexSingle>> constellationArray)
        {
            // The public signature takes an array of selector strings, but only the element at
            // index 0 is forwarded. Any later entries are ignored without notice, so passing
            // several carriers does not fetch several results. A null array throws
            // NullReferenceException, and an empty array throws IndexOutOfRangeException, in both
            // cases before the mode operations are reached. The constellation enumerable is an out
            // parameter, so the callee must assign it. Whatever the caller held before the call is
            // neither read nor kept.
            return ((IModeOperationsInternal)((RFSigAn.IDriverOperations)driverOperations).ModeOperations).FetchPUSCHConstellationTrace(selectorStrings[0], timeout, out constellationArray);
        }

        /// <summary>
        /// Fetches the data constellation of the selected NPDSCH for NPUSCH .
        /// </summary>
        /// <param name="driverOperations"> Specifies an instance of <see cref="IDriverOperations"/> derived class.</param>
        /// <param name="selectorStrings">
        /// Specifies the selector string of the component carrier(s) whose results you want to fetch.
        /// <para>Default recommended value:<seealso cref="RFmxLte.CarrierComponentStringName"/></para>
        /// </param>
        /// <param name="timeout">
        /// Specifies the timeout, in seconds, for fetching the spectrum.  Specify <seealso cref="NationalInstruments.InstrumentFramework.RFmx.RFSigAn.RFmxDefault.FetchTimeoutDefault"/> to use the timeout value that you specified in acquisition methods.
        /// <para>Default recommended value:<seealso cref="NationalInstruments.InstrumentFramework.RFmx.RFSigAn.RFmxDefault.FetchTimeoutDefault"/></para>
        /// </param>
        /// <param name="constellationArray">Returns an array of <see cref="GenericWaveform{ComplexSingle}"/> objects containing the constellation data.</param>
        /// <returns>Returns Error code of fetch operation.</returns>
        public static int FetchNPUSCHConstellationTrace(IDriverOperations driverOperations, string[] selectorStrings, double timeout, out IEnumerable<GenericWaveform<ComplexSingle>> constellationArray)
        {
            // This follows the same rule as FetchPUSCHConstellationTrace. Only selectorStrings[0]
            // reaches the fetch. A null or zero-length array throws at the indexer before any cast
            // result is used. The casts are evaluated first, so a wrong driver type still surfaces
            // as InvalidCastException, even when the array is also empty.
            return ((IModeOperationsInternal)((RFSigAn.IDriverOperations)driverOperations).ModeOperations).FetchNPUSCHConstellationTrace(selectorStrings[0], timeout, out constellationArray);
        }

        /// <summary>
        /// Fetches the Error Vector Magnitude (EVM) of each subcarrier, in percentage.
        /// </summary>
        /// <param name="driverOperations"> Specifies an instance of <see cref="IDriverOperations"/> derived class.</param>
        /// <param name="selectorString">
        /// Specifies the selector string of the component carrier(s) whose results you want to fetch.
        /// <para>Default recommended value:<seealso cref="RFmxLte.CarrierComponentStringName"/></para>
        /// </param>
        /// <param name="timeout">
        /// Specifies the timeout, in seconds, for fetching the spectrum.  Specify <seealso cref="NationalInstruments.InstrumentFramework.RFmx.RFSigAn.RFmxDefault.FetchTimeoutDefault"/> to use the timeout value that you specified in acquisition methods.
        /// <para>Default recommended value:<seealso cref="NationalInstruments.InstrumentFramework.RFmx.RFSigAn.RFmxDefault.FetchTimeoutDefault"/></para>
        /// </param>
        /// <param name="rmsEvmPerSubcarrierTrace">Returns RMS EVM measurements performed on the EVM per subcarrier trace.</param>
        /// <returns>Returns Error code of fetch operation.</returns>
        public static int FetchModAccRMSEVMPerSubcarrierTrace(IDriverOperations driverOperations, string selectorString, double timeout, ref AnalogWaveform<float> rmsEvmPerSubcarrierTrace)
        {
            // This is a single-selector fetch. The string is forwarded as given, including null,
            // so any handling of an empty or null selector belongs to the callee. The waveform is
            // passed by ref. A caller can therefore hand in an existing AnalogWaveform for the
            // callee to fill, and must read the result from the same variable after the call.
            return ((IModeOperationsInternal)((RFSigAn.IDriverOperations)driverOperations).ModeOperations).FetchModAccRMSEVMPerSubcarrierTrace(selectorString, timeout, ref rmsEvmPerSubcarrierTrace);
        }

        /// <summary>
        /// Fetches the maximum Error Vector Magnitude (EVM) of each subcarrier, in percentage.
        /// </summary>
        /// <param name="driverOperations"> Specifies an instance of <see cref="IDriverOperations"/> derived class.</param>
        /// <param name="selectorString">
        /// Specifies the selector string of the component carrier(s) whose results you want to fetch.
        /// <para>Default recommended value:<seealso cref="RFmxLte.CarrierComponentStringName"/></para>
        /// </param>
        /// <param name="timeout">
        /// Specifies the timeout, in seconds, for fetching the spectrum.  Specify <seealso cref="NationalInstruments.InstrumentFramework.RFmx.RFSigAn.RFmxDefault.FetchTimeoutDefault"/> to use the timeout value that you specified in acquisition methods.
        /// <para>Default recommended value:<seealso cref="NationalInstruments.InstrumentFramework.RFmx.RFSigAn.RFmxDefault.FetchTimeoutDefault"/></para>
        /// </param>
        /// <param name="maxEvmPerSubcarrierTrace">Returns maximum EVM measurements performed on the EVM per subcarrier trace.</param>
        /// <returns>Returns Error code of fetch operation.</returns>
        public static int FetchModAccMaximumEVMPerSubcarrierTrace(IDriverOperations driverOperations, string selectorString, double timeout, ref AnalogWaveform<float> maxEvmPerSubcarrierTrace)
        {
            // The public method name spells "Subcarrier" while the internal member it calls spells
            // "SubCarrier". A rename on either side must keep this call pointing at the
            // maximum-EVM member and not at the RMS one directly above. The two signatures are
            // identical, so a wrong target would still compile. The waveform is passed by ref, as
            // in the RMS variant.
            return ((IModeOperationsInternal)((RFSigAn.IDriverOperations)driverOperations).ModeOperations).FetchModAccMaximumEVMPerSubCarrierTrace(selectorString, timeout, ref maxEvmPerSubcarrierTrace);
        }

        /// <summary>
        /// Fetches the RMS Error Vector Magnitude (EVM) of each slot, in percentage.
        /// </summary>
        /// <param name="driverOperations"> Specifies an instance of <see cref="IDriverOperations"/> derived class.</param>
        /// <param name="selectorString">
        /// Specifies the selector string of the component carrier(s) whose results you want to fetch.
        /// <para>Default recommended value:<seealso cref="RFmxLte.CarrierComponentStringName"/></para>
        /// </param>
        /// <param name="timeout">
        /// Specifies the timeout, in seconds, for fetching the spectrum.  Specify <seealso cref="NationalInstruments.InstrumentFramework.RFmx.RFSigAn.RFmxDefault.FetchTimeoutDefault"/> to use the timeout value that you specified in acquisition methods.
        /// <para>Default recommended value:<seealso cref="NationalInstruments.InstrumentFramework.RFmx.RFSigAn.RFmxDefault.FetchTimeoutDefault"/></para>
        /// </param>
        /// <param name="rmsEvmPerSlotTrace">Returns RMS EVM measurements performed on the RMS EVM per slot trace.</param>
        /// <returns>Returns Error code of fetch operation.</returns>
        public static int FetchModAccRMSEVMPerSlotTrace(IDriverOperations driverOperations, string selectorString, double timeout, ref AnalogWaveform<float> rmsEvmPerSlotTrace)
        {
            // This forwards the per-slot RMS EVM fetch with the selector, timeout and ref waveform
            // unchanged. The slot-level trace uses the same AnalogWaveform<float> type as the
            // per-subcarrier and per-symbol traces. The compiler therefore cannot catch a swap
            // between these wrappers, and each call must stay paired with the member whose name
            // matches its own.
            return ((IModeOperationsInternal)((RFSigAn.IDriverOperations)driverOperations).ModeOperations).FetchModAccRMSEVMPerSlotTrace(selectorString, timeout, ref rmsEvmPerSlotTrace);
        }

        /// <summary>
        /// Fetches the maximum Error Vector Magnitude (EVM)  of each slot, in percentage.
        /// </summary>
        /// <param name="driverOperations"> Specifies an instance of <see cref="IDriverOperations"/> derived class.</param>
        /// <param name="selectorString">
        /// Specifies the selector string of the component carrier(s) whose results you want to fetch.
        /// <para>Default recommended value:<seealso cref="RFmxLte.CarrierComponentStringName"/></para>
        /// </param>
        /// <param name="timeout">
        /// Specifies the timeout, in seconds, for fetching the spectrum.  Specify <seealso cref="NationalInstruments.InstrumentFramework.RFmx.RFSigAn.RFmxDefault.FetchTimeoutDefault"/> to use the timeout value that you specified in acquisition methods.
        /// <para>Default recommended value:<seealso cref="NationalInstruments.InstrumentFramework.RFmx.RFSigAn.RFmxDefault.FetchTimeoutDefault"/></para>
        /// </param>
        /// <param name="maximumEvmPerSlotTrace">Returns maximum EVM measurements performed on maximum EVM per slot trace.</param>
        /// <returns>Returns Error code of fetch operation.</returns>
        public static int FetchModAccMaximumEVMPerSlotTrace(IDriverOperations driverOperations, string selectorString, double timeout, ref AnalogWaveform<float> maximumEvmPerSlotTrace)
        {
            // This forwards to the per-slot maximum EVM member. Its argument shape is the same as
            // the RMS per-slot call above, so only the member name tells the two apart. The
            // waveform is passed by ref, and the error code is returned unchanged.
            return ((IModeOperationsInternal)((RFSigAn.IDriverOperations)driverOperations).ModeOperations).FetchModAccMaximumEVMPerSlotTrace(selectorString, timeout, ref maximumEvmPerSlotTrace);
        }

        /// <summary>
        /// Fetches the maximum frequency error of each slot, in Hz.
        /// </summary>
        /// <param name="driverOperations"> Specifies an instance of <see cref="IDriverOperations"/> derived class.</param>
        /// <param name="selectorString">
        /// Specifies the selector string of the component carrier(s) whose results you want to fetch.
        /// <para>Default recommended value:<seealso cref="RFmxLte.CarrierComponentStringName"/></para>
        /// </param>
        /// <param name="timeout">
        /// Specifies the timeout, in seconds, for fetching the spectrum.  Specify <seealso cref="NationalInstruments.InstrumentFramework.RFmx.RFSigAn.RFmxDefault.FetchTimeoutDefault"/> to use the timeout value that you specified in acquisition methods.
        /// <para>Default recommended value:<seealso cref="NationalInstruments.InstrumentFramework.RFmx.RFSigAn.RFmxDefault.FetchTimeoutDefault"/></para>
        /// </param>
        /// <param name="maximumFrequencyErrorPerSlotTrace">Returns maximum frequency error measurements performed on maximum frequency error per slot trace.</param>
        /// <returns>Returns Error code of fetch operation.</returns>
        public static int FetchModAccMaximumFrequencyErrorPerSlotTrace(IDriverOperations driverOperations, string selectorString, double timeout, ref AnalogWaveform<float> maximumFrequencyErrorPerSlotTrace)
        {
            // This is the per-slot maximum frequency error trace. It shares its parameter types
            // with the EVM wrappers, so the member name alone selects the measurement. The
            // waveform is passed by ref, and its contents after the call are those set by the
            // callee.
            return ((IModeOperationsInternal)((RFSigAn.IDriverOperations)driverOperations).ModeOperations).FetchModAccMaximumFrequencyErrorPerSlotTrace(selectorString, timeout, ref maximumFrequencyErrorPerSlotTrace);
        }

        /// <summary>
        /// Fetches the RMS Error Vector Magnitude (EVM)  of each symbol, in percentage.
        /// </summary>
        /// <param name="driverOperations"> Specifies an instance of <see cref="IDriverOperations"/> derived class.</param>
        /// <param name="selectorString">
        /// Specifies the selector string of the component carrier(s) whose results you want to fetch.
        /// <para>Default recommended value:<seealso cref="RFmxLte.CarrierComponentStringName"/></para>
        /// </param>
        /// <param name="timeout">
        /// Specifies the timeout, in seconds, for fetching the spectrum.  Specify <seealso cref="NationalInstruments.InstrumentFramework.RFmx.RFSigAn.RFmxDefault.FetchTimeoutDefault"/> to use the timeout value that you specified in acquisition methods.
        /// <para>Default recommended value:<seealso cref="NationalInstruments.InstrumentFramework.RFmx.RFSigAn.RFmxDefault.FetchTimeoutDefault"/></para>
        /// </param>
        /// <param name="rmsEvmPerSymbolTrace">Returns RMS EVM measurements performed on RMS EVM per symbol trace.</param>
        /// <returns>Returns Error code of fetch operation.</returns>
        public static int FetchModAccRMSEVMPerSymbolTrace(IDriverOperations driverOperations, string selectorString, double timeout, ref AnalogWaveform<float> rmsEvmPerSymbolTrace)
        {
            // This is the per-symbol RMS EVM fetch. The selector is forwarded as a single string.
            // Unlike the constellation methods, no array indexing happens here, so an empty input
            // cannot throw in this method itself.
            return ((IModeOperationsInternal)((RFSigAn.IDriverOperations)driverOperations).ModeOperations).FetchModAccRMSEVMPerSymbolTrace(selectorString, timeout, ref rmsEvmPerSymbolTrace);
        }

        /// <summary>
        /// Fetches the maximum Error Vector Magnitude (EVM) of each symbol, in percentage.
        /// </summary>
        /// <param name="driverOperations"> Specifies an instance of <see cref="IDriverOperations"/> derived class.</param>
        /// <param name="selectorString">
        /// Specifies the selector string of the component carrier(s) whose results you want to fetch.
        /// <para>Default recommended value:<seealso cref="RFmxLte.CarrierComponentStringName"/></para>
        /// </param>
        /// <param name="timeout">
        /// Specifies the timeout, in seconds, for fetching the spectrum.  Specify <seealso cref="NationalInstruments.InstrumentFramework.RFmx.RFSigAn.RFmxDefault.FetchTimeoutDefault"/> to use the timeout value that you specified in acquisition methods.
        /// <para>Default recommended value:<seealso cref="NationalInstruments.InstrumentFramework.RFmx.RFSigAn.RFmxDefault.FetchTimeoutDefault"/></para>
        /// </param>
        /// <param name="maximumEvmPerSymbolTrace">Returns maximum EVM measurements performed on maximum EVM per symbol trace.</param>
        /// <returns>Returns Error code of fetch operation.</returns>
        public static int FetchModAccMaximumEVMPerSymbolTrace(IDriverOperations driverOperations, string selectorString, double timeout, ref AnalogWaveform<float> maximumEvmPerSymbolTrace)
        {
            // This is the per-symbol maximum EVM fetch. It has the same argument shape as the RMS
            // per-symbol call, and the member name is what distinguishes the two. The waveform is
            // passed by ref.
            return ((IModeOperationsInternal)((RFSigAn.IDriverOperations)driverOperations).ModeOperations).FetchModAccMaximumEVMPerSymbolTrace(selectorString, timeout, ref maximumEvmPerSymbolTrace);
        }

        /// <summary>
        /// Fetches the maximum EVM of the higher-order modulation per symbol, in percentage.
        /// </summary>
        /// <param name="driverOperations"> Specifies an instance of <see cref="IDriverOperations"/> derived class.</param>
        /// <param name="selectorString">
        /// Specifies the selector string of the component carrier(s) whose results you want to fetch.
        /// <para>Default recommended value:<seealso cref="RFmxLte.CarrierComponentStringName"/></para>
        /// </param>
        /// <param name="timeout">
        /// Specifies the timeout, in seconds, for fetching the spectrum.  Specify <seealso cref="NationalInstruments.InstrumentFramework.RFmx.RFSigAn.RFmxDefault.FetchTimeoutDefault"/> to use the timeout value that you specified in acquisition methods.
        /// <para>Default recommended value:<seealso cref="NationalInstruments.InstrumentFramework.RFmx.RFSigAn.RFmxDefault.FetchTimeoutDefault"/></para>
        /// </param>
        /// <param name="evmHighPerSymbolTrace">Returns the RMS EVM of the higher-order modulation per symbol, in percentage, performed on EVM of the higher-order modulation per symbol trace. </param>
        /// <returns>Returns Error code of fetch operation.</returns>
        public static int FetchModAccEVMHighPerSymbolTrace(IDriverOperations driverOperations, string selectorString, double timeout, ref AnalogWaveform<float> evmHighPerSymbolTrace)
        {
            // This is the high-order modulation per-symbol EVM trace. It has the same argument
            // shape as the low-order wrapper below, so the High and Low member names must not be
            // crossed. The waveform is passed by ref.
            return ((IModeOperationsInternal)((RFSigAn.IDriverOperations)driverOperations).ModeOperations).FetchModAccEVMHighPerSymbolTrace(selectorString, timeout, ref evmHighPerSymbolTrace);
        }

        /// <summary>
        /// Fetches the maximum EVM of the lower-order modulation per symbol, in percentage.
        /// </summary>
        /// <param name="driverOperations"> Specifies an instance of <see cref="IDriverOperations"/> derived class.</param>
        /// <param name="selectorString">
        /// Specifies the selector string of the component carrier(s) whose results you want to fetch.
        /// <para>Default recommended value:<seealso cref="RFmxLte.CarrierComponentStringName"/></para>
        /// </param>
        /// <param name="timeout">
        /// Specifies the timeout, in seconds, for fetching the spectrum.  Specify <seealso cref="NationalInstruments.InstrumentFramework.RFmx.RFSigAn.RFmxDefault.FetchTimeoutDefault"/> to use the timeout value that you specified in acquisition methods.
        /// <para>Default recommended value:<seealso cref="NationalInstruments.InstrumentFramework.RFmx.RFSigAn.RFmxDefault.FetchTimeoutDefault"/></para>
        /// </param>
        /// <param name="evmLowPerSymbolTrace">Returns the RMS EVM of the lower-order modulation per symbol, in percentage, performed on EVM of the lower-order modulation per symbol trace.</param>
        /// <returns>Returns Error code of fetch operation.</returns>
        public static int FetchModAccEVMLowPerSymbolTrace(IDriverOperations driverOperations, string selectorString, double timeout, ref AnalogWaveform<float> evmLowPerSymbolTrace)
        {
            // This is the low-order modulation counterpart of the high-order call above. The
            // arguments are forwarded unchanged, and the integer result comes straight from the
            // callee.
            return ((IModeOperationsInternal)((RFSigAn.IDriverOperations)driverOperations).ModeOperations).FetchModAccEVMLowPerSymbolTrace(selectorString, timeout, ref evmLowPerSymbolTrace);
        }

        /// <summary>
        /// Fetches the RMS Magnitude Error of each symbol, in percentage.
        /// </summary>
        /// <param name="driverOperations"> Specifies an instance of <see cref="IDriverOperations"/> derived class.</param>
        /// <param name="selectorString">
        /// Specifies the selector string of the component carrier(s) whose results you want to fetch.
        /// <para>Default recommended value:<seealso cref="RFmxLte.CarrierComponentStringName"/></para>
        /// </param>
        /// <param name="timeout">
        /// Specifies the timeout, in seconds, for fetching the spectrum.  Specify <seealso cref="NationalInstruments.InstrumentFramework.RFmx.RFSigAn.RFmxDefault.FetchTimeoutDefault"/> to use the timeout value that you specified in acquisition methods.
        /// <para>Default recommended value:<seealso cref="NationalInstruments.InstrumentFramework.RFmx.RFSigAn.RFmxDefault.FetchTimeoutDefault"/></para>
        /// </param>
        /// <param name="rmsMagnitudeErrorPerSymbolTrace">Returns RMS magnitude error measurements performed on RMS magnitude error per symbol trace.</param>
        /// <returns>Returns Error code of fetch operation.</returns>
        public static int FetchModAccRMSMagnitudeErrorPerSymbolTrace(IDriverOperations driverOperations, string selectorString, double timeout, ref AnalogWaveform<float> rmsMagnitudeErrorPerSymbolTrace)
        {
            // This is the per-symbol RMS magnitude error trace. The selector, timeout and ref
            // waveform are forwarded without checks, so validation of the timeout value, including
            // FetchTimeoutDefault, happens in the callee.
            return ((IModeOperationsInternal)((RFSigAn.IDriverOperations)driverOperations).ModeOperations).FetchModAccRMSMagnitudeErrorPerSymbolTrace(selectorString, timeout, ref rmsMagnitudeErrorPerSymbolTrace);
        }

        /// <summary>
        /// Fetches the maximum Magnitude Error of each symbol, in percentage.
        /// </summary>
        /// <param name="driverOperations"> Specifies an instance of <see cref="IDriverOperations"/> derived class.</param>
        /// <param name="selectorString">
        /// Specifies the selector string of the component carrier(s) whose results you want to fetch.
        /// <para>Default recommended value:<seealso cref="RFmxLte.CarrierComponentStringName"/></para>
        /// </param>
        /// <param name="timeout">
        /// Specifies the timeout, in seconds, for fetching the spectrum.  Specify <seealso cref="NationalInstruments.InstrumentFramework.RFmx.RFSigAn.RFmxDefault.FetchTimeoutDefault"/> to use the timeout value that you specified in acquisition methods.
        /// <para>Default recommended value:<seealso cref="NationalInstruments.InstrumentFramework.RFmx.RFSigAn.RFmxDefault.FetchTimeoutDefault"/></para>
        /// </param>
        /// <param name="maximumMagnitudeErrorPerSymbolTrace">Returns maximum magnitude error measurements performed on maximum magnitude error per symbol trace.</param>
        /// <returns>Returns Error code of fetch operation.</returns>
        public static int FetchModAccMaximumMagnitudeErrorPerSymbolTrace(IDriverOperations driverOperations, string selectorString, double timeout, ref AnalogWaveform<float> maximumMagnitudeErrorPerSymbolTrace)
        {
            // This is the per-symbol maximum magnitude error trace. It has the same shape as the
            // RMS magnitude call, and only the member name differs. The waveform is passed by ref.
            return ((IModeOperationsInternal)((RFSigAn.IDriverOperations)driverOperations).ModeOperations).FetchModAccMaximumMagnitudeErrorPerSymbolTrace(selectorString, timeout, ref maximumMagnitudeErrorPerSymbolTrace);
        }

        /// <summary>
        /// Fetches the RMS Phase Error (Radians) of each symbol.
        /// </summary>
        /// <param name="driverOperations"> Specifies an instance of <see cref="IDriverOperations"/> derived class.</param>
        /// <param name="selectorString">
        /// Specifies the selector string of the component carrier(s) whose results you want to fetch.
        /// <para>Default recommended value:<seealso cref="RFmxLte.CarrierComponentStringName"/></para>
        /// </param>
        /// <param name="timeout">
        /// Specifies the timeout, in seconds, for fetching the spectrum.  Specify <seealso cref="NationalInstruments.InstrumentFramework.RFmx.RFSigAn.RFmxDefault.FetchTimeoutDefault"/> to use the timeout value that you specified in acquisition methods.
        /// <para>Default recommended value:<seealso cref="NationalInstruments.InstrumentFramework.RFmx.RFSigAn.RFmxDefault.FetchTimeoutDefault"/></para>
        /// </param>
        /// <param name="rmsPhaseErrorPerSymbolTrace">Returns RMS phase error measurements performed on RMS phase error per symbol trace.</param>
        /// <returns>Returns Error code of fetch operation.</returns>
        public static int FetchModAccRMSPhaseErrorPerSymbolTrace(IDriverOperations driverOperations, string selectorString, double timeout, ref AnalogWaveform<float> rmsPhaseErrorPerSymbolTrace)
        {
            // This is the per-symbol RMS phase error trace, with arguments forwarded unchanged.
            // Per the summary above, phase values are in radians rather than the percentage used
            // by the EVM traces, so they are not directly comparable on one axis.
            return ((IModeOperationsInternal)((RFSigAn.IDriverOperations)driverOperations).ModeOperations).FetchModAccRMSPhaseErrorPerSymbolTrace(selectorString, timeout, ref rmsPhaseErrorPerSymbolTrace);
        }

        /// <summary>
        /// Fetches the maximum Phase Error (Radians) of each symbol.
        /// </summary>
        /// <param name="driverOperations"> Specifies an instance of <see cref="IDriverOperations"/> derived class.</param>
        /// <param name="selectorString">
        /// Specifies the selector string of the component carrier(s) whose results you want to fetch.
        /// <para>Default recommended value:<seealso cref="RFmxLte.CarrierComponentStringName"/></para>
        /// </param>
        /// <param name="timeout">
        /// Specifies the timeout, in seconds, for fetching the spectrum.  Specify <seealso cref="NationalInstruments.InstrumentFramework.RFmx.RFSigAn.RFmxDefault.FetchTimeoutDefault"/> to use the timeout value that you specified in acquisition methods.
        /// <para>Default recommended value:<seealso cref="NationalInstruments.InstrumentFramework.RFmx.RFSigAn.RFmxDefault.FetchTimeoutDefault"/></para>
        /// </param>
        /// <param name="maximumPhaseErrorPerSymbolTrace">Returns maximum phase error measurements performed on maximum phase error per symbol trace.</param>
        /// <returns>Returns Error code of fetch operation.</returns>
        public static int FetchModAccMaximumPhaseErrorPerSymbolTrace(IDriverOperations driverOperations, string selectorString, double timeout, ref AnalogWaveform<float> maximumPhaseErrorPerSymbolTrace)
        {
            // This is the per-symbol maximum phase error trace. The waveform is passed by ref, and
            // the result code is returned unchanged.
            return ((IModeOperationsInternal)((RFSigAn.IDriverOperations)driverOperations).ModeOperations).FetchModAccMaximumPhaseErrorPerSymbolTrace(selectorString, timeout, ref maximumPhaseErrorPerSymbolTrace);
        }

        /// <summary>
        /// Fetches the in-band emissions over occupied and unoccupied subcarriers in a slot.
        /// </summary>
        /// <param name="driverOperations"> Specifies an instance of <see cref="IDriverOperations"/> derived class.</param>
        /// <param name="selectorString">
        /// Specifies the selector string of the component carrier(s) whose results you want to fetch.
        /// <para>Default recommended value:<seealso cref="RFmxLte.CarrierComponentStringName"/></para>
        /// </param>
        /// <param name="timeout">
        /// Specifies the timeout, in seconds, for fetching the spectrum.  Specify <seealso cref="NationalInstruments.InstrumentFramework.RFmx.RFSigAn.RFmxDefault.FetchTimeoutDefault"/> to use the timeout value that you specified in acquisition methods.
        /// <para>Default recommended value:<seealso cref="NationalInstruments.InstrumentFramework.RFmx.RFSigAn.RFmxDefault.FetchTimeoutDefault"/></para>
        /// </param>
        /// <param name="inBandEmissionsTrace">Returns the array of the in-band emissions.</param>
        /// <returns>Returns Error code of fetch operation.</returns>
        public static int FetchModAccInBandEmissionsTrace(IDriverOperations driverOperations, string selectorString, double timeout, ref AnalogWaveform<float> inBandEmissionsTrace)
        {
            // The public parameter is ref, but it is forwarded with out. The callee must therefore
            // assign a new value, and it is never handed the waveform the caller supplied.
            // Whatever buffer the caller passed in is discarded, and only the callee's assignment
            // is visible afterwards. Passing a ref variable as an out argument is legal in C#.
            // Changing the callee to take ref would compile here unchanged, but it would alter
            // which object the callee sees.
            return ((IModeOperationsInternal)((RFSigAn.IDriverOperations)driverOperations).ModeOperations).FetchModAccInBandEmissionsTrace(selectorString, timeout, out inBandEmissionsTrace);
        }

        /// <summary>
        /// Fetches the mask for in-band emissions.
        /// </summary>
        /// <param name="driverOperations"> Specifies an instance of <see cref="IDriverOperations"/> derived class.</param>
        /// <param name="selectorString">
        /// Specifies the selector string of the component carrier(s) whose results you want to fetch.
        /// <para>Default recommended value:<seealso cref="RFmxLte.CarrierComponentStringName"/></para>
        /// </param>
        /// <param name="timeout">
        /// Specifies the timeout, in seconds, for fetching the spectrum.  Specify <seealso cref="NationalInstruments.InstrumentFramework.RFmx.RFSigAn.RFmxDefault.FetchTimeoutDefault"/> to use the timeout value that you specified in acquisition methods.
        /// <para>Default recommended value:<seealso cref="NationalInstruments.InstrumentFramework.RFmx.RFSigAn.RFmxDefault.FetchTimeoutDefault"/></para>
        /// </param>
        /// <param name="inBandEmissionsMaskTrace">Returns the array of the in-band emissions.</param>
        /// <returns>Returns Error code of fetch operation.</returns>
        public static int FetchModAccInBandEmissionsMaskTrace(IDriverOperations driverOperations, string selectorString, double timeout, ref AnalogWaveform<float> inBandEmissionsMaskTrace)
        {
            // As with the in-band emissions trace, the caller's ref argument is forwarded as out.
            // The callee assigns the mask waveform, and the caller's prior value is not passed
            // along.
            return ((IModeOperationsInternal)((RFSigAn.IDriverOperations)driverOperations).ModeOperations).FetchModAccInBandEmissionsMaskTrace(selectorString, timeout, out inBandEmissionsMaskTrace);
        }

        /// <summary>
        /// Fetches the measured value of in-band emissions for the component carrier and subblock gap.
        /// </summary>
        /// <param name="driverOperations"> Specifies an instance of <see cref="IDriverOperations"/> derived class.</param>
        /// <param name="selectorStrings">
        /// Specifies the selector string of the component carrier(s) whose results you want to fetch.
        /// <para>Default recommended value:<seealso cref="RFmxLte.CarrierComponentStringName"/></para>
        /// </param>
        /// <param name="timeout">
        /// Specifies the timeout, in seconds, for fetching the spectrum.  Specify <seealso cref="NationalInstruments.InstrumentFramework.RFmx.RFSigAn.RFmxDefault.FetchTimeoutDefault"/> to use the timeout value that you specified in acquisition methods.
        /// <para>Default recommended value:<seealso cref="NationalInstruments.InstrumentFramework.RFmx.RFSigAn.RFmxDefault.FetchTimeoutDefault"/></para>
        /// </param>
        /// <param name="subblockInBandEmissionsTraces">Returns an array in-band emissions for the component carrier and subblock gap.</param>
        /// <returns>Returns Error code of fetch operation.</returns>
        public static int FetchModAccSubblockInBandEmissionsTrace(IDriverOperations driverOperations, string[] selectorStrings, double timeout, out IEnumerable<PointWaveform> subblockInBandEmissionsTraces)
        {
            // Only selectorStrings[0] is used for the subblock fetch, so additional selectors have
            // no effect. A null or empty array throws before the fetch. The result is an out
            // enumerable of PointWaveform, which the callee must assign.
            return ((IModeOperationsInternal)((RFSigAn.IDriverOperations)driverOperations).ModeOperations).FetchModAccSubblockInBandEmissionsTrace(selectorStrings[0], timeout, out subblockInBandEmissionsTraces);
        }

        /// <summary>
        /// Fetches spectral flatness over all the occupied subcarriers within a slot.
        /// </summary>
        /// <param name="driverOperations"> Specifies an instance of <see cref="IDriverOperations"/> derived class.</param>
        /// <param name="selectorString">
        /// Specifies the selector string of the component carrier(s) whose results you want to fetch.
        /// <para>Default recommended value:<seealso cref="RFmxLte.CarrierComponentStringName"/></para>
        /// </param>
        /// <param name="timeout">
        /// Specifies the timeout, in seconds, for fetching the spectrum.  Specify <seealso cref="NationalInstruments.InstrumentFramework.RFmx.RFSigAn.RFmxDefault.FetchTimeoutDefault"/> to use the timeout value that you specified in acquisition methods.
        /// <para>Default recommended value:<seealso cref="NationalInstruments.InstrumentFramework.RFmx.RFSigAn.RFmxDefault.FetchTimeoutDefault"/></para>
        /// </param>
        /// <param name="spectralFlatnessSpectrumTrace">Returns the array of the spectral flatness values.</param>
        /// <returns>Returns Error code of fetch operation.</returns>
        public static int FetchSpectralFlatnessSpectrumTrace(IDriverOperations driverOperations, string selectorString, double timeout, ref Spectrum<float> spectralFlatnessSpectrumTrace)
        {
            // The public method name is singular, while the internal member ends in "Traces". The
            // ref spectrum is forwarded as out, so the callee assigns a fresh Spectrum<float>, and
            // the caller's incoming spectrum is never read by the fetch.
            return ((IModeOperationsInternal)((RFSigAn.IDriverOperations)driverOperations).ModeOperations).FetchSpectralFlatnessSpectrumTraces(selectorString, timeout, out spectralFlatnessSpectrumTrace);
        }

        /// <summary>
        /// Fetches the mask for spectral flatness over all the occupied subcarriers within a slot (in the lower side).
        /// </summary>
        /// <param name="driverOperations"> Specifies an instance of <see cref="IDriverOperations"/> derived class.</param>
        /// <param name="selectorString">
        /// Specifies the selector string of the component carrier(s) whose results you want to fetch.
        /// <para>Default recommended value:<seealso cref="RFmxLte.CarrierComponentStringName"/></para></param>
        /// <param name="timeout">
        /// Specifies the timeout, in seconds, for fetching the spectrum.  Specify <seealso cref="NationalInstruments.InstrumentFramework.RFmx.RFSigAn.RFmxDefault.FetchTimeoutDefault"/> to use the timeout value that you specified in acquisition methods.
        /// <para>Default recommended value:<seealso cref="NationalInstruments.InstrumentFramework.RFmx.RFSigAn.RFmxDefault.FetchTimeoutDefault"/></para>
        /// </param>
        /// <param name="spectralFlatnessLowerLimitTrace">Returns the mask for spectral flatness.</param>
        /// <returns>Returns Error code of fetch operation.</returns>
        public static int FetchSpectralFlatnessLowerLimitTrace(IDriverOperations driverOperations, string selectorString, double timeout, ref Spectrum<float> spectralFlatnessLowerLimitTrace)
        {
            // This is the lower-limit mask for spectral flatness. The name mismatch with "Traces"
            // is the same as above, and the caller's ref argument is again forwarded as out. The
            // lower and upper wrappers share one signature, so their internal targets must not be
            // swapped.
            return ((IModeOperationsInternal)((RFSigAn.IDriverOperations)driverOperations).ModeOperations).FetchSpectralFlatnessLowerLimitTraces(selectorString, timeout, out spectralFlatnessLowerLimitTrace);
        }

        /// <summary>
        /// Fetches the mask for spectral flatness over all the occupied subcarriers within a slot (in the upper side).
        /// </summary>
        /// <param name="driverOperations"> Specifies an instance of <see cref="IDriverOperations"/> derived class.</param>
        /// <param name="selectorString">
        /// Specifies the selector string of the component carrier(s) whose results you want to fetch.
        /// <para>Default recommended value:<seealso cref="RFmxLte.CarrierComponentStringName"/></para>
        /// </param>
        /// <param name="timeout">
        /// Specifies the timeout, in seconds, for fetching the spectrum.  Specify <seealso cref="NationalInstruments.InstrumentFramework.RFmx.RFSigAn.RFmxDefault.FetchTimeoutDefault"/> to use the timeout value that you specified in acquisition methods.
        /// <para>Default recommended value:<seealso cref="NationalInstruments.InstrumentFramework.RFmx.RFSigAn.RFmxDefault.FetchTimeoutDefault"/></para>
        /// </param>
        /// <param name="spectralFlatnessUpperLimitTrace">Returns the mask for spectral flatness.</param>
        /// <returns>Returns Error code of fetch operation.</returns>
        public static int FetchSpectralFlatnessUpperLimitTrace(IDriverOperations driverOperations, string selectorString, double timeout, ref Spectrum<float> spectralFlatnessUpperLimitTrace)
        {
            // This is the upper-limit counterpart of the lower-limit wrapper, with the same out
            // forwarding of the caller's ref spectrum. Only the member name separates it from the
            // lower-limit fetch.
            return ((IModeOperationsInternal)((RFSigAn.IDriverOperations)driverOperations).ModeOperations).FetchSpectralFlatnessUpperLimitTraces(selectorString, timeout, out spectralFlatnessUpperLimitTrace);
        }

        /// <summary>
        /// Fetches the constellation of the selected SRS slot subframe .
        /// </summary>
        /// <param name="driverOperations"> Specifies an instance of <see cref="IDriverOperations"/> derived class.</param>
        /// <param name="selectorStrings">
        /// Specifies the selector string of the component carrier(s) whose results you want to fetch.
        /// <para>Default recommended value:<seealso cref="RFmxLte.CarrierComponentStringName"/></para>
        /// </param>
        /// <param name="timeout">
        /// Specifies the timeout, in seconds, for fetching the spectrum.  Specify <seealso cref="NationalInstruments.InstrumentFramework.RFmx.RFSigAn.RFmxDefault.FetchTimeoutDefault"/> to use the timeout value that you specified in acquisition methods.
        /// <para>Default recommended value:<seealso cref="NationalInstruments.InstrumentFramework.RFmx.RFSigAn.RFmxDefault.FetchTimeoutDefault"/></para>
        /// </param>
        /// <param name="srsConstellationArray">Returns an array of <see cref="GenericWaveform{ComplexSingle}"/> objects containing the constellation data.</param>
        /// <returns>Returns Error code of fetch operation.</returns>
        public static int FetchSRSConstellationTrace(IDriverOperations driverOperations, string[] selectorStrings, double timeout, out IEnumerable<GenericWaveform<ComplexSingle>> srsConstellationArray)
        {
            // The SRS constellation fetch uses only the first selector string. A null or empty
            // array throws before the fetch. The out enumerable is assigned by the callee.
            return ((IModeOperationsInternal)((RFSigAn.IDriverOperations)driverOperations).ModeOperations).FetchSRSConstellationTrace(selectorStrings[0], timeout, out srsConstellationArray);
        }

        /// <summary>
        /// Fetches the data constellation of the selected slot subframe PDSCH QPSK modulation for the specified transmit antenna.
        /// </summary>
        /// <param name="driverOperations"> Specifies an instance of <see cref="IDriverOperations"/> derived class.</param>
        /// <param name="selectorStrings">
        /// Specifies the selector string of the component carrier(s) whose results you want to fetch.
        /// <para>Default recommended value:<seealso cref="RFmxLte.CarrierComponentStringName"/></para>
        /// </param>
        /// <param name="timeout">
        /// Specifies the timeout, in seconds, for fetching the spectrum.  Specify <seealso cref="NationalInstruments.InstrumentFramework.RFmx.RFSigAn.RFmxDefault.FetchTimeoutDefault"/> to use the timeout value that you specified in acquisition methods.
        /// <para>Default recommended value:<seealso cref="NationalInstruments.InstrumentFramework.RFmx.RFSigAn.RFmxDefault.FetchTimeoutDefault"/></para>
        /// </param>
        /// <param name="pdschQPSKConstellationArray">Returns an array of <see cref="GenericWaveform{ComplexSingle}"/> objects containing the constellation data.</param>
        /// <returns>Returns Error code of fetch operation.</returns>
        public static int FetchPDSCHQPSKConstellationTrace(IDriverOperations driverOperations, string[] selectorStrings, double timeout, out IEnumerable<GenericWaveform<ComplexSingle>> pdschQPSKConstellationArray)
        {
            // The public name includes PDSCH, but the internal member is the general
            // FetchQPSKConstellationTrace. Which channel the QPSK points come from is decided by
            // the callee and the selector, not by this wrapper. Only selectorStrings[0] is
            // forwarded.
            return ((IModeOperationsInternal)((RFSigAn.IDriverOperations)driverOperations).ModeOperations).FetchQPSKConstellationTrace(selectorStrings[0], timeout, out pdschQPSKConstellationArray);
        }

        /// <summary>
        /// Fetches the data constellation of the selected slot subframe PDSCH 16-QAM modulation for the specified transmit antenna.
        /// </summary>
        /// <param name="driverOperations"> Specifies an instance of <see cref="IDriverOperations"/> derived class.</param>
        /// <param name="selectorStrings">
        /// Specifies the selector string of the component carrier(s) whose results you want to fetch.
        /// <para>Default recommended value:<seealso cref="RFmxLte.CarrierComponentStringName"/></para>
        /// </param>
        /// <param name="timeout">
        /// Specifies the timeout, in seconds, for fetching the spectrum.  Specify <seealso cref="NationalInstruments.InstrumentFramework.RFmx.RFSigAn.RFmxDefault.FetchTimeoutDefault"/> to use the timeout value that you specified in acquisition methods.
        /// <para>Default recommended value:<seealso cref="NationalInstruments.InstrumentFramework.RFmx.RFSigAn.RFmxDefault.FetchTimeoutDefault"/></para>
        /// </param>
        /// <param name="pdsch16QAMConstellationArray">Returns an array of <see cref="GenericWaveform{ComplexSingle}"/> objects containing the constellation data.</param>
        /// <returns>Returns Error code of fetch operation.</returns>
        public static int FetchPDSCH16QAMConstellationTrace(IDriverOperations driverOperations, string[] selectorStrings, double timeout, out IEnumerable<GenericWaveform<ComplexSingle>> pdsch16QAMConstellationArray)
        {
            // This forwards to the general 16-QAM constellation member, using only the first
            // selector. An empty array throws IndexOutOfRangeException.
            return ((IModeOperationsInternal)((RFSigAn.IDriverOperations)driverOperations).ModeOperations).Fetch16QAMConstellationTrace(selectorStrings[0], timeout, out pdsch16QAMConstellationArray);
        }

        /// <summary>
        /// Fetches the data constellation of the selected slot subframe PDSCH 64-QAM modulation for the specified transmit antenna.
        /// </summary>
        /// <param name="driverOperations"> Specifies an instance of <see cref="IDriverOperations"/> derived class.</param>
        /// <param name="selectorStrings">
        /// Specifies the selector string of the component carrier(s) whose results you want to fetch.
        /// <para>Default recommended value:<seealso cref="RFmxLte.CarrierComponentStringName"/></para>
        /// </param>
        /// <param name="timeout">
        /// Specifies the timeout, in seconds, for fetching the spectrum.  Specify <seealso cref="NationalInstruments.InstrumentFramework.RFmx.RFSigAn.RFmxDefault.FetchTimeoutDefault"/> to use the timeout value that you specified in acquisition methods.
        /// <para>Default recommended value:<seealso cref="NationalInstruments.InstrumentFramework.RFmx.RFSigAn.RFmxDefault.FetchTimeoutDefault"/></para>
        /// </param>
        /// <param name="pdsch64QAMConstellationArray">Returns an array of <see cref="GenericWaveform{ComplexSingle}"/> objects containing the constellation data.</param>
        /// <returns>Returns Error code of fetch operation.</returns>
        public static int FetchPDSCH64QAMConstellationTrace(IDriverOperations driverOperations, string[] selectorStrings, double timeout, out IEnumerable<GenericWaveform<ComplexSingle>> pdsch64QAMConstellationArray)
        {
            // This forwards to the general 64-QAM constellation member. The rule is the same: the
            // first selector only, and an out enumerable assigned by the callee.
            return ((IModeOperationsInternal)((RFSigAn.IDriverOperations)driverOperations).ModeOperations).Fetch64QAMConstellationTrace(selectorStrings[0], timeout, out pdsch64QAMConstellationArray);
        }

        /// <summary>
        /// Fetches the data constellation of the selected slot subframe PDSCH 256-QAM modulation for the specified transmit antenna.
        /// </summary>
        /// <param name="driverOperations"> Specifies an instance of <see cref="IDriverOperations"/> derived class.</param>
        /// <param name="selectorStrings">
        /// Specifies the selector string of the component carrier(s) whose results you want to fetch.
        /// <para>Default recommended value:<seealso cref="RFmxLte.CarrierComponentStringName"/></para>
        /// </param>
        /// <param name="timeout">
        /// Specifies the timeout, in seconds, for fetching the spectrum.  Specify <seealso cref="NationalInstruments.InstrumentFramework.RFmx.RFSigAn.RFmxDefault.FetchTimeoutDefault"/> to use the timeout value that you specified in acquisition methods.
        /// <para>Default recommended value:<seealso cref="NationalInstruments.InstrumentFramework.RFmx.RFSigAn.RFmxDefault.FetchTimeoutDefault"/></para>
        /// </param>
        /// <param name="pdsch256QAMConstellationArray">Returns an array of <see cref="GenericWaveform{ComplexSingle}"/> objects containing the constellation data.</param>
        /// <returns>Returns Error code of fetch operation.</returns>
        public static int FetchPDSCH256QAMConstellationTrace(IDriverOperations driverOperations, string[] selectorStrings, double timeout, out IEnumerable<GenericWaveform<ComplexSingle>> pdsch256QAMConstellationArray)
        {
            // This forwards to the general 256-QAM constellation member, using only
            // selectorStrings[0]. The 16-, 64-, 256- and 1024-QAM wrappers share one signature, so
            // each must stay matched to the member with the same order number.
            return ((IModeOperationsInternal)((RFSigAn.IDriverOperations)driverOperations).ModeOperations).Fetch256QAMConstellationTrace(selectorStrings[0], timeout, out pdsch256QAMConstellationArray);
        }

        /// <summary>
        /// Fetches the data constellation of the selected slot subframe PDSCH 1024-QAM modulation for the specified transmit antenna.
        /// </summary>
        /// <param name="driverOperations"> Specifies an instance of <see cref="IDriverOperations"/> derived class.</param>
        /// <param name="selectorStrings">
        /// Specifies the selector string of the component carrier(s) whose results you want to fetch.
        /// <para>Default recommended value:<seealso cref="RFmxLte.CarrierComponentStringName"/></para>
        /// </param>
        /// <param name="timeout">
        /// Specifies the timeout, in seconds, for fetching the spectrum.  Specify <seealso cref="NationalInstruments.InstrumentFramework.RFmx.RFSigAn.RFmxDefault.FetchTimeoutDefault"/> to use the timeout value that you specified in acquisition methods.
        /// <para>Default recommended value:<seealso cref="NationalInstruments.InstrumentFramework.RFmx.RFSigAn.RFmxDefault.FetchTimeoutDefault"/></para>
        /// </param>
        /// <param name="pdsch1024QAMConstellationArray">Returns an array of <see cref="GenericWaveform{ComplexSingle}"/> objects containing the constellation data.</param>
        /// <returns>Returns Error code of fetch operation.</returns>
        public static int FetchPDSCH1024QAMConstellationTrace(IDriverOperations driverOperations, string[] selectorStrings, double timeout, out IEnumerable<GenericWaveform<ComplexSingle>> pdsch1024QAMConstellationArray)
        {
            // This forwards to the general 1024-QAM constellation member. Only the first selector
            // string is used, and null or empty arrays throw here.
            return ((IModeOperationsInternal)((RFSigAn.IDriverOperations)driverOperations).ModeOperations).Fetch1024QAMConstellationTrace(selectorStrings[0], timeout, out pdsch1024QAMConstellationArray);
        }

        /// <summary>
        /// Fetches the data constellation of the selected slot subframe CSRS modulation for the specified transmit antenna.
        /// </summary>
        /// <param name="driverOperations"> Specifies an instance of <see cref="IDriverOperations"/> derived class.</param>
        /// <param name="selectorStrings">
        /// Specifies the selector string of the component carrier(s) whose results you want to fetch.
        /// <para>Default recommended value:<seealso cref="RFmxLte.CarrierComponentStringName"/></para>
        /// </param>
        /// <param name="timeout">
        /// Specifies the timeout, in seconds, for fetching the spectrum.  Specify <seealso cref="NationalInstruments.InstrumentFramework.RFmx.RFSigAn.RFmxDefault.FetchTimeoutDefault"/> to use the timeout value that you specified in acquisition methods.
        /// <para>Default recommended value:<seealso cref="NationalInstruments.InstrumentFramework.RFmx.RFSigAn.RFmxDefault.FetchTimeoutDefault"/></para>
        /// </param>
        /// <param name="csrsConstellationArray">Returns an array of <see cref="GenericWaveform{ComplexSingle}"/> objects containing the constellation data.</param>
        /// <returns>Returns Error code of fetch operation.</returns>
        public static int FetchCSRSConstellationTrace(IDriverOperations driverOperations, string[] selectorStrings, double timeout, out IEnumerable<GenericWaveform<ComplexSingle>> csrsConstellationArray)
        {
            // The CSRS constellation fetch uses the first selector only. The callee assigns the
            // out enumerable.
            return ((IModeOperationsInternal)((RFSigAn.IDriverOperations)driverOperations).ModeOperations).FetchCSRSConstellationTrace(selectorStrings[0], timeout, out csrsConstellationArray);
        }

        /// <summary>
        /// Fetches the data constellation of the PBCH for the specified transmit antenna.
        /// </summary>
        /// <param name="driverOperations"> Specifies an instance of <see cref="IDriverOperations"/> derived class.</param>
        /// <param name="selectorStrings">
        /// Specifies the selector string of the component carrier(s) whose results you want to fetch.
        /// <para>Default recommended value:<seealso cref="RFmxLte.CarrierComponentStringName"/></para>
        /// </param>
        /// <param name="timeout">
        /// Specifies the timeout, in seconds, for fetching the spectrum.  Specify <seealso cref="NationalInstruments.InstrumentFramework.RFmx.RFSigAn.RFmxDefault.FetchTimeoutDefault"/> to use the timeout value that you specified in acquisition methods.
        /// <para>Default recommended value:<seealso cref="NationalInstruments.InstrumentFramework.RFmx.RFSigAn.RFmxDefault.FetchTimeoutDefault"/></para>
        /// </param>
        /// <param name="pbchConstellationArray">Returns an array of <see cref="GenericWaveform{ComplexSingle}"/> objects containing the constellation data.</param>
        /// <returns>Returns Error code of fetch operation.</returns>
        public static int FetchPBCHConstellationTrace(IDriverOperations driverOperations, string[] selectorStrings, double timeout, out IEnumerable<GenericWaveform<ComplexSingle>> pbchConstellationArray)
        {
            // The PBCH constellation fetch uses only selectorStrings[0]. Extra entries are
            // ignored, and an empty array throws.
            return ((IModeOperationsInternal)((RFSigAn.IDriverOperations)driverOperations).ModeOperations).FetchPBCHConstellationTrace(selectorStrings[0], timeout, out pbchConstellationArray);
        }

        /// <summary>
        /// Fetches the data constellation of the PCFICH for the specified transmit antenna.
        /// </summary>
        /// <param name="driverOperations"> Specifies an instance of <see cref="IDriverOperations"/> derived class.</param>
        /// <param name="selectorStrings">
        /// Specifies the selector string of the component carrier(s) whose results you want to fetch.
        /// <para>Default recommended value:<seealso cref="RFmxLte.CarrierComponentStringName"/></para>
        /// </param>
        /// <param name="timeout">
        /// Specifies the timeout, in seconds, for fetching the spectrum.  Specify <seealso cref="NationalInstruments.InstrumentFramework.RFmx.RFSigAn.RFmxDefault.FetchTimeoutDefault"/> to use the timeout value that you specified in acquisition methods.
        /// <para>Default recommended value:<seealso cref="NationalInstruments.InstrumentFramework.RFmx.RFSigAn.RFmxDefault.FetchTimeoutDefault"/></para>
        /// </param>
        /// <param name="pcfichConstellationArray">Returns an array of <see cref="GenericWaveform{ComplexSingle}"/> objects containing the constellation data.</param>
        /// <returns>Returns Error code of fetch operation.</returns>
        public static int FetchPCFICHConstellationTrace(IDriverOperations driverOperations, string[] selectorStrings, double timeout, out IEnumerable<GenericWaveform<ComplexSingle>> pcfichConstellationArray)
        {
            // The PCFICH constellation fetch follows the same rule: the first selector only, with
            // an out result from the callee.
            return ((IModeOperationsInternal)((RFSigAn.IDriverOperations)driverOperations).ModeOperations).FetchPCFICHConstellationTrace(selectorStrings[0], timeout, out pcfichConstellationArray);
        }

        /// <summary>
        /// Fetches the data constellation of the PDCCH for the specified transmit antenna.
        /// </summary>
        /// <param name="driverOperations"> Specifies an instance of <see cref="IDriverOperations"/> derived class.</param>
        /// <param name="selectorStrings">
        /// Specifies the selector string of the component carrier(s) whose results you want to fetch.
        /// <para>Default recommended value:<seealso cref="RFmxLte.CarrierComponentStringName"/></para>
        /// </param>
        /// <param name="timeout">
        /// Specifies the timeout, in seconds, for fetching the spectrum.  Specify <seealso cref="NationalInstruments.InstrumentFramework.RFmx.RFSigAn.RFmxDefault.FetchTimeoutDefault"/> to use the timeout value that you specified in acquisition methods.
        /// <para>Default recommended value:<seealso cref="NationalInstruments.InstrumentFramework.RFmx.RFSigAn.RFmxDefault.FetchTimeoutDefault"/></para>
        /// </param>
        /// <param name="pdcchConstellationArray">Returns an array of <see cref="GenericWaveform{ComplexSingle}"/> objects containing the constellation data.</param>
        /// <returns>Returns Error code of fetch operation.</returns>
        public static int FetchPDCCHConstellationTrace(IDriverOperations driverOperations, string[] selectorStrings, double timeout, out IEnumerable<GenericWaveform<ComplexSingle>> pdcchConstellationArray)
        {
            // The PDCCH constellation fetch uses only selectorStrings[0], with the same null and
            // empty array behaviour as the other constellation wrappers.
            return ((IModeOperationsInternal)((RFSigAn.IDriverOperations)driverOperations).ModeOperations).FetchPDCCHConstellationTrace(selectorStrings[0], timeout, out pdcchConstellationArray);
        }

        /// <summary>
        /// Fetches the data constellation of the PHICH for the specified transmit antenna.
        /// </summary>
        /// <param name="driverOperations"> Specifies an instance of <see cref="IDriverOperations"/> derived class.</param>
        /// <param name="selectorStrings">
        /// Specifies the selector string of the component carrier(s) whose results you want to fetch.
        /// <para>Default recommended value:<seealso cref="RFmxLte.CarrierComponentStringName"/></para>
        /// </param>
        /// <param name="timeout">
        /// Specifies the timeout, in seconds, for fetching the spectrum.  Specify <seealso cref="NationalInstruments.InstrumentFramework.RFmx.RFSigAn.RFmxDefault.FetchTimeoutDefault"/> to use the timeout value that you specified in acquisition methods.
        /// <para>Default recommended value:<seealso cref="NationalInstruments.InstrumentFramework.RFmx.RFSigAn.RFmxDefault.FetchTimeoutDefault"/></para>
        /// </param>
        /// <param name="phichConstellationArray">Returns an array of <see cref="GenericWaveform{ComplexSingle}"/> objects containing the constellation data.</param>
        /// <returns>Returns Error code of fetch operation.</returns>
        public static int FetchPHICHConstellationTrace(IDriverOperations driverOperations, string[] selectorStrings, double timeout, out IEnumerable<GenericWaveform<ComplexSingle>> phichConstellationArray)
        {
            // The PHICH constellation fetch uses the first selector only. The enumerable is
            // assigned by the callee.
            return ((IModeOperationsInternal)((RFSigAn.IDriverOperations)driverOperations).ModeOperations).FetchPHICHConstellationTrace(selectorStrings[0], timeout, out phichConstellationArray);
        }

        /// <summary>
        /// Fetches the data constellation of the  PDSCH for the specified transmit antenna.
        /// </summary>
        /// <param name="driverOperations"> Specifies an instance of <see cref="IDriverOperations"/> derived class.</param>
        /// <param name="selectorStrings">
        /// Specifies the selector string of the component carrier(s) whose results you want to fetch.
        /// <para>Default recommended value:<seealso cref="RFmxLte.CarrierComponentStringName"/></para>
        /// </param>
        /// <param name="timeout">
        /// Specifies the timeout, in seconds, for fetching the spectrum.  Specify <seealso cref="NationalInstruments.InstrumentFramework.RFmx.RFSigAn.RFmxDefault.FetchTimeoutDefault"/> to use the timeout value that you specified in acquisition methods.
        /// <para>Default recommended value:<seealso cref="NationalInstruments.InstrumentFramework.RFmx.RFSigAn.RFmxDefault.FetchTimeoutDefault"/></para>
        /// </param>
        /// <param name="pdschConstellationArray">Returns an array of <see cref="GenericWaveform{ComplexSingle}"/> objects containing the constellation data.</param>
        /// <returns>Returns Error code of fetch operation.</returns>
        public static int FetchPDSCHConstellationTrace(IDriverOperations driverOperations, string[] selectorStrings, double timeout, out IEnumerable<GenericWaveform<ComplexSingle>> pdschConstellationArray)
        {
            // This is the channel-specific PDSCH constellation, as distinct from the
            // per-modulation QPSK and QAM wrappers above, which call general members. Only
            // selectorStrings[0] is forwarded.
            return ((IModeOperationsInternal)((RFSigAn.IDriverOperations)driverOperations).ModeOperations).FetchPDSCHConstellationTrace(selectorStrings[0], timeout, out pdschConstellationArray);
        }

        /// <summary>
        /// Fetches the RMS signal power of each slot.
        /// </summary>
        /// <param name="driverOperations"> Specifies an instance of <see cref="IDriverOperations"/> derived class.</param>
        /// <param name="selectorString">
        /// Specifies the selector string of the component carrier(s) whose results you want to fetch.
        /// <para>Default recommended value:<seealso cref="RFmxLte.CarrierComponentStringName"/></para>
        /// </param>
        /// <param name="timeout">
        /// Specifies the timeout, in seconds, for fetching the spectrum.  Specify <seealso cref="NationalInstruments.InstrumentFramework.RFmx.RFSigAn.RFmxDefault.FetchTimeoutDefault"/> to use the timeout value that you specified in acquisition methods.
        /// <para>Default recommended value:<seealso cref="NationalInstruments.InstrumentFramework.RFmx.RFSigAn.RFmxDefault.FetchTimeoutDefault"/></para>
        /// </param>
        /// <param name="signalPowerTrace">Returns the signal power measured in each slot.</param>
        /// <returns>Returns Error code of fetch operation.</returns>
        public static int FetchPvtSignalPowerTrace(IDriverOperations driverOperations, string selectorString, double timeout, ref AnalogWaveform<float> signalPowerTrace)
        {
            // This is the power-versus-time signal power trace. It is a single-selector fetch with
            // the waveform passed by ref, so the caller's buffer is visible to the callee.
            return ((IModeOperationsInternal)((RFSigAn.IDriverOperations)driverOperations).ModeOperations).FetchPvtSignalPowerTrace(selectorString, timeout, ref signalPowerTrace);
        }

        /// <summary>
        /// Fetches the absolute limit of each slot.
        /// </summary>
        /// <param name="driverOperations"> Specifies an instance of <see cref="IDriverOperations"/> derived class.</param>
        /// <param name="selectorString">
        /// Specifies the selector string of the component carrier(s) whose results you want to fetch.
        /// <para>Default recommended value:<seealso cref="RFmxLte.CarrierComponentStringName"/></para>
        /// </param>
        /// <param name="timeout">
        /// Specifies the timeout, in seconds, for fetching the spectrum.  Specify <seealso cref="NationalInstruments.InstrumentFramework.RFmx.RFSigAn.RFmxDefault.FetchTimeoutDefault"/> to use the timeout value that you specified in acquisition methods.
        /// <para>Default recommended value:<seealso cref="NationalInstruments.InstrumentFramework.RFmx.RFSigAn.RFmxDefault.FetchTimeoutDefault"/></para>
        /// </param>
        /// <param name="absoluteLimitTrace">Returns the absolute limit of each time slot.</param>
        /// <returns>Returns Error code of fetch operation.</returns>
        public static int FetchPvtAbsoluteLimitTrace(IDriverOperations driverOperations, string selectorString, double timeout, ref AnalogWaveform<float> absoluteLimitTrace)
        {
            // This is the power-versus-time absolute limit trace. It has the same shape as the
            // signal power call, so the two wrappers are distinguished only by member name.
            return ((IModeOperationsInternal)((RFSigAn.IDriverOperations)driverOperations).ModeOperations).FetchPvtAbsoluteLimitTrace(selectorString, timeout, ref absoluteLimitTrace);
        }

        /// <summary>
        /// Fetches the absolute power of the current subframe for each antenna after aggregating data with a diversity combining technique, such as Maximum Ratio Combining (MRC).
        /// </summary>
        /// <param name="driverOperations">Specifies an instance of <see cref="IDriverOperations"/> derived class.</param>
        /// <param name="selectorStrings">
        /// Specifies the selector strings that you want to fetch.
        /// <para>Default recommended value:<seealso cref="RFmxLteProperties.CarrierComponentStringName"/></para>
        /// <para>You can use this input to specify the carrier component selection before specifying bandwidth part selection.</para>
        /// <para>However, the selection specified as an input to the method overrides the specification made using <seealso cref="RFmxLte.CarrierComponentStringName"/>.</para>
        /// </param>
        /// <param name="timeout">
        /// Specifies the timeout, in seconds, for fetching the spectrum.  Specify <seealso cref="RFmxDefault.FetchTimeoutDefault"/> to use the timeout value that you specified in acquisition methods.
        /// <para>Default recommended value:<seealso cref="RFmxDefault.FetchTimeoutDefault"/></para>
        /// </param>
        /// <param name="spectrums">Returns absolute power spectrum in dBm.</param>
        /// <returns>Returns Error code of fetch operation.</returns>
        public static int FetchAbsolutePowerTrace(IDriverOperations driverOperations, string[] selectorStrings, double timeout, out Spectrum<float>[] spectrums)
        {
            // Unlike the other array-taking methods, this one forwards the whole selectorStrings
            // array rather than element 0. It therefore does not index the array, and a null or
            // empty array reaches the callee instead of throwing here. The result is an out array
            // of spectra, which the callee assigns. Its length is set by the callee, not by this
            // wrapper.
            return ((IModeOperationsInternal)((RFSigAn.IDriverOperations)driverOperations).ModeOperations).FetchAbsolutePowerTrace(selectorStrings, timeout, out spectrums);
        }

        /// <summary>
        /// Fetches the data constellation of the selected PSS.
        /// </summary>
        /// <param name="driverOperations"> Specifies an instance of <see cref="IDriverOperations"/> derived class.</param>
        /// <param name="selectorStrings">
        /// Specifies the selector string of the component carrier(s) whose results you want to fetch.
        /// <para>Default recommended value:<seealso cref="RFmxLte.CarrierComponentStringName"/></para>
        /// </param>
        /// <param name="timeout">
        /// Specifies the timeout, in seconds, for fetching the spectrum.  Specify <seealso cref="NationalInstruments.InstrumentFramework.RFmx.RFSigAn.RFmxDefault.FetchTimeoutDefault"/> to use the timeout value that you specified in acquisition methods.
        /// <para>Default recommended value:<seealso cref="NationalInstruments.InstrumentFramework.RFmx.RFSigAn.RFmxDefault.FetchTimeoutDefault"/></para>
        /// </param>
        /// <param name="pssConstellationArray">Returns an array of <see cref="GenericWaveform{ComplexSingle}"/> objects containing the constellation data.</param>
        /// <returns>Returns Error code of fetch operation.</returns>
        public static int FetchPSSConstellationTrace(IDriverOperations driverOperations, string[] selectorStrings, double timeout, out IEnumerable<GenericWaveform<ComplexSingle>> pssConstellationArray)
        {
            // The PSS constellation fetch uses only the first selector. A null or empty array
            // throws before the fetch.
            return ((IModeOperationsInternal)((RFSigAn.IDriverOperations)driverOperations).ModeOperations).FetchPSSConstellationTrace(selectorStrings[0], timeout, out pssConstellationArray);
        }

        /// <summary>
        /// Fetches the data constellation of the selected SSS.
        /// </summary>
        /// <param name="driverOperations"> Specifies an instance of <see cref="IDriverOperations"/> derived class.</param>
        /// <param name="selectorStrings">
        /// Specifies the selector string of the component carrier(s) whose results you want to fetch.
        /// <para>Default recommended value:<seealso cref="RFmxLte.CarrierComponentStringName"/></para>
        /// </param>
        /// <param name="timeout">
        /// Specifies the timeout, in seconds, for fetching the spectrum.  Specify <seealso cref="NationalInstruments.InstrumentFramework.RFmx.RFSigAn.RFmxDefault.FetchTimeoutDefault"/> to use the timeout value that you specified in acquisition methods.
        /// <para>Default recommended value:<seealso cref="NationalInstruments.InstrumentFramework.RFmx.RFSigAn.RFmxDefault.FetchTimeoutDefault"/></para>
        /// </param>
        /// <param name="sssConstellationArray">Returns an array of <see cref="GenericWaveform{ComplexSingle}"/> objects containing the constellation data.</param>
        /// <returns>Returns Error code of fetch operation.</returns>
        public static int FetchSSSConstellationTrace(IDriverOperations driverOperations, string[] selectorStrings, double timeout, out IEnumerable<GenericWaveform<ComplexSingle>> sssConstellationArray)
        {
            // The SSS constellation fetch uses only selectorStrings[0]. The out enumerable is
            // assigned by the callee.
            return ((IModeOperationsInternal)((RFSigAn.IDriverOperations)driverOperations).ModeOperations).FetchSSSConstellationTrace(selectorStrings[0], timeout, out sssConstellationArray);
        }

        /// <summary>
        /// Fetches the absolute power spectrum, in dBm.
        /// </summary>
        /// <param name="driverOperations"> Specifies an instance of <see cref="IDriverOperations"/> derived class.</param>
        /// <param name="selectorString">
        /// Specifies the selector string of the component carrier(s) whose results you want to fetch.
        /// <para>Default recommended value:<seealso cref="RFmxLte.CarrierComponentStringName"/></para>
        /// </param>
        /// <param name="timeout">
        /// Specifies the timeout, in seconds, for fetching the spectrum.  Specify <seealso cref="NationalInstruments.InstrumentFramework.RFmx.RFSigAn.RFmxDefault.FetchTimeoutDefault"/> to use the timeout value that you specified in acquisition methods.
        /// <para>Default recommended value:<seealso cref="NationalInstruments.InstrumentFramework.RFmx.RFSigAn.RFmxDefault.FetchTimeoutDefault"/></para>
        /// </param>
        /// <param name="spectrum">Returns an array of <see cref="Spectrum{Single}"/>.</param>
        /// <returns>Returns Error code of fetch operation.</returns>
        public static int FetchObwSpectrum(IDriverOperations driverOperations, string selectorString, double timeout, ref Spectrum<float> spectrum)
        {
            // The summary above matches FetchAcpSpectrum's, but this call fetches the
            // occupied-bandwidth spectrum. The spectrum is passed by ref, as with the ACP and CHP
            // wrappers.
            return ((IModeOperationsInternal)((RFSigAn.IDriverOperations)driverOperations).ModeOperations).FetchObwSpectrum(selectorString, timeout, ref spectrum);
        }

        /// <summary>
        /// Fetches the spectrum used in the Spectrum Emission Mask test.
        /// </summary>
        /// <param name="driverOperations"> Specifies an instance of <see cref="IDriverOperations"/> derived class.</param>
        /// <param name="selectorString">
        /// Specifies the selector string of the component carrier(s) whose results you want to fetch.
        /// <para>Default recommended value:<seealso cref="RFmxLte.CarrierComponentStringName"/></para>
        /// </param>
        /// <param name="timeout">
        /// Specifies the timeout, in seconds, for fetching the spectrum.  Specify <seealso cref="NationalInstruments.InstrumentFramework.RFmx.RFSigAn.RFmxDefault.FetchTimeoutDefault"/> to use the timeout value that you specified in acquisition methods.
        /// <para>Default recommended value:<seealso cref="NationalInstruments.InstrumentFramework.RFmx.RFSigAn.RFmxDefault.FetchTimeoutDefault"/></para>
        /// </param>
        /// <param name="spectrum"> Returns an array of <see cref="Spectrum{Single}"/>.</param>
        /// <returns>Returns Error code of fetch operation.</returns>
        public static int FetchSemSpectrum(IDriverOperations driverOperations, string selectorString, double timeout, ref Spectrum<float> spectrum)
        {
            // This is the spectrum emission mask spectrum. The ref spectrum and the selector are
            // forwarded unchanged, and the result code is returned as is.
            return ((IModeOperationsInternal)((RFSigAn.IDriverOperations)driverOperations).ModeOperations).FetchSemSpectrum(selectorString, timeout, ref spectrum);
        }

        /// <summary>
        /// Fetches the spectral mask used in the Spectrum Emission Mask test.
        /// </summary>
        /// <param name="driverOperations"> Specifies an instance of <see cref="IDriverOperations"/> derived class.</param>
        /// <param name="selectorString">
        /// Specifies the selector string of the component carrier(s) whose results you want to fetch.
        /// <para>Default recommended value:<seealso cref="RFmxLte.CarrierComponentStringName"/></para>
        /// </param>
        /// <param name="timeout">
        /// Specifies the timeout, in seconds, for fetching the spectrum.  Specify <seealso cref="NationalInstruments.InstrumentFramework.RFmx.RFSigAn.RFmxDefault.FetchTimeoutDefault"/> to use the timeout value that you specified in acquisition methods.
        /// <para>Default recommended value:<seealso cref="NationalInstruments.InstrumentFramework.RFmx.RFSigAn.RFmxDefault.FetchTimeoutDefault"/></para>
        /// </param>
        /// <param name="absoluteMaskTrace">Returns the spectrum used in the Spectrum Emission Mask test.</param>
        /// <returns>Returns Error code of fetch operation.</returns>
        public static int FetchSemAbsoluteMaskTrace(IDriverOperations driverOperations, string selectorString, double timeout, ref Spectrum<float> absoluteMaskTrace)
        {
            // This is the spectrum emission mask limit trace, passed by ref. Its signature matches
            // FetchSemSpectrum, so the member name alone picks the mask rather than the measured
            // spectrum.
            return ((IModeOperationsInternal)((RFSigAn.IDriverOperations)driverOperations).ModeOperations).FetchSemAbsoluteMaskTrace(selectorString, timeout, ref absoluteMaskTrace);
        }

        /// <summary>Fetches the data constellation of the selected PSSCH and SL-DMRS , both of which constitute SCI.</summary>
        /// <param name="driverOperations"> Specifies an instance of <see cref="IDriverOperations"/> derived class.</param>
        /// <param name="selectorStrings">
        /// Specifies the selector string of the component carrier(s) whose results you want to fetch.
        /// <para>Default recommended value:<seealso cref="RFmxLte.CarrierComponentStringName"/></para></param>
        /// <param name="timeout">
        /// Specifies the timeout, in seconds, for fetching the spectrum.  Specify <seealso cref="NationalInstruments.InstrumentFramework.RFmx.RFSigAn.RFmxDefault.FetchTimeoutDefault"/> to use the timeout value that you specified in acquisition methods.
        /// <para>Default recommended value:<seealso cref="NationalInstruments.InstrumentFramework.RFmx.RFSigAn.RFmxDefault.FetchTimeoutDefault"/></para>
        /// </param>
        /// <param name="constellationArray">Returns an array of <see cref="GenericWaveform{ComplexSingle}"/> objects containing the constellation data.</param>
        /// <returns>Returns Error code of fetch operation.</returns>
        public static int FetchPSSCHConstellationTrace(IDriverOperations driverOperations, string[] selectorStrings, double timeout, out IEnumerable<GenericWaveform<ComplexSingle>> constellationArray)
        {
            // The PSSCH constellation fetch uses only selectorStrings[0]. A null or empty array
            // throws IndexOutOfRangeException or NullReferenceException before the mode operations
            // are called. The out enumerable is assigned by the callee.
            return ((IModeOperationsInternal)((RFSigAn.IDriverOperations)driverOperations).ModeOperations).FetchPSSCHConstellationTrace(selectorStrings[0], timeout, out constellationArray);
        }
    }
}
