/*
 * Gold pickup that acts only when spawned with state false: it plays its sound if effects are on,
 * rises 3 units per step to y 15 while spinning, and removes itself after 5 s unless clicked. A
 * click sets state and stateMov, flying it to a fixed point where it spawns goldParticle, adds
 * goldSet through mainScript.goldAdd and destroys itself.
 */
using UnityEngine;
using System.Collections;

public class gold : MonoBehaviour
{
    public bool state = true;
    private Vector3 targetGold;
    public bool stateMov = false;
    public GameObject goldParticle;
    private int goldSet;

    void Start()
    {
        if (!state)
        {
            if (setupOnOff.onEffect == 1)
            {
                gameObject.audio.Play();
            }
            targetGold = new Vector3(15.54f, 5f, -42.5f);
            transform.rotation = Quaternion.Euler(60, 0, 0);
            StartCoroutine(_goldDis());
            // The amount is captured from the static goldStatic, which enemyMove._dis sets to its
            // dropGold.
            goldSet = mainScript.goldStatic;
        }
	}
    void OnMouseUp()
    {
        if (!state) { state = true; stateMov = true; }
    }
	void FixedUpdate () {
        transform.Rotate(new Vector3(0, 0, Time.deltaTime * 100));
        if (transform.position.y < 15 && !state) { transform.position = new Vector3(transform.position.x, transform.position.y + 3, transform.position.z); }
        if (stateMov) {
            transform.position = Vector3.MoveTowards(transform.position, targetGold, Time.deltaTime * 80);
            // MoveTowards returns the target exactly once it is within range, so the exact z
            // comparison marks arrival.
            if(transform.position.z == targetGold.z)
            {
                stateMov = false;
                Instantiate(goldParticle, new Vector3(15.24f, 5f, -124f),
                transform.rotation);
                GameObject.Find("MainCamera").GetComponent<mainScript>().goldAdd(goldSet);
                Destroy(gameObject);
            }
        } 
	}
    IEnumerator _goldDis()
    {
        yield return new WaitForSeconds(5);
        // A clicked coin is already flying and is not removed by the timeout.
        if (!state)
        {
            Destroy(gameObject);
        }
    }
}
