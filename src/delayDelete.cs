/*
 * Removes its object after timeDel seconds, 4 by default. With type 1 it also moves the object 80
 * units back along z at once, then 1.5 more in fifteen steps, while pulsing its scale.
 */
using UnityEngine;
using System.Collections;

public class delayDelete : MonoBehaviour {

    public float timeDel = 4.0f;
    public int type;
    // Use this for initialization
    void Start()
    {
        Destroy(this.gameObject, timeDel);
        if (type == 1)
        {
            StartCoroutine(moving());
            StartCoroutine(scaling());
        }
    }

    IEnumerator moving()
    {
        transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z - 80);
        for (int i = 0; i < 15; i++)
        {
            transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z - 0.1f);
            yield return new WaitForSeconds(0.01f);
        }

    }

    IEnumerator scaling()
    {

        // Five steps of 1.1 and then five of 0.9 leave the scale at about 0.95 of where it
        // started, since 1.61 × 0.59 ≈ 0.95.
        for (int i = 0; i < 5; i++)
        {
            transform.localScale = transform.localScale * 1.1f;
            yield return new WaitForSeconds(0.01f);
        }

        for (int i = 0; i < 5; i++)
        {
            transform.localScale = transform.localScale * 0.9f;
            yield return new WaitForSeconds(0.01f);
        }
    }
}
