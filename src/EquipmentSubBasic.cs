/// <summary>
/// An equipment's power grade and the stats it gives.
/// </summary>
public class EquipmentSubBasic
{
    public int _powerGrade;
    public float _damageValue;
    public float _health;
}
