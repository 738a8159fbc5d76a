using UnityEngine.SceneManagement;
using UnityEngine;

public class AquariumManager : MonoBehaviour
{
    public Transform AquaTrans;  // 수족관 Canvas trans

    public GameObject AquaFishPrefab;   // 수족관 물고기 prefab
    public GameObject BubblePrefab; // 수족관 거품 prefab
    public GameObject SeaSound;
    public GameObject Boy; // FishGenerator를 정보를 가져오기 위한 Boy

    float BubbleTime; // 거품을 만들어내기 위한 변수
    /// <summary>
    /// Starting at 3 delays the first bubble by 3 seconds. Later bubbles come every 0.5 to 2
    /// seconds.
    /// </summary>
    float CopyTime = 3; // 거품을 만들어내기 위한 변수


    // Start is called before the first frame update
    void Start()
    {
        SeaSound.GetComponent<AudioSource>().Play();
        // Invoke calls the method by name, so renaming AquaFish makes this call do nothing, with
        // no compile error.
        Invoke("AquaFish", 0.2f); // 물고기를 AquariumScript의 fishList크기 만큼 생성
    }

    // Update is called once per frame
    void Update()
    {
        BubbleTime += Time.deltaTime;
        if (BubbleTime > CopyTime)
        {
            CopyTime = Random.Range(0.5f, 2);
            BubbleTime = 0;
            float ranX = Random.Range(-9f, 9f);  // 거품 x좌표 ranges
            float ranY = Random.Range(-4f, 2f);  // 거품 y좌표 ranges
            Vector3 BubblePos = new Vector3(ranX, ranY, 0);
            // 거품 하나를 생성한다.
            GameObject bubble = Instantiate(BubblePrefab, BubblePos, Quaternion.identity);
            float ranSize = Random.Range(1f, 3);
            bubble.transform.localScale = new Vector3(ranSize, ranSize, ranSize);
        }
    }

    void AquaFish()
    {
        for (int i = 0; i < AquariumScript.instance.fishList.Count; ++i)
        {
            float ranX = Random.Range(-9f, 9f);  // 물고기 x좌표 range
            float ranY = Random.Range(-4f, 4f);  // 물고기 y좌표 range
            Vector3 fishPos = new Vector3(ranX, ranY, 0);
            // 물고기 하나를 생성한다.
            GameObject fish = Instantiate(AquaFishPrefab, fishPos, Quaternion.identity);
            // 수족관에 존재하는 물고기 이미지 그대로 한다.
            int kind = AquariumScript.instance.fishList[i].SpecialKind;
            // SpecialKind is used as a 1-based index: kind 1 takes FishPrefab[0], and kind 0 would
            // throw.
            fish.GetComponentInChildren<SpriteRenderer>().sprite = Boy.GetComponent<FishGenerator>().FishPrefab[kind - 1].GetComponentInChildren<SpriteRenderer>().sprite;

            // The stored scale is halved and kept in fishScale, so direction flips keep this size.
            // SpecialScale 1.0 gives 0.5, the middle speed band.
            float scale = AquariumScript.instance.fishList[i].SpecialScale / 2;
            fish.GetComponent<AquaFishCtl>().fishScale = scale;
            fish.transform.localScale = new Vector3(scale, scale, scale);
            fish.transform.SetParent(AquaTrans);
        }

    }

    public void AquaExit() // 수족관 나가기
    {
        SceneManager.LoadScene("MenuScene");
        AudioManager.instance.PlaySound("buttonsound2");
    }
}
