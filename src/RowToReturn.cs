namespace DataViewerPipelineCommon
{
    /// <summary>
    /// One row of the readings that IMSDocument.RequestXReadingsBetweenTimes returns.
    /// </summary>
    public class RowToReturn
    {
    }
}
