/*
 * Flies a shell on a tuned arc that depends on the barrel pitch read at Awake. When the shell
 * falls below y = -0.2 it spawns a blast and a particle object and removes itself; otherwise it is
 * removed after three seconds.
 */
using UnityEngine;

public class bulletMove2 : MonoBehaviour {
    public Transform expRangeObj;
    public Transform particleObj;
    public float readAngle;
    private float _setY;
    private Vector3 setPos;
    public float bulletSpeed = 10;

    void Awake()
    {
      
        readAngle = GameObject.Find("canon_Cyl").transform.eulerAngles.x; // 맨처음 45격발, 내림과 올림에따라 값이 바뀜
        print(readAngle);
        //-- 각도에 따른 탄의 최대 거리를 정함. 임의로..
        if (readAngle > 13)
        {
            // A pitch above 13 grows by a fifth, so 20 becomes 24. One below 4 turns negative, so
            // 2 becomes -20. In between it drops by 5, so 10 becomes 5.
            readAngle = readAngle + readAngle / 5;
        }
        else if (readAngle < 4)
        {
            readAngle = readAngle * (-10);
        }
        else
        {
            readAngle = readAngle - 5;
        }
        
       
        Destroy(this.gameObject, 3);
    }

    // Update is called once per frame
    void Update()
    {
        
        // The local forward term starts at readAngle/40 and shrinks by 0.015 each frame, while the
        // up component stays at one. With readAngle 24 it goes from 0.6 to zero after 40 frames
        // and then turns backward.
        _setY -= 0.015f;
        setPos = new Vector3(0, 0,_setY+readAngle / 40) + Vector3.up; // 포물선 운동 계산에 사용
        transform.Translate(setPos * Time.deltaTime*bulletSpeed);
        if (transform.position.y < -0.2)
        {
            explosionRange();
            Destroy(this.gameObject);
        }
    }

    void explosionRange()
    {
        
        Instantiate(expRangeObj, this.transform.position, this.transform.rotation);
        Instantiate(particleObj, this.transform.position, this.transform.rotation);
    }
}
