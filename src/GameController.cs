/*
 * Runs the fishing stage against the shared BoyStat.instance. Start finds PointText, sets starting
 * health from the equipped body item and shows the dog only if one was bought. Each frame Update
 * mirrors points and health into the UI and, while walking, moves the boy left after the stage
 * ends or slides Fishs- and Box-tagged objects right until none remain. Other scripts call the
 * critical, health and mission methods; the reward buttons pay out and load MenuScene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Advertisements;

/// <summary>
/// The fishing stage: health and critical gauges, buff data, the mission clear, the walks and the
/// reward buttons of the stage tally.
/// </summary>
public class GameController : MonoBehaviour
{
    public Sprite[] sprites;   // 버프 아이콘 (FishBuff-1)
    public string[] texts;     // 버프 설명 (FishBuff-1)

    public Image HealthGage;
    public Image CriGage;
    public GameObject Boy;
    public GameObject Dog;

    private Text PointText;

    void Start()
    {
        PointText = GameObject.Find("PointText").GetComponent<Text>();

        // Health is 100 plus column 2 of BodyStat for the equipped body item, while the gauge
        // divides by 100 plus bodyHealth; with both at 20 it starts at 120/120, full.
        BoyStat.instance.currentHealth = 100 + Boy.GetComponent<BoyItem>().BodyStat[BoyStat.instance.BodyItem, 2];
        BoyStat.instance.MissionFish = BoyStat.instance.CurrentMission;

        // 강아지는 구매한 경우만 등장
        BoyStat.instance.DogON = BoyStat.instance.DogLevel > 0;
        Dog.SetActive(BoyStat.instance.DogON);
    }

    void Update()
    {
        PointText.text = BoyStat.instance.point.ToString();
        // The cast avoids integer division, which would round any partial health down to 0.
        HealthGage.fillAmount = (float)BoyStat.instance.currentHealth / (100 + BoyStat.instance.bodyHealth);

        if (BoyStat.instance.walking)
        {
            // Speed is 3 plus shoesSpeed units per second: shoesSpeed 2 moves 5 times deltaTime.
            float move = (3 + BoyStat.instance.shoesSpeed) * Time.deltaTime;

            if (BoyStat.instance.StageEnd)
            {
                // 스테이지 종료: 보상 집계까지 왼쪽으로 걷기
                Boy.transform.Translate(-move, 0, 0);
            }
            else
            {
                // 남은 물고기와 상자가 화면 밖으로 지나간다
                GameObject[] fishItems = GameObject.FindGameObjectsWithTag("Fishs");
                GameObject[] boxItems = GameObject.FindGameObjectsWithTag("Box");

                // Both arrays are searched before this frame's moves, so walking stops only on a
                // later frame than the one that removes the last item.
                if (fishItems.Length == 0 && boxItems.Length == 0)
                {
                    BoyStat.instance.walking = false;
                    Boy.GetComponent<Animator>().SetTrigger("Idle");
                }
                foreach (GameObject item in fishItems)
                {
                    PassBy(item, move);
                }
                foreach (GameObject item in boxItems)
                {
                    PassBy(item, move);
                }
            }
        }
    }

    private void PassBy(GameObject item, float move)
    {
        item.transform.Translate(move, 0, 0);
        // Passing x 10 removes the item, which is what lets the walk end.
        if (item.transform.position.x > 10)
        {
            Destroy(item);
        }
    }

    public void PlusCri(int num)
    {
        // Kept within 0 to 100, the range BoyStat.CriStat tests at both ends; adding 30 to 90
        // gives 100.
        BoyStat.instance.criGage = System.Math.Min(BoyStat.instance.criGage + num, 100);
        CriGage.fillAmount = BoyStat.instance.criGage / 100f;
    }

    public void MinusCri(int num)
    {
        BoyStat.instance.criGage = System.Math.Max(BoyStat.instance.criGage - num, 0);
        CriGage.fillAmount = BoyStat.instance.criGage / 100f;
    }

    // 체력이 다하면 스테이지 종료
    public void healthGage(int num)
    {
        BoyStat.instance.currentHealth -= num;
        // At zero or below this opens BoyController's end panel.
        if (BoyStat.instance.currentHealth <= 0)
        {
            Boy.GetComponent<BoyController>().EndPanel.SetActive(true);
            AudioManager.instance.PlaySound("cardsound1");
        }
    }

    public void ClearMission()
    {
        AquariumScript.instance.message("미션 " + BoyStat.instance.CurrentMission + " 클리어! 다음 미션이 열렸습니다.");
        AudioManager.instance.PlaySound("perfectsound");

        BoyStat.instance.CurrentMission++;
        if (BoyStat.instance.MaxMission < BoyStat.instance.CurrentMission)
        {
            BoyStat.instance.MaxMission = BoyStat.instance.CurrentMission;
        }
    }

    // 보상 집계: 골드 받기
    public void RewardGoldButton()
    {
        BoyStat.instance.gold += BoyStat.instance.bonusGold1;
        // AquaGoldOn records which reward was taken: 1 for plain gold, 2 after a watched ad.
        BoyStat.instance.AquaGoldOn = 1;
        AudioManager.instance.PlaySound("coinsound4");
        SceneManager.LoadScene("MenuScene");
    }

    // 보상 집계: 광고 시청후 골드와 잼 받기
    public void RewardAdButton()
    {
        Advertisement.Show("rewardedVideo", new ShowOptions { resultCallback = AdResult });
    }

    private void AdResult(ShowResult result)
    {
        // Only a finished video pays; any other result leaves the player on the reward panel.
        if (result == ShowResult.Finished)
        {
            BoyStat.instance.gold += BoyStat.instance.bonusGold2;
            BoyStat.instance.gem += BoyStat.instance.bonusGem;
            BoyStat.instance.AquaGoldOn = 2;
            AudioManager.instance.PlaySound("coinsound4");
            SceneManager.LoadScene("MenuScene");
        }
    }
}
