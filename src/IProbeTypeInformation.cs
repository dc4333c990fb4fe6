/*
 * Describes a probe type: its ID, maximum decimal places, image stream and name, whether it is
 * guaranteed simultaneous, which probe settings a viewer may change, and optional highest and
 * lowest legal values.
 */
namespace MSDataViewer.AddInViews
{
    public interface IProbeTypeInformation
    {
        int iProbeTypeID { get; }
        int MaximumNoDecimalPlaces { get; }
        System.IO.MemoryStream ProbeImage { get; }
        string TypeName { get; }
        bool isGuaranteedSimultaneous { get; }
        bool ViewerMayAlterName { get; }
        bool ViewerMayAlterAlarmLimits { get; }
        bool ViewerMayAlterTrim { get; }
        decimal? HighestLegalValue { get; }
        decimal? LowestLegalValue { get; }
    }
}
