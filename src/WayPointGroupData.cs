using System.Collections.Generic;

/// <summary>
/// WaypointGroup row: the paths of one group.
/// </summary>
public class WayPointGroupData
{
    public List<WayPointIDData> Data = new List<WayPointIDData>();
}
