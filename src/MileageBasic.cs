/// <summary>
/// A mileage reward of the mileage table: its name, the random box it gives and the mileage it
/// takes.
/// </summary>
public class MileageBasic
{
    public string _name;
    public int _itemCode;
    public int _mileageCount;
}
