/*
 * Makes a character blink: every 4 seconds it swaps the fourth child SpriteMeshInstance's mesh
 * from Face_0 to Face_1, and Invoke restores Face_0 0.1 seconds later.
 */
using UnityEngine;
using Anima2D;

public class EyeScript : MonoBehaviour
{
   private float eyeTime;
    void Start()
    {
        GetComponentsInChildren<SpriteMeshInstance>()[3].spriteMesh = Resources.Load<SpriteMesh>("Sprite Mesh/Face_0");
    }

    void Update()
	{
        eyeTime += Time.deltaTime;

        if (eyeTime > 4)
        {
            EyeDown();
            eyeTime = 0;
        }
    }

	public void EyeDown()
	{
        GetComponentsInChildren<SpriteMeshInstance>()[3].spriteMesh = Resources.Load<SpriteMesh>("Sprite Mesh/Face_1");
        Invoke("EyeUp", 0.1f);

    }

    public void EyeUp()
    {
        GetComponentsInChildren<SpriteMeshInstance>()[3].spriteMesh = Resources.Load<SpriteMesh>("Sprite Mesh/Face_0");
    }
}
