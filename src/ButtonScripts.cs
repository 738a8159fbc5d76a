/*
 * Drives the main screen's buttons and panels. Handlers show or hide panels, load scenes, spend
 * gold or gems held in the BoyStat singleton on upgrades, and play sounds through AudioManager.
 * The aquarium panel is rebuilt by SetFish from AquariumScript's fish list: it trims the list to
 * capacity, creates one clickable entry per fish and works out the pending aquarium income.
 * Clicking an entry stores that fish as a pending sale and opens the confirm panel, and ClickOk
 * pays for it, removes it by index and rebuilds. Update refreshes the income effect and the dog
 * controls every frame.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using TMPro;

public class ButtonScripts : MonoBehaviour
{
    public GameObject ScrollView;
    public GameObject StateView;
    public GameObject AquariumView;
    public GameObject OptionView;
    public GameObject RecordView;
    public GameObject EndView;
    public GameObject SpecialFish;
    public Transform AquaTrans;
    public GameObject Boy;
    public GameObject DogButtonObj;
    public GameObject DogOffObj;
    public Text DogMemoText;

    public GameObject DeletPanel;
    public GameObject CountText;
    public Image FishImage;
    public Text StatText;
    public TextMeshProUGUI FishGold;
    public Text FName;
    public Text DayText;
    /// <summary>
    /// Fish prefabs taken from the FishGenerator on Boy in Start; a fish kind k uses entry k-1, so
    /// kinds are treated as 1-based.
    /// </summary>
    private GameObject[] FishPre;




    public Text RecordText;
    public Text aquaText;
    public Text kindText;
    public Text countText;
    public Text goldText;
    public Text _FishText;
    public Text _FishName;
    public Image _FishImage;
    /// <summary>
    /// Sellstring, Sellint and SellLevel hold the pending sale set by FishClick and read by
    /// ClickOk.
    /// </summary>
    public string Sellstring;
    public int Sellint;
    public int SellLevel;

    /// <summary>
    /// List position of the fish awaiting sale; it is valid because SetFish rewrites every
    /// SpecialIndex to the fish's current position.
    /// </summary>
    private int indexNum;
    /// <summary>
    /// Income computed by the last SetFish and paid by AquaGoldOn; it keeps its old value whenever
    /// AquaGoldOn is 0.
    /// </summary>
    private int aquaGold;

    public GameObject effectAni;




    void Start()
    {
        // Every panel starts hidden, so each one appears only through its On handler.
        ScrollView.SetActive(false);
        StateView.SetActive(false);
        AquariumView.SetActive(false);
        DeletPanel.SetActive(false);
        OptionView.SetActive(false);
        RecordView.SetActive(false);
        // Fills FishPre before any panel can be opened, because SetFish, FishClick and
        // RecordViewOn all index into it.
        FishPre = Boy.GetComponent<FishGenerator>().FishPrefab;
    }

    private void Update()
    {

        // The effect runs only while income is pending and there is at least one fish to earn it.
        if (BoyStat.instance.AquaGoldOn > 0 && AquariumScript.instance.fishList.Count > 0)
        {
            effectAni.GetComponent<Animator>().SetTrigger("effectTriggerOn");
        }
        else
        {
            effectAni.GetComponent<Animator>().SetTrigger("effectTriggerOff");
        }

        // Level 0 means no dog has been bought, so the off object replaces the dog button.
        if (BoyStat.instance.DogLevel == 0)
        {
            DogButtonObj.SetActive(false);
            DogOffObj.SetActive(true);
        }
        else
        {
            DogButtonObj.SetActive(true);
            DogOffObj.SetActive(false);
        }

        // Intake shown is DogLevel*5+25, so level 2 shows 35.
        DogMemoText.text = "강아지의 물고기\n섭취량 증가\n("+(BoyStat.instance.DogLevel*5+25)+"마리)";


       

    }



    //낚시씬으로 이동

    public void PlayScene()
    {
        // The day counter rises before the loading scene starts.
        BoyStat.instance.recordDay++;
        SceneManager.LoadScene("LoadingScene");
        AudioManager.instance.PlaySound("buttonsound2");
    }

    //스크롤 ON OUT
    public void ScrollOn()
    {
        ScrollView.SetActive(true);
        AudioManager.instance.PlaySound("buttonsound1");
    }

    public void ScrollOut()
    {
        ScrollView.SetActive(false);
        AudioManager.instance.PlaySound("buttonsound1");
    }



    //GN ON OUT
    public void StateOn()
    {
        StateView.SetActive(true);
        AudioManager.instance.PlaySound("buttonsound1");
    }
    public void StateOut()
    {
        StateView.SetActive(false);
        AudioManager.instance.PlaySound("buttonsound1");
    }

    //AquariumView On Out
    public void AquariumOn()
    {
        AquariumView.SetActive(true);
        AudioManager.instance.PlaySound("buttonsound1");
        // Children are removed from last to first, so the child indices still to be read do not
        // shift.
        for (int i = AquaTrans.childCount - 1; i >= 0; i--)
        {
            Destroy(AquaTrans.GetChild(i).gameObject);
        }
        SetFish();

    }
    public void AquariumOut()
    {
        AquariumView.SetActive(false);
        AudioManager.instance.PlaySound("buttonsound1");

    }

    //보이 레벨업
    public void BoyLevelUp()
    {
        // Cost grows with level: level 3 costs 3000 gold.
        if (BoyStat.instance.gold >= BoyStat.instance.level * 1000)
        {
            BoyStat.instance.gold -= BoyStat.instance.level * 1000;
            BoyStat.instance.level++;
            AudioManager.instance.PlaySound("buttonsound5");
        }
        else
        {
            AudioManager.instance.PlaySound("failsound");
        }


    }
    // 수조 레벨업
    public void AquaLevelUp()
    {
        // Each AquaLevel adds ten fish of capacity in SetFish; level 2 costs 400 gems.
        if (BoyStat.instance.gem >= BoyStat.instance.AquaLevel * 200)
        {
            BoyStat.instance.gem -= BoyStat.instance.AquaLevel * 200;
            BoyStat.instance.AquaLevel++;
            AudioManager.instance.PlaySound("buttonsound5");
        }
        else
        {
            AudioManager.instance.PlaySound("failsound");
        }
    }
    public void DogLevelUp()
    {
        // Cost is DogLevel*1000 gold, so level 2 costs 2000.
        if (BoyStat.instance.gold >= BoyStat.instance.DogLevel * 1000)
        {
            BoyStat.instance.gold -= BoyStat.instance.DogLevel * 1000;
            BoyStat.instance.DogLevel++;
            AudioManager.instance.PlaySound("buttonsound5");
        }
        else
        {
            AudioManager.instance.PlaySound("failsound");
        }
    }

    public void DogBuy()
    {
        // A purchase succeeds only while no dog is owned, and it always sets the level to exactly
        // 1.
        if (BoyStat.instance.gold >= 5000 && BoyStat.instance.DogLevel==0)
        {
            BoyStat.instance.gold -= 5000;
            BoyStat.instance.DogLevel=1;
            AudioManager.instance.PlaySound("buttonsound5");
        }
        else
        {
            AudioManager.instance.PlaySound("failsound");
        }
    }

    public void LevelButton4()
    {
        // BossItem1 stops at 100; below that the cost is BossItem1*5000, so level 4 costs 20000
        // gold.
        if (BoyStat.instance.BossItem1 < 100)
        {
            if (BoyStat.instance.gold >= BoyStat.instance.BossItem1 * 5000)
            {
                BoyStat.instance.gold -= BoyStat.instance.BossItem1 * 5000;
                BoyStat.instance.BossItem1++;
                AudioManager.instance.PlaySound("buttonsound5");
            }
            else
            {
                AudioManager.instance.PlaySound("failsound");
            }

        }
        else
        {
            AquariumScript.instance.message("최고레벨입니다.더이상 올릴수없습니다.");
            AudioManager.instance.PlaySound("failsound");
        }
    }
    public void LevelButton5()
    {
        // Same rule as LevelButton4, applied to BossItem2.
        if (BoyStat.instance.BossItem2 < 100)
        {
            if (BoyStat.instance.gold >= BoyStat.instance.BossItem2 * 5000)
            {
                BoyStat.instance.gold -= BoyStat.instance.BossItem2 * 5000;
                BoyStat.instance.BossItem2++;
                AudioManager.instance.PlaySound("buttonsound5");
            }
            else
            {
                AudioManager.instance.PlaySound("failsound");
            }
        }
        else
        {
            AquariumScript.instance.message("최고레벨입니다.더이상 올릴수없습니다.");
            AudioManager.instance.PlaySound("failsound");
        }

    }




    private void SetFish()
    {
        int num = 0;

        // This clearing also covers rebuilds started by ClickOk and AquaGoldOn, which do not clear
        // the entries themselves.
        if (AquaTrans.transform.childCount > 0)
        {
            for (int i = AquaTrans.transform.childCount - 1; i >= 0; i--)
            {
                Destroy(AquaTrans.transform.GetChild(i).gameObject);
            }


        }

        // Fish beyond capacity are removed from the end of the list, and they are removed
        // permanently: with AquaLevel 2 and 23 fish, indices 20 to 22 are dropped.
        if (BoyStat.instance.AquaLevel * 10 < AquariumScript.instance.fishList.Count)
        {
            int indexNum = BoyStat.instance.AquaLevel * 10;
            int removeCount = AquariumScript.instance.fishList.Count - BoyStat.instance.AquaLevel * 10;
            AquariumScript.instance.fishList.RemoveRange(indexNum, removeCount);

        }

        for (int i = 0; i < AquariumScript.instance.fishList.Count; i++)
        {
            GameObject fish = Instantiate(SpecialFish, AquaTrans.position, Quaternion.identity);
            fish.transform.SetParent(AquaTrans);

            int fishNum = AquariumScript.instance.fishList[i].SpecialKind;
            // SpecialKind chooses the prefab sprite, so kind 3 reads FishPre[2].
            fish.GetComponentInChildren<Image>().sprite = FishPre[fishNum - 1].GetComponentInChildren<SpriteRenderer>().sprite;
            fish.GetComponentInChildren<Text>().text = AquariumScript.instance.fishList[i].SpecialName;
            fish.GetComponentInChildren<TextMeshProUGUI>().text = "Rating " + AquariumScript.instance.fishList[i].SpecialKind + "\nLevel " + AquariumScript.instance.fishList[i].SpecialRevel + "\nWeight " + AquariumScript.instance.fishList[i].SpecialKg.ToString("F2") + "kg\nLength " + AquariumScript.instance.fishList[i].SpecialSize.ToString("F2")+"m";
            // Renumbering after each rebuild keeps the stored index equal to the fish's real
            // position after earlier removals.
            AquariumScript.instance.fishList[i].SpecialIndex = i;


            // The values are copied into locals declared inside the loop, so each button's
            // listener keeps its own fish's data and not the shared loop counter.
            string _SpecialName = AquariumScript.instance.fishList[i].SpecialName;
            int _SpecialKind = AquariumScript.instance.fishList[i].SpecialKind;
            int _SpecialRevel = AquariumScript.instance.fishList[i].SpecialRevel;
            int _SpecialIndex = AquariumScript.instance.fishList[i].SpecialIndex;

            // num adds up the kinds, not the count: fish of kinds 1, 3 and 4 give 8.
            num += AquariumScript.instance.fishList[i].SpecialKind;

            Button btn = fish.GetComponent<Button>();
            btn.onClick.AddListener(() => FishClick(_SpecialName, _SpecialKind, _SpecialRevel, _SpecialIndex));
        }

        kindText.text = num.ToString();
        // Displays the fish count against capacity, for example 7 / 20 at AquaLevel 2.
        countText.text = AquariumScript.instance.fishList.Count.ToString() + " / " + BoyStat.instance.AquaLevel * 10;
        aquaText.text = BoyStat.instance.AquaLevel.ToString();

        // Income per kind point is 50 when AquaGoldOn is 1 and 150 when it is 2. A kind total of 8
        // gives 400 or 1200. aquaGold is kept for AquaGoldOn() to pay out.
        if (BoyStat.instance.AquaGoldOn > 0)
        {
            if (BoyStat.instance.AquaGoldOn == 1)
            {
                aquaGold = num * 50;
            }
            else if (BoyStat.instance.AquaGoldOn == 2)
            {
                aquaGold = num * 150;
            }


            goldText.text = aquaGold.ToString();
        }
        else if (BoyStat.instance.AquaGoldOn == 0)
        {
            goldText.text = "0";
        }


        // CountText appears only when the aquarium is empty.
        if (AquariumScript.instance.fishList.Count == 0)
        {
            CountText.SetActive(true);
        }
        else
        {
            CountText.SetActive(false);
        }
    }




    public void FishClick(string name, int kind, int level, int indexNum)
    {
        // A second click while the confirm panel is open is refused, so the pending sale cannot be
        // overwritten.
        if (!DeletPanel.activeSelf)
        {
            Sellstring = name;
            Sellint = kind;
            SellLevel = level;
            this.indexNum = indexNum;

            DeletPanel.SetActive(true);
            // The sale price is kind*level*100; a kind 3, level 4 fish sells for 1200.
            _FishText.text = (Sellint * SellLevel * 100) + "골드에 판매하시겠습니까?";
            _FishName.text = Sellstring;
            _FishImage.sprite = FishPre[Sellint - 1].GetComponentInChildren<SpriteRenderer>().sprite;
            AudioManager.instance.PlaySound("itemsound1");
        }
        else
        {
            AudioManager.instance.PlaySound("failsound");
        }

    }

    /// <summary>
    /// This must follow a FishClick, because it relies on the sale fields and the index that
    /// FishClick stored.
    /// </summary>
    public void ClickOk()
    {
        BoyStat.instance.gold += (Sellint * SellLevel * 100);
        AquariumScript.instance.fishList.RemoveAt(indexNum);
        AudioManager.instance.PlaySound("coinsound4");
        DeletPanel.SetActive(false);
        // Rebuilding renumbers the remaining fish and recalculates the income for the smaller
        // list.
        SetFish();
    }

    /// <summary>
    /// Closing without selling leaves the list and the stored sale fields unchanged.
    /// </summary>
    public void ClickNo()
    {
        AudioManager.instance.PlaySound("itemsound1");
        DeletPanel.SetActive(false);
    }

    public void AquaGoldOn()
    {
        // This pays the aquaGold computed by the last SetFish. It then clears the flag, and the
        // rebuild shows 0.
        if (BoyStat.instance.AquaGoldOn > 0)
        {
            BoyStat.instance.gold += aquaGold;
            AudioManager.instance.PlaySound("coinsound4");
            BoyStat.instance.AquaGoldOn = 0;
            SetFish();
        }
        else
        {
            AudioManager.instance.PlaySound("failsound");
        }


    }

    public void AquariumViewBt()
    {
        SceneManager.LoadScene("AquariumScene");
        AudioManager.instance.PlaySound("buttonsound2");
    }

    public void TestBt()
    {
    }

    public void OptionOffBt()
    {
        OptionView.SetActive(false);
        AudioManager.instance.PlaySound("buttonsound4");
    }
    public void OptionOnBt()
    {
        OptionView.SetActive(true);
        AudioManager.instance.PlaySound("buttonsound4");
    }

    public void RecordOffBt()
    {
        RecordView.SetActive(false);
        AudioManager.instance.PlaySound("buttonsound4");
    }

    public void RecordOnBt()
    {
        RecordView.SetActive(true);
        AudioManager.instance.PlaySound("buttonsound4");
        RecordViewOn();
    }

    public void EndViewOn()
    {
        EndView.SetActive(true);
        AudioManager.instance.PlaySound("itemsound1");
    }

    public void EndViewOff()
    {
        EndView.SetActive(false);
        AudioManager.instance.PlaySound("itemsound1");
    }

    public void EndFishing()
    {
           Application.Quit();
        AudioManager.instance.PlaySound("itemsound1");
    }




    public void SwingToggle(Toggle tog)
    {

        if (tog.isOn)
        {
            // Only the toggle that turns on does anything; its name decides the value, and a
            // toggle turning off is ignored.
            if (tog.name == "SwingOnToggle")
            {
                BoyStat.instance.SwingOn = 1;
            }
            else
            {
                BoyStat.instance.SwingOn = 0;
            }
        }



    }

    public void SoundToggle(Toggle tog)
    {

        if (tog.isOn)
        {
            // Same rule as SwingToggle, applied to SoundOn.
            if (tog.name == "SoundOnToggle")
            {
                BoyStat.instance.SoundOn = 1;
            }
            else
            {
                BoyStat.instance.SoundOn = 0;
            }
        }

    }

    void RecordViewOn()
    {
        
        // The mission line shows MaxMission-1, so a MaxMission of 5 shows 4 stages.
        RecordText.text = "<최고기록>\n피싱포인트  "+BoyStat.instance.recordPoint+"점\n"
            +"잡은물고기수  "+ BoyStat.instance.recordFishs+"마리\n"
            +"찬스성공횟수  "+ BoyStat.instance.recordSpecial+"회\n"
            +"퍼펙트콤보  "+BoyStat.instance.recordCombo+"콤보\n\n"
            +"돔낚시성공  " + BoyStat.instance.recordDom + "마리\n"
            +"상어낚시성공  " + BoyStat.instance.recordShark + "마리\n"
            +"고래낚시성공  " + BoyStat.instance.recordWhale + "마리\n"
            +"미션성공  "+(BoyStat.instance.MaxMission-1)+"단계";



        // A recordMaxKind of 0 means no record exists, and FishPre[-1] would be out of range, so
        // the image and name are cleared.
        if (BoyStat.instance.recordMaxKind > 0)
        {
            FishImage.sprite = FishPre[BoyStat.instance.recordMaxKind - 1].GetComponentInChildren<SpriteRenderer>().sprite;
            FName.text = FishPre[BoyStat.instance.recordMaxKind - 1].GetComponent<FishStat>().FishName;
        }
        else
        {
            FishImage.sprite = null;
            FName.text = string.Empty;
        }

        StatText.text = "등급\n"+BoyStat.instance.recordMaxKind+"\n레벨\n"+ BoyStat.instance.recordMaxLevel;
        
        // Uses the same formula as the sale price: kind 5, level 2 shows 1000.
        FishGold.text = (BoyStat.instance.recordMaxKind * BoyStat.instance.recordMaxLevel * 100).ToString();


        DayText.text = BoyStat.instance.recordDay+"일차";

    }

    public void RankingButtonOn()
    {
        GooglePlayServiceManager.instance.LeaderBoardOpen();
    }
}
