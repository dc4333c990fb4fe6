namespace TORLANOR.ThermaDataStudio.AddInViews
{
    /// <summary>
    /// A page that an add-in adds to the host's options dialog.
    /// </summary>
    public interface IOptionsPage
    {
    }
}
