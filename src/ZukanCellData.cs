/// <summary>
/// A plain row of five 1-based flower list positions and five counts; a positive count shows that
/// flower's picture.
/// </summary>
public class ZukanCellData
{
	public int flower1;
	public int flower2;
	public int flower3;
	public int flower4;
	public int flower5;
	public int num1;
	public int num2;
	public int num3;
	public int num4;
	public int num5;

}
