/*
 * Counts destroyTime down and removes the object at zero. Each frame it keeps the text's
 * horizontal scale matching the sign of the player's scale.
 */
using UnityEngine;
using UnityEngine.UI;

public class FloatingText : MonoBehaviour
{
    public float destroyTime;
    public Text text;
    
    void Update()
    {
        destroyTime -= Time.deltaTime;


        if (destroyTime <= 0)
        {
            Destroy(gameObject);
        }

        // Text mirrored to face left is flipped back to face right when the player faces right, at
        // the fixed 0.01 scale.
        if(text.transform.localScale.x < 0)
        {
            if(BoyStat.instance.transform.localScale.x > 0)
            {
                text.transform.localScale = new Vector3(0.01f,0.01f,0.01f);
            }
        }
        // Text facing right is flipped to face left while the player faces left.
        if(text.transform.localScale.x > 0)
        {
            if(BoyStat.instance.transform.localScale.x < 0)
            {
                text.transform.localScale = new Vector3(-0.01f,0.01f,0.01f);
            }
        }

    }
}
