using UnityEngine;

public class targetDis : MonoBehaviour {
	public float disp = 1.2f;
	// Use this for initialization
	void Start () {
		// Destroys this object disp seconds after it appears.
		Destroy(gameObject,disp);
	}
}
