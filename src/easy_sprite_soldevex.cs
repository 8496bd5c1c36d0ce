/*
 * Animates a sprite sheet of hor_row columns by ver_col rows by moving the texture offset one cell
 * at a time. _loop picks the mode: 1 loops forever, 2 plays once, 3 steps only on nextTiling
 * calls, and 4 plays once per mouse release. _x, _y, i, j and index form the cursor that all three
 * players advance. They write to sharedMaterial, so every object using that material shows the
 * same frame.
 */
using UnityEngine;
using System.Collections;

public class easy_sprite_soldevex : MonoBehaviour {
	public int hor_row = 1; 
	public int ver_col = 1; 
	public float framePerSecond = 10; 
	public bool _selfDelete;	
	private float _y = 1; 
	private float _x;
	private int i;	
	private int j; 
	private int index;
	public int _loop=1;
	/// <summary>
	/// _setup replaces this text with the mode name, and updateTiling keeps cycling only while it
	/// reads LoopMode.
	/// </summary>
	public string _state= "1:L,2:O,3:N,4:32";
	// Use this for initialization
	void Start () {
		Vector2 size = new Vector2 (1.0f / hor_row, 1.0f / ver_col);
		renderer.sharedMaterial.SetTextureScale ("_MainTex", size);
		_setup();
	}
	
	void _setup()
	{
		Vector2 offset = new Vector2(0,1-1.0f/ver_col);
		renderer.sharedMaterial.SetTextureOffset ("_MainTex", offset);
		if(_loop==1)
		{
			_state = "LoopMode";
			StartCoroutine(updateTiling());
		}
		else if(_loop==2)
		{
			_state = "OnceMode";			
			StartCoroutine(onceTiling());
		}
		else if(_loop==3)
		{
			_state = "NextMode";
		}
	}
	
	void OnMouseUp()
	{
		if(_loop==4)
		{
			StartCoroutine(onceTiling());
		}
	}

	IEnumerator updateTiling()
	{
		while(_state == "LoopMode")
		{
			for (j = 0; j < ver_col; j++) {
				// Each row first moves _y down by one row height; with 2 rows that is 1 to 0.5 for
				// the top row, then 0.5 to 0.
				_y -= 1.0f/ver_col;
				for (i = 0; i < hor_row; i++) {
					index++;					
					Vector2 offset = new Vector2 (_x, _y);
					renderer.sharedMaterial.SetTextureOffset ("_MainTex", offset);
					yield return new WaitForSeconds (1.0f / framePerSecond);
					_x += 1.0f / hor_row;
					// After the last cell the cursor goes back to _x 0 and _y 1, so the next pass
					// starts again at the top row.
					if(index>=(ver_col*hor_row))
					{
						_x = 0;
						_y = 1;
						index = 0;
					}
				}
			}
		}
	}
	
	IEnumerator onceTiling()
	{
		for (j = 0; j < ver_col; j++) {
			_y -= 1.0f/ver_col;
			
			for (i = 0; i < hor_row; i++) {
				index++;								
				Vector2 offset = new Vector2 (_x, _y);
				renderer.sharedMaterial.SetTextureOffset ("_MainTex", offset);
				yield return new WaitForSeconds (1.0f / framePerSecond);
				_x += 1.0f / hor_row;
				// After the last cell: back to the start, where a play-once-per-click sheet shows its
				// first cell for the next click; a play-once sheet is not started again.
				if(index>=ver_col*hor_row)
				{
					_x = 0;
					_y = 1;
					index = 0;
					if(_loop==4) _setup();//-- index,col,row 초기화
					if(_selfDelete)
					{
						Destroy(this.gameObject);
					}
				}
			}
		}
	}
	public void nextTiling()
	{
		if(_loop==3)
		{
			// i counts cells within the current row, and at 0 a new row begins, so _y steps down
			// before that cell is shown.
			if(i==0)
			{
				_y -= 1.0f/ver_col;
			}
			Vector2 offset = new Vector2 (_x, _y);
			renderer.sharedMaterial.SetTextureOffset ("_MainTex", offset);
			index++;
			i++;
			// _x grows by one column width per shown cell and goes back to 0 once i reaches
			// hor_row. When index reaches the cell count, the cursor returns to the top.
			if(_x<1)
			{
				_x += 1.0f / hor_row;
			}
			if(i>=hor_row)
			{
				i=0;
				_x = 0;
			}
			if(index==(ver_col*hor_row))
			{
				_x = 0;
				_y = 1;
				index = 0;
			}
		}
	
	}
}
