using UnityEngine;
using UnityEngine.UI;

public class FishStat : MonoBehaviour
{
    public string FishName;
    public int FishKind;
    public int FishRevel;
    public float FishKg;
    public float FishSize;
    public float FishScale;
    // Start is called before the first frame update
    void Start()
    {
        // Each fish gets its own weight and size factor from one to two, and a scale up to 0.1
        // above its base.
        float Bul = Random.Range(1f,2f);

        FishKg *= Bul;
        FishSize *= Bul;

        float rt = Random.Range(FishScale,FishScale+0.1f);

        transform.localScale = new Vector3(rt,rt,rt);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
