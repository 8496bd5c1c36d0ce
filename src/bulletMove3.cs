using UnityEngine;

public class bulletMove3 : MonoBehaviour {

    public GameObject expRangeObj;

    private Vector3 targetPos;
    public float bulletSpeed = 15;

	// Use this for initialization
	void Start () {
        // canon_control2 names the marker of this shot "bulletTarget_" + bulletNum just before it
        // fires; the bullet keeps where the marker stands, as the marker goes after a while.
        targetPos = GameObject.Find("bulletTarget_" + canon_control2.bulletNum).transform.position;
    }

	// Update is called once per frame
	void Update () {
        transform.position = Vector3.MoveTowards(transform.position, targetPos, Time.deltaTime*bulletSpeed);

        // MoveTowards lands exactly on the target, where the blast area is spawned.
        if (transform.position == targetPos)
        {
            explosionRange();
            Destroy(this.gameObject);
        }
	}

    void explosionRange()
    {
        Instantiate(expRangeObj, this.transform.position, this.transform.rotation);
    }
}
