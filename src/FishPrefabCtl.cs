/*
 * Destroys its game object once about two seconds of scaled time have passed.
 */
using UnityEngine;

public class FishPrefabCtl : MonoBehaviour
{
    private float desTime=2;
    void Update()
    {
        desTime -= Time.deltaTime;
        if(desTime < 0)
            Destroy(gameObject);
    }
}
