/// <summary>
/// A target that the lobby's UI move controller selects on entry.
/// </summary>
public class UIMoveControllerBasic
{
}
