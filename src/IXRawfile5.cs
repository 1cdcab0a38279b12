/*
 * Declares a COM interface for reading a raw data file through IDispatch late binding. Every
 * method returns void and hands its results back through ref parameters, which the runtime fills
 * when the dispatch call returns. BSTR marshaling carries strings, and parameters marked
 * UnmanagedType.Struct travel as VARIANTs. Most calls take a scan number and query one scan.
 */
using System;
using System.Runtime.InteropServices;

namespace MSFileReaderLib
{
    /// <summary>
    /// The GUID must equal the interface ID the component registers, because a cast to this
    /// interface asks for that ID and throws if it doesn't match. Calls go through IDispatch, so
    /// only the DispIds count: each must match the component's dispatch ID. Renumbering members
    /// calls the wrong method.
    /// </summary>
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [Guid("06F53853-E43C-4F30-9E5F-D1B3668F0C3C")]
    public interface IXRawfile5 : IXRawfile4
    {
        /// <summary>
        /// The path is marshaled as a BSTR, so a .NET string can be passed directly.
        /// </summary>
        [DispId(1)]
        void Open([MarshalAs(UnmanagedType.BStr)] string szFileName);

        [DispId(2)]
        void Close();

        /// <summary>
        /// Both arguments are plain ints that pass through unchanged.
        /// </summary>
        [DispId(34)]
        void SetCurrentController(int nControllerType, int nControllerNumber);

        /// <summary>
        /// C# requires a ref argument to be assigned before the call, so callers initialize it,
        /// often to 0, and read the result afterward.
        /// </summary>
        [DispId(49)]
        void GetFirstSpectrumNumber(ref int pnFirstSpectrum);

        [DispId(50)]
        void GetLastSpectrumNumber(ref int pnLastSpectrum);

        /// <summary>
        /// This converts a retention time to a scan number, and RTFromScanNum below does the
        /// reverse. Each writes its answer into the ref argument.
        /// </summary>
        [DispId(69)]
        void ScanNumFromRT(double dRT, ref int pnScanNumber);

        [DispId(70)]
        void RTFromScanNum(int nScanNumber, ref double pdRT);

        /// <summary>
        /// The filter comes back through a ref BSTR. Its text can be passed as bstrFilter to the
        /// mass list and chromatogram calls.
        /// </summary>
        [DispId(71)]
        void GetFilterForScanNum(int nScanNumber, [MarshalAs(UnmanagedType.BStr)] ref string pbstrFilter);

        /// <summary>
        /// The scan number is passed by ref, so the component can overwrite it. The peak list and
        /// flags come back as VARIANTs that the caller must cast, and pnArraySize receives their
        /// length. bCentroidResult is an int, not a bool.
        /// </summary>
        [DispId(73)]
        void GetMassListFromScanNum(ref int pnScanNumber, [MarshalAs(UnmanagedType.BStr)] string bstrFilter,
            int nIntensityCutoffType, int nIntensityCutoffValue, int nMaxNumberOfPeaks, int bCentroidResult,
            ref double pdCentroidPeakWidth, [MarshalAs(UnmanagedType.Struct)] ref object pvarMassList,
            [MarshalAs(UnmanagedType.Struct)] ref object pvarPeakFlags, ref int pnArraySize);

        [DispId(77)]
        void IsProfileScanForScanNum(int nScanNumber, ref int pbIsProfileScan);

        /// <summary>
        /// One call fills all ten ref outputs, so each one needs its own local variable.
        /// </summary>
        [DispId(79)]
        void GetScanHeaderInfoForScanNum(int nScanNumber, ref int pnNumPackets, ref double pdStartTime,
            ref double pdLowMass, ref double pdHighMass, ref double pdTIC, ref double pdBasePeakMass,
            ref double pdBasePeakIntensity, ref int pnNumChannels, ref int pbUniformTime, ref double pdFrequency);

        /// <summary>
        /// Labels and values come back as two parallel VARIANTs, and pnArraySize gives their shared
        /// length.
        /// </summary>
        [DispId(86)]
        void GetTrailerExtraForScanNum(int nScanNumber, [MarshalAs(UnmanagedType.Struct)] ref object pvarLabels,
            [MarshalAs(UnmanagedType.Struct)] ref object pvarValues, ref int pnArraySize);

        /// <summary>
        /// The label is the lookup key. The result is a VARIANT, so its runtime type depends on the
        /// entry.
        /// </summary>
        [DispId(90)]
        void GetTrailerExtraValueForScanNum(int nScanNumber, [MarshalAs(UnmanagedType.BStr)] string bstrLabel,
            [MarshalAs(UnmanagedType.Struct)] ref object pvarValue);

        /// <summary>
        /// pdStartTime and pdEndTime are passed by ref, so the component can write a different time
        /// range back into them.
        /// </summary>
        [DispId(96)]
        void GetChroData(int nChroType1, int nChroOperator, int nChroType2,
            [MarshalAs(UnmanagedType.BStr)] string bstrFilter, [MarshalAs(UnmanagedType.BStr)] string bstrMassRanges1,
            [MarshalAs(UnmanagedType.BStr)] string bstrMassRanges2, double dDelay, ref double pdStartTime,
            ref double pdEndTime, int nSmoothingType, int nSmoothingValue,
            [MarshalAs(UnmanagedType.Struct)] ref object pvarChroData,
            [MarshalAs(UnmanagedType.Struct)] ref object pvarPeakFlags, ref int pnArraySize);

        [DispId(100)]
        void GetInstName([MarshalAs(UnmanagedType.BStr)] ref string pbstrInstName);

        [DispId(101)]
        void GetInstModel([MarshalAs(UnmanagedType.BStr)] ref string pbstrInstModel);

        /// <summary>
        /// Six ref bounds give the averaged scan range and two background ranges. The remaining
        /// parameters work as in GetMassListFromScanNum.
        /// </summary>
        [DispId(109)]
        void GetAverageMassList(ref int pnFirstAvgScanNumber, ref int pnLastAvgScanNumber,
            ref int pnFirstBkg1ScanNumber, ref int pnLastBkg1ScanNumber, ref int pnFirstBkg2ScanNumber,
            ref int pnLastBkg2ScanNumber, [MarshalAs(UnmanagedType.BStr)] string bstrFilter, int nIntensityCutoffType,
            int nIntensityCutoffValue, int nMaxNumberOfPeaks, int bCentroidResult, ref double pdCentroidPeakWidth,
            [MarshalAs(UnmanagedType.Struct)] ref object pvarMassList,
            [MarshalAs(UnmanagedType.Struct)] ref object pvarPeakFlags, ref int pnArraySize);

        /// <summary>
        /// Unlike most calls here, the scan number comes last and is passed by ref.
        /// </summary>
        [DispId(118)]
        void GetLabelData([MarshalAs(UnmanagedType.Struct)] ref object pvarLabels,
            [MarshalAs(UnmanagedType.Struct)] ref object pvarFlags, ref int pnScanNumber);

        [DispId(134)]
        void GetActivationTypeForScanNum(int nScan, int lMSOrder, ref int pnActivationType);

        [DispId(136)]
        void GetMassAnalyzerTypeForScanNum(int nScan, ref int pnMassAnalyzerType);

        [DispId(137)]
        void GetMSOrderForScanNum(int nScan, ref int pnMSOrder);

        /// <summary>
        /// lMSOrder selects which MS stage's precursor mass is written to pdMass.
        /// </summary>
        [DispId(138)]
        void GetPrecursorMassForScanNum(int nScan, int lMSOrder, ref double pdMass);

        [DispId(152)]
        void GetMSXMultiplexValueFromScanNum(int nScanNumber, ref int pnMSXValue);
    }
}
