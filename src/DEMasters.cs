namespace Bralerio.Shared.VMGold
{
    /// <summary>
    /// The data entry masters, picking the uniqueness rules that apply to a row.
    /// </summary>
    public enum DEMasters
    {
        Designation,
        Rating,
        Catagory,
        SalesChannelGroup
    }
}
