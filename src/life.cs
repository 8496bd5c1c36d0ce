/*
 * Health pickup with the same rise, 5 s timeout and click-to-fly behaviour as item, flying to 10
 * units above canon_base. On arrival it sets mainScript.getItem to 1 before instantiating msgObj,
 * spawns lifeParticle, adds 10 life through mainScript.lifeAdd and destroys itself.
 */
using UnityEngine;
using System.Collections;

public class life : MonoBehaviour {
    public bool state = true;
    private Transform targetlife;
    public bool stateMov = false;
    public GameObject lifeParticle;
    public GameObject msgObj;

	void Start () {
        if (!state)
        {
            if (setupOnOff.onEffect == 1)
            {
                gameObject.audio.Play();
            }
            targetlife = GameObject.Find("canon_base").transform;
            StartCoroutine(_lifeDis());
        }
	}

    void OnMouseUp()
    {
        if (!state) { state = true; stateMov = true; }
    }

	void FixedUpdate () {
        // Rises 2 units per physics step until y reaches 10, only while unclicked.
        if (transform.position.y < 10 && !state) { transform.position = new Vector3(transform.position.x, transform.position.y + 2, transform.position.z); }
        if (stateMov)
        {
            transform.position = Vector3.MoveTowards(transform.position, new Vector3(targetlife.position.x, targetlife.position.y + 10, targetlife.position.z), Time.deltaTime * 80);
            // The target differs only in y, so equal z means MoveTowards has reached it.
            if (transform.position.z == targetlife.position.z)
            {
                stateMov = false;
                mainScript.getItem = 1; Instantiate(msgObj);
                Instantiate(lifeParticle, transform.position, transform.rotation);
                GameObject.Find("MainCamera").GetComponent<mainScript>().lifeAdd(10);
                Destroy(gameObject);
            }
        } 
	}

    IEnumerator _lifeDis()
    {
        yield return new WaitForSeconds(5);
        // A clicked pickup survives the timeout.
        if (!state)
        {
            Destroy(gameObject);
        }
    }
}
