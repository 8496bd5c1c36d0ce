/*
 * Lets a list be dragged up and down. While the button is held and the static rankLoad is true,
 * this handle follows the pointer's y. After the first press, a second object eases each frame
 * toward the handle's height plus 290. On release the handle is clamped to the range.
 */
using UnityEngine;
using System.Collections;

public class touchScroll : MonoBehaviour {
	private Vector3 defPos;	
	
	private bool state;
	
	private Vector3 tarPos;
	public GameObject targetMoveObj;
	
	public static bool rankLoad = false;
	// Use this for initialization
	void Start () {
		
		defPos = transform.position;
		tarPos = new Vector3(-50,0,0);
	}
	public void reset()
	{
		transform.position = new Vector3(50,-290,35.5f);
		targetMoveObj.transform.position = new Vector3(50,0,0);
	}
	IEnumerator OnMouseDown()
	{
		state = true;
		
		Vector3 scrSpace = Camera.main.WorldToScreenPoint(transform.position);
		
		// The offset keeps the grab point under the pointer so the handle does not jump. x and
		// depth come from the handle's own screen position, so only y follows the pointer.
		Vector3 offset = transform.position-Camera.main.ScreenToWorldPoint(new Vector3(scrSpace.x,Input.mousePosition.y,scrSpace.z));
		while(Input.GetMouseButton(0)&& rankLoad)
		{
			
			Vector3 curScreenSpace = new Vector3(scrSpace.x, Input.mousePosition.y, scrSpace.z);
			//--마우스 포인트
			Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenSpace)+offset;
			transform.position = curPosition;
			
            yield return null;
		}
	}
	
	void OnMouseUp()
	{
        
        //-- 스크롤 범위 지정1
        if (transform.position.y < -290)
        {
            // Dropping below -290 sends the handle back to where it was at Start rather than
            // clamping it to the edge.
            transform.position = defPos;
        }
        //-- 스크롤 범위 지정2
        else if (transform.position.y > 290)
        {
            transform.position = new Vector3(transform.position.x,290,transform.position.z);
        }
		
	}
	
	
	
	
	// Update is called once per frame
	
	
	void Update () {
		if(state)
		{
			// state is never cleared, so the easing keeps running after release. A factor of
			// Time.deltaTime*10 closes about a sixth of the gap per frame at 60 fps; 100 units off
			// becomes about 83.
			targetMoveObj.transform.position = Vector3.Lerp(new Vector3(targetMoveObj.transform.position.x,targetMoveObj.transform.position.y,1),
															new Vector3(targetMoveObj.transform.position.x,transform.position.y+290,1),
															Time.deltaTime*10
															);
		}
	}
}
