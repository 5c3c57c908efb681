/// <summary>
/// List control for the repair center's rows; all of its behaviour comes from SimpleVList.
/// </summary>
public class RepairCenterVList : SimpleVList
{
    public RepairCenterVList()
    {
    }
}
