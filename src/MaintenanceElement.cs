/// <summary>
/// Maintenance state from the version reply: none, or the whole game closed for maintenance.
/// </summary>
public enum MaintenanceElement
{
    ME_NONE = 0,
    ME_ALL_MAINTENANCE = 1,
}
