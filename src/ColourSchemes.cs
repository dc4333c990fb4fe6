namespace TORLANOR.ThermaDataStudio.AddInViews
{
    /// <summary>
    /// The colour scheme that the host currently shows.
    /// </summary>
    public enum ColourSchemes
    {
    }
}
