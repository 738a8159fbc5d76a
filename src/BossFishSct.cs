using UnityEngine;

/// <summary>
/// The boss meter. BossMode 0 is normal fishing, 1 a boss fight and 2 a fight that has just
/// ended; BoyController turns 2 back into 0 at the next cast.
/// </summary>
public class BossFishSct : MonoBehaviour
{
    public static BossFishSct instance;

    public int BossMode;
    public int currentBoss;
    public int _BossKind;
    public GameObject TimeText;
    public GameObject BossAni;

    void Awake()
    {
        instance = this;
    }

    void Update()
    {
        if (currentBoss < 0)
        {
            currentBoss = 0;
        }

        // 보스 게이지가 100 이상이면 보스 등장
        if (BossMode == 0 && currentBoss >= 100)
        {
            BossMode = 1;
            BossAni.GetComponent<Animator>().SetTrigger("BossOnTrigger");
        }

        TimeText.SetActive(BossMode == 1);
    }
}
