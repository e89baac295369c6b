/// <summary>
/// One random box of the random box table: its index and the image that a stage shows for it.
/// </summary>
public class RandomBoxBasic
{
	public int _index;
	public string _imageObjectExtend;
	public string _nameNoneBB = string.Empty; // the box's name without markup
}
