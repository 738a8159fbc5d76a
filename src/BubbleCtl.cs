using UnityEngine;

public class BubbleCtl : MonoBehaviour
{
    /// <summary>
    /// Each bubble removes itself about 2 seconds after spawning, so bubbles never pile up.
    /// </summary>
    float desTime = 2; // 거품 없애는 시간

    // Update is called once per frame
    void Update()
    {
        desTime -= Time.deltaTime;
        if(desTime < 0)
        {
            Destroy(gameObject);
        }
    }
}
