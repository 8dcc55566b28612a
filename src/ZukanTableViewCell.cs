/*
 * Fills one row's five flower images. A slot with a positive count gets a sprite whose number
 * comes from the row position; any other slot gets the PNG/button_flower41 placeholder.
 */
using UnityEngine;
using UnityEngine.UI;

public class ZukanTableViewCell : TableViewCell<ZukanCellData>
{
	[SerializeField]
	private Image button_flower41;
	[SerializeField]
	private Image button_flower2;
	[SerializeField]
	private Image button_flower3;
	[SerializeField]
	private Image button_flower4;
	[SerializeField]
	private Image button_flower5;

	public override void UpdateContent(ZukanCellData data)
	{
		Sprite sprite_mida;
		// The placeholder is loaded once per call and shared by every empty slot.
		sprite_mida = Resources.Load<Sprite>("PNG/button_flower41");
		//表示データがプラスなら表示する
		if( data.num1>0 ){
			string spriteName;
			Sprite sprite;
			// The sprite number depends on DataIndex, not on data.flower1: row 2, slot 1 gives 11
			// and PNG/button_flower11, while D2 pads row 0, slot 1 to 01.
			spriteName = string.Format( "PNG/button_flower{0:D2}",DataIndex*5+1 );
			sprite = Resources.Load<Sprite>(spriteName);
			button_flower41.sprite = sprite;
		}
		else{
			button_flower41.sprite = sprite_mida;
		}

		if( data.num2>0 ){
			string spriteName;
			Sprite sprite;
			spriteName = string.Format( "PNG/button_flower{0:D2}",DataIndex*5+2 );
			sprite = Resources.Load<Sprite>(spriteName);
			button_flower2.sprite = sprite;

		}
		else{
			button_flower2.sprite = sprite_mida;
		}

		if( data.num3>0 ){
			string spriteName;
			Sprite sprite;
			spriteName = string.Format( "PNG/button_flower{0:D2}",DataIndex*5+3 );
			sprite = Resources.Load<Sprite>(spriteName);
			button_flower3.sprite = sprite;
		}
		else{
			button_flower3.sprite = sprite_mida;
		}

		if( data.num4>0 ){
			string spriteName;
			Sprite sprite;
			spriteName = string.Format( "PNG/button_flower{0:D2}",DataIndex*5+4 );
			sprite = Resources.Load<Sprite>(spriteName);
			button_flower4.sprite = sprite;
		}
		else{
			button_flower4.sprite = sprite_mida;
		}

		// Slot five takes the last number in the row's block of five, DataIndex*5+5, for example
		// 15 for row 2.
		if( data.num5>0 ){
			string spriteName;
			Sprite sprite;
			spriteName = string.Format( "PNG/button_flower{0:D2}",DataIndex*5+5 );
			sprite = Resources.Load<Sprite>(spriteName);
			button_flower5.sprite = sprite;

		}
		else{
			button_flower5.sprite = sprite_mida;
		}

	}
}
