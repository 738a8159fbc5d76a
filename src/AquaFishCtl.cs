using UnityEngine;

public class AquaFishCtl : MonoBehaviour
{
    public float fishScale;
    public float fishSpeed = 0.1f;

    // Start is called before the first frame update
    void Start()
    {
        // Smaller fish swim faster. Each band's random speed is halved, so scale 0.2 gives 0.025
        // to 0.05 units per frame.
        if (fishScale < 0.3)
        {
            fishSpeed = Random.Range(0.05f, 0.1f) / 2;
        }
        else if (fishScale >= 0.3 && fishScale < 0.6)
        {
            fishSpeed = Random.Range(0.03f, 0.05f) / 2;
        }
        else if (fishScale >= 0.6)
        {
            fishSpeed = Random.Range(0.01f, 0.03f) / 2;
        }
    }

    // Update is called once per frame
    void Update()
    {
        // The sign of localScale.x holds the direction: positive means heading left. Flipping the
        // sign at the ±9 edges turns the fish around.
        if (transform.localScale.x > 0) // 왼쪽으로 이동하는 경우
        {
            transform.Translate(new Vector3(-fishSpeed, 0 ,0));
            if (transform.position.x < -9) // 가장 왼쪽까지 가면 오른쪽으로 방향 전환
            {
                transform.localScale = new Vector3(-fishScale, fishScale, 1);
            }
        }
        else // 오른쪽으로 이동하는 경우
        {
            transform.Translate(new Vector3(fishSpeed, 0, 0));
            if (transform.position.x > 9) // 가장 오른쪽까지 가면 왼쪽으로 방향 전환
            {
                transform.localScale = new Vector3(fishScale, fishScale, 1);
            }
        }
    }
}
