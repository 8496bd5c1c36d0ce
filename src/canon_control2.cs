/*
 * Fires at the point the player clicks. A raycast finds the hit point, and a target marker is
 * spawned at 1.3 times that point on the ground plane. The marker is renamed with the running
 * count bulletNum, the base is turned toward it, and a shell is spawned at the barrel. Start
 * resets the count and tints the shell's material from the saved slot string.
 */
using UnityEngine;
using System.Collections;

public class canon_control2 : MonoBehaviour
{
    public Transform canonCB;
    public Transform canonBase;
    public Transform canonCyl;
    public Transform canonTarget;
    public Transform canonTarget_dis;
    public Transform bullet;
    public TextMesh text;

    public static int bulletNum=0;
    private Vector3 hitPosition;

    private GameObject targDummy;

    private bool delayState = true; // 도우 파괴 별 딜레이(도우가 2개 나가는 버그 해결)

	
	// Use this for initialization
	void Start () {
        bulletNum = 0; // 도우 Num 초기화
        if (PlayerPrefs.GetString("slotA") == "1,1,1")
        {
            bullet.renderer.material.color = new Color(1.0f, 0.78431374f, 0.6666667f); // 치즈 구멍도우
        }
        else if (PlayerPrefs.GetString("slotA") == "1,1,2")
        {
            bullet.renderer.material.color = new Color(0.6666667f, 0.8627451f, 1.0f); // 파란도우
        }
        else
        {
            bullet.renderer.material.color = new Color(0.78431374f, 0.78431374f, 0.78431374f);
        }

	}

    /// <summary>
    /// Pulls the recoil piece back, then after 0.2 s moves the target to local z = -2.
    /// </summary>
    IEnumerator _delayPos()
    {
        // 초기 좌표에 맞춘다.
        canonCB.transform.localPosition = new Vector3(0, 0, -1.2f);
        yield return new WaitForSeconds(0.2f);
        // 초기 좌표로 다시 움직인다.
        canonTarget.transform.localPosition = new Vector3(0, 0, -2);

    }

    IEnumerator KeyDelay()
    {
        yield return new WaitForSeconds(0.18f);
        delayState = true;

    }

    void Update()
    {
        // 현재의 마우스 좌표로 터치 체크.
        if (Input.GetButtonDown("Fire1") && delayState)
        {
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;

            //-- 왼쪽 마우스 버튼 클릭시 커서 위치에 발사하기.
            if (Physics.Raycast(ray, out hit)) // 광선
            {
                // Clicks are ignored until KeyDelay sets delayState again 0.18 s later, so one
                // click spawns one shell.
                delayState = false;
                hitPosition = hit.point;

                bulletNum++;
                StartCoroutine(_delayPos());


                Instantiate(canonTarget_dis, new Vector3(hitPosition.x * 1.3f, 0, hitPosition.z * 1.3f), canonTarget.rotation);
                // Find returns an object still carrying the clone's default name. Renaming it to
                // bulletTarget_N below stops later shots from finding this marker. For example, on
                // the first shot a hit at (2,0,5) puts bulletTarget_1 at (2.6,0,6.5).
                targDummy = GameObject.Find("canon_targDis(Clone)");

                // The base looks at the marker's position negated, which is that point mirrored
                // through the origin.
                canonBase.transform.LookAt(targDummy.transform.position * -1);


                targDummy.transform.name = "bulletTarget_" + bulletNum;
                Instantiate(bullet, canonCyl.position, transform.rotation);
                StartCoroutine(KeyDelay());
            }
        }
    }
}
