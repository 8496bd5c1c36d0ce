/*
 * Moves a shell toward a target marker and makes a blast when the shell drops below ground. Start
 * sets the shell to be destroyed after three seconds and starts a coroutine. After 0.1 s the
 * coroutine clones the marker at canon_targDisO and sets _state. Any collision removes the shell
 * without a blast.
 */
using UnityEngine;
using System.Collections;

public class bulletMove : MonoBehaviour {

    public GameObject expRangeObj;
    
    public float readAngle;
  
    private  Vector3 setPos;
    public Transform targetDis;
    private float _setY;
 
	private bool _state;
	private GameObject targetDisO;
	private GameObject obj;
    public float bulletSpeed = 10;

	// Use this for initialization
	void Start () {
       Destroy(this.gameObject,3);
       StartCoroutine(_autoDis());
    }

	void OnCollisionEnter()
	{
		Destroy(gameObject);
	}
	// Update is called once per frame
	void Update () {

        // Nothing moves until _autoDis has run, because obj stays null before then.
        if (_state)
        {
         transform.position = Vector3.MoveTowards(transform.position, 
                                                 obj.transform.position,
                                                 Time.deltaTime*bulletSpeed
                                                 );

        // Crossing y = -0.5 spawns the blast object at the shell's position, and only then removes
        // the shell.
        if (transform.position.y < -0.5)
        {
            explosionRange();
            Destroy(this.gameObject);
        }
        }
	
	}
	
	IEnumerator _autoDis()
	{
		yield return new WaitForSeconds(0.1f);
		targetDisO = GameObject.Find("canon_targDisO");
		obj = ((Transform)Instantiate(targetDis,targetDisO.transform.position,transform.rotation)).gameObject;
		readAngle = GameObject.Find("canon_Cyl").transform.eulerAngles.x;
		_state = true;
	}

    void explosionRange()
    {
        Instantiate(expRangeObj, this.transform.position, this.transform.rotation);
    }

}
