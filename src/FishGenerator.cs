/*
 * Runs a fishing cast. UPShoot reads BoyStat.ChanceBox to set how many fish spawn (_power) and how
 * many rating draws each fish gets (_technic), then schedules CopyFish that many times; it may
 * also add one enlarged ChanceFish or BossFish catch under slow motion. Each CopyFish rolls a
 * rating, spawns the matching prefab under FishObject, and updates currency, popups and mission
 * progress in BoyStat, while Update watches _fishCount to end the cast and reveal the best rating.
 * ChanceFish and BossFish copy the caught fish into the Card or Boss fields and show a card 1.5
 * seconds later. That card's buttons either turn the rating into power and technic items or store
 * the fish in AquariumScript's list.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class FishGenerator : MonoBehaviour
{
    /// <summary>
    /// Indexed by rating minus one: CopyFish picks index rtn and records rating rtn+1, and the card
    /// and view code read FishPrefab[kind-1].
    /// </summary>
    public GameObject[] FishPrefab;
    public GameObject MissionPrefab;
    public Transform FishPos;
    public int MaxCopy;
    public GameObject DomPrefab;
    public GameObject DomCanvas;
    public GameObject FishMoneyAni;
    public Sprite[] DomSprite;
    /// <summary>
    /// Running tallies for the three special catch groups, shown as "x"+count on each popup.
    /// </summary>
    public int DomCount;
    public int SharkCount;
    public int WhaleCount;
    /// <summary>
    /// Snapshot of the last ChanceFish catch, written there and read later by FishCardhan, HUphan
    /// and FishSave.
    /// </summary>
    public string CardName;
    public int CardKind;
    public int CardRevel;
    public float CardKg;
    public float CardSize;
    public float CardScale;
    public Image FishImage;
    public TextMeshProUGUI kindText;
    public TextMeshProUGUI revelText;
    public TextMeshProUGUI sizeText;
    public TextMeshProUGUI kgText;
    public Text nameText;
    public Text buttonText;
    
    /// <summary>
    /// Snapshot of the last BossFish catch, used the same way by BossCardhan, BossHUphan and
    /// BossSaveBt.
    /// </summary>
    public string BossName;
    public int BossKind;
    public int BossRevel;
    public float BossKg;
    public float BossSize;
    public float BossScale;
    public Image BossFishImage;
    public TextMeshProUGUI BosskindText;
    public TextMeshProUGUI BossrevelText;
    public TextMeshProUGUI BosssizeText;
    public TextMeshProUGUI BosskgText;
    public Text BossnameText;
    public Text BossbuttonText;
    


    /// <summary>
    /// Number of CopyFish calls per cast, and the count Update compares _fishCount against to end
    /// the cast.
    /// </summary>
    public int _power;
    /// <summary>
    /// Number of draws per fish; the first hit's index becomes the rating index, so a rating never
    /// exceeds _technic.
    /// </summary>
    public int _technic;
    /// <summary>
    /// Fish spawned so far in the current cast; Update resets it to 0 once it reaches _power.
    /// </summary>
    public int _fishCount;
    /// <summary>
    /// Sum of all ratings spawned, shown as "Rating"; it only grows here.
    /// </summary>
    public int _fishKind;
    /// <summary>
    /// Highest rating seen so far, used for the best-fish view and its bonus.
    /// </summary>
    public int _maxKind;
    public GameObject MaxFishView;
    public GameObject FishNumText;
    public TextMeshProUGUI _BonusText;
    public Text _NameText;
    public Image _FishImage;
    public GameObject FishCard;
    public GameObject BossCard;
    
    public GameObject FishObject;


    void Start()
    {
        // These stay hidden until UPShoot or a full cast reveals them.
        FishNumText.SetActive(false);
        MaxFishView.SetActive(false);
        BossCard.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        // With _power 3, the third CopyFish brings _fishCount to 3, so the cast ends here and the
        // count restarts. With _power 0 this branch runs every frame, which is why the view also
        // requires _power > 0.
        if(_fishCount >= _power)
        {
            _fishCount=0;
            
            // 최고물고기 확률낚시 찬스박스보유한 경우
            if( BoyStat.instance.ChanceBox == 3 && !MaxFishView.activeSelf && _power > 0)
            {
                MaxFishView.SetActive(true);

                // Guards the index: a _maxKind of 0 would read FishPrefab[-1].
                if(_maxKind > 0)
                {
                    _FishImage.sprite = FishPrefab[_maxKind-1].GetComponentInChildren<SpriteRenderer>().sprite;

                    _NameText.text = FishPrefab[_maxKind-1].GetComponentInChildren<FishStat>().FishName+"("+_maxKind+")";

                    // The bonus is the best rating times ten; for example, rating 7 shows "Bonus
                    // 70".
                    _BonusText.text = "Bonus "+_maxKind*10;
                }
                
            }
        }

        // getFishON stays true between the first spawn of a cast and the reset at its end.
        if(_fishCount == 0)
        {
            BoyStat.instance.getFishON = false;
        }
        else
        {
            BoyStat.instance.getFishON = true;
        }

        if(FishNumText.activeSelf)
        {
            FishNumText.GetComponent<TextMeshProUGUI>().text = "Rating "+_fishKind;
        }
        else
        {
        }
        
    }

    // 공격시 낚시행동
    public void UPShoot()
    {
        FishNumText.SetActive(true);

        // BossMode 0 is a normal cast and 1 means a boss is present. A mode-1 cast always
        // dismisses the boss below, whether or not ChanceBox 3 lets BossFish run.
        if(BossFishSct.instance.BossMode == 0)
        {
            if(BoyStat.instance.Chance && BoyStat.instance.ChanceBox > 0)
            {
                // Invoke runs on scaled time, so at timeScale 0.2 the 0.7-second restore takes 3.5
                // real seconds. The CopyFish spacing below slows the same way.
                Invoke("ChanceFish",0.01f);
                Invoke("TimeScale",0.7f);
                Time.timeScale = 0.2f;
            }
        }
        else if(BossFishSct.instance.BossMode == 1)
        {
            if(BoyStat.instance.ChanceBox == 3)
            {
                Invoke("BossFish",0.01f);
                Invoke("TimeScale",0.7f);
                Time.timeScale = 0.2f;
            }

            // The boss is dismissed and currentBoss cleared so that CopyFish can refill it in
            // later normal casts.
            BossFishSct.instance.BossMode = 2;
            BossFishSct.instance.BossAni.GetComponent<Animator>().SetTrigger("BossOffTrigger");
            BossFishSct.instance.currentBoss = 0;
        }
        

        // ChanceBox -1 spawns nothing, 0 spawns one fish with two draws, and 2 or 3 use the
        // player's totals. Any other value keeps the previous _power and _technic. ChanceFish and
        // BossFish run after this method returns, so they see the new values.
        if(BoyStat.instance.ChanceBox == -1)
        {
            _power=0;
            _technic=0;
        }
        else if(BoyStat.instance.ChanceBox == 0)
        {
            _power=1;
            _technic=2;
        }
        else if(BoyStat.instance.ChanceBox == 2)
        {
            _power = BoyStat.instance.totalPower;
            _technic = BoyStat.instance.totalTechnic;
        }
        else if(BoyStat.instance.ChanceBox == 3)
        {
            _power = BoyStat.instance.totalPower;
            _technic = BoyStat.instance.totalTechnic;
        }

        // Spaces the spawns 0.08 s apart; with _power 4 they fire at 0, 0.08, 0.16 and 0.24
        // seconds of scaled time.
        for (int i = 0; i < _power; i++)
        {
            Invoke("CopyFish",0.08f*i);
        }
        
        
        
    }

    /// <summary>
    /// Restores normal game speed after the slow motion set in UPShoot.
    /// </summary>
    public void TimeScale()
    {
        Time.timeScale = 1f;
    }

    // 물고기 생성조건
    public void CopyFish()
    {
        // Counted first, so Update sees this fish even though the rest of the method may add
        // popups or missions.
        _fishCount++;
        int rtn=0;
        
        bool srand=false;
        int _luck =0;
        // The FishBuff 1 luck lowers the hit threshold below.
        if(BoyStat.instance.FishBuff == 1)
        {
            _luck = 10;
        }
        else
        {
            _luck = 0;
        }
        // rtn=0~45까지 46마리
        for (int i = 0; i < _technic; i++)
        {
            int Starting_possibility = Random.Range(1,100);

            if(Starting_possibility < 30 - _luck-BoyStat.instance.totalLuck)
            {
                if(!srand)
                {
                    srand=true;
                    rtn=i;
                }
            }
        }

        // Keeps rtn at most 45; any larger first-hit index is replaced by a uniform draw from 10
        // to 44.
        if(rtn > 45)
        {
            rtn=Random.Range(10,45);
        }
        

        

        _fishKind+= rtn+1;
        // During normal casts with ChanceBox 3, ratings build up in currentBoss.
        if(BoyStat.instance.ChanceBox == 3 && BossFishSct.instance.BossMode == 0)
        {
            BossFishSct.instance.currentBoss += (rtn+1);
        }

        if(_maxKind <rtn+1)
        {
            _maxKind = rtn+1;
        }
        
        // Spawns at FishPos, turns it −80° about z, then parents it under FishObject while keeping
        // its world pose.
        GameObject copy = Instantiate(FishPrefab[rtn], FishPos.position, FishPos.rotation);
        copy.transform.Rotate(new Vector3(0,0,-80));
        copy.transform.SetParent(FishObject.transform);

        // Counts every fish from the cast; chance and boss catches are counted separately in their
        // own methods.
        BoyStat.instance.RewardFishs++;
        
        

        // Ratings 8, 10, 21, 25 and 32 pay 1 FishMoney and show a popup with DomSprite[0]. The
        // three groups share no rating, so a fish triggers at most one popup.
        if( (rtn+1 == 8)||
            (rtn+1 == 10)||
            (rtn+1 == 21)||
            (rtn+1 == 25)||
            (rtn+1 == 32)
        )
        {
            DomCount++;

            BoyStat.instance.FishMoney++;
            FishMoneyAni.GetComponent<Animator>().SetTrigger("Move");

            GameObject Dome = Instantiate(DomPrefab);

            // The popup is placed at the world origin before parenting, and SetParent keeps that
            // world position.
            Dome.GetComponent<RectTransform>().position = new Vector3(0,0,0);

            Dome.transform.SetParent(DomCanvas.transform);

            Dome.GetComponentInChildren<SpriteRenderer>().sprite = DomSprite[0];

            Dome.GetComponentInChildren<Text>().text = "돔낚시 성공!";

            Dome.GetComponentInChildren<TextMeshProUGUI>().text = "x"+DomCount;


            AudioManager.instance.PlaySound("greatsound");
        }
        // Ratings 11, 20, 29, 34, 35 and 44 pay 2 FishMoney, using DomSprite[1].
        if( (rtn+1 == 11)||
            (rtn+1 == 20)||
            (rtn+1 == 29)||
            (rtn+1 == 34)||
            (rtn+1 == 35)||
            (rtn+1 == 44)
        )
        {
            SharkCount++;
            BoyStat.instance.FishMoney+=2;
            FishMoneyAni.GetComponent<Animator>().SetTrigger("Move");

            GameObject Dome = Instantiate(DomPrefab);

            Dome.GetComponent<RectTransform>().position = new Vector3(0,0,0);

            Dome.transform.SetParent(DomCanvas.transform);

            Dome.GetComponentInChildren<SpriteRenderer>().sprite = DomSprite[1];

            Dome.GetComponentInChildren<Text>().text = "상어낚시 성공!";

            Dome.GetComponentInChildren<TextMeshProUGUI>().text = "x"+SharkCount;

            AudioManager.instance.PlaySound("greatsound");
        }

        // Ratings 16, 19, 24, 26, 28, 33 and 36 pay 3 FishMoney, using DomSprite[2].
        if( (rtn+1 == 16)||
            (rtn+1 == 19)||
            (rtn+1 == 24)||
            (rtn+1 == 26)||
            (rtn+1 == 28)||
            (rtn+1 == 33)||
            (rtn+1 == 36)
        )
        {
            WhaleCount++;
            BoyStat.instance.FishMoney+=3;
            FishMoneyAni.GetComponent<Animator>().SetTrigger("Move");

            GameObject Dome = Instantiate(DomPrefab);

            Dome.GetComponent<RectTransform>().position = new Vector3(0,0,0);

            Dome.transform.SetParent(DomCanvas.transform);

            Dome.GetComponentInChildren<SpriteRenderer>().sprite = DomSprite[2];

            Dome.GetComponentInChildren<Text>().text = "고래낚시 성공!";

            Dome.GetComponentInChildren<TextMeshProUGUI>().text = "x"+WhaleCount;

            AudioManager.instance.PlaySound("greatsound");
        }


        // 미션 수행
        if( rtn+1 == BoyStat.instance.MissionFish)
        {
            // The popup appears one second after the spawn.
            Invoke("MissionPlus",1.0f);
        }

        // 머니낚시 보유시 gold 50 추가 지급
        if(BoyStat.instance.FishBuff == 4 && BoyStat.instance.ChanceBox == 3 )
        {
            // This applies per spawned fish, so a cast of 6 fish grants 300 gold.
            BoyStat.instance.gold+=50;
        }
        
        
        
        
    }

    // 미션수행
    public void MissionPlus()
    {
        // The icon below comes from CurrentMission, a separate field from the MissionFish that
        // triggered this call.
        BoyStat.instance.MissionCount++;
            

        GameObject mission = Instantiate(MissionPrefab);

        mission.GetComponent<RectTransform>().position = new Vector3(0,0,0);

        mission.transform.SetParent(DomCanvas.transform);

        mission.GetComponentInChildren<SpriteRenderer>().sprite = FishPrefab[BoyStat.instance.CurrentMission-1].GetComponentInChildren<SpriteRenderer>().sprite;

        mission.GetComponentInChildren<TextMeshProUGUI>().text = "x "+BoyStat.instance.MissionCount;

        AudioManager.instance.PlaySound("greatsound");
        
        // 20회째 미션성공 시 클리어 연출
        if(BoyStat.instance.MissionCount == 20)
        {
            GameObject.Find("GameController").GetComponent<GameController>().ClearMission();
            BoyStat.instance.MissionFish = 0;
        }
    }

    

    /// <summary>
    /// Uses the same rating draw as CopyFish, but without the FishBuff luck. It does not touch
    /// _fishCount, popups or missions, so it does not affect when the cast ends.
    /// </summary>
    public void ChanceFish()
    {
        int rtn=0;
        
        bool srand=false;
        for (int i = 0; i < _technic; i++)
        {
            int Starting_possibility = Random.Range(1,100);

            if(Starting_possibility < 30 -BoyStat.instance.totalLuck)
            {
                if(!srand)
                {
                    srand=true;
                    rtn=i;
                }
            }

            
            
        }
        if(rtn>45)
        {
            rtn=Random.Range(10,45);
        }

        _fishKind+= rtn+1;

        if(_maxKind <rtn+1)
        {
            _maxKind = rtn+1;
        }
        

        GameObject copy = Instantiate(FishPrefab[rtn], FishPos.position, FishPos.rotation);
        copy.transform.Rotate(new Vector3(0,0,-80));
        copy.transform.SetParent(FishObject.transform);

        // FishStat.Start runs after this method and builds localScale from FishScale, so this
        // enlargement takes effect; ChanceBox 3 adds 0.3.
        copy.GetComponent<FishStat>().FishScale+= (BoyStat.instance.ChanceBox * 0.1f);




        int level=1;
        bool srand2=false;
        // The level is the first hit among draws 1..BoyStat.level, defaulting to 1. For example,
        // with player level 5 and the first hit at i = 3, the level is 3.
        for (int i = 1; i <= BoyStat.instance.level; i++)
        {
            int Starting_possibility = Random.Range(1,100);

            if(Starting_possibility < 30 -BoyStat.instance.totalLuck)
            {
                if(!srand2)
                {
                    srand2=true;
                    level=i;
                }
            }
            
        }

        copy.GetComponent<FishStat>().FishRevel = level;
        
        
        // FishStat.Start has not run yet, so FishKg and FishSize are the prefab's base values. The
        // card applies its own 1–2 multiplier, separate from the one Start draws.
        float Bul = Random.Range(1f,2f);

        CardName = copy.GetComponent<FishStat>().FishName;
        CardKind = copy.GetComponent<FishStat>().FishKind;
        CardRevel = copy.GetComponent<FishStat>().FishRevel;
        CardKg = copy.GetComponent<FishStat>().FishKg * Bul;
        CardSize = copy.GetComponent<FishStat>().FishSize * Bul;
        CardScale = copy.GetComponent<FishStat>().FishScale;


        BoyStat.instance.RewardFishs++;
        // RewardSpecial counts only chance and boss catches.
        BoyStat.instance.RewardSpecial++;

        

        // 머니낚시 보유시 gold 50 추가 지급
        if(BoyStat.instance.FishBuff == 4 && BoyStat.instance.ChanceBox == 3 )
        {
            BoyStat.instance.gold+=50;
        }

        Invoke("FishCardhan",1.5f);
        
        
        
        
    }

    public void FishCardhan()
    {
        // The reward text promises CardKind × 2 of each item, matching HUphan.
        FishCard.SetActive(true);
        kindText.text = "Rating "+CardKind;
        revelText.text = "Level  "+CardRevel;
        sizeText.text = "Length "+CardSize.ToString("F2")+"m";
        kgText.text = "Weight "+CardKg.ToString("F2")+"kg";
        nameText.text = CardName;
        buttonText.text = "힘/지능 아이템 \n"+(CardKind * 2)+"개씩 받는다";

        // Quality is rating × level; for example, 7×3 = 21 beats a record of 10×2 = 20 and
        // replaces it.
        if(BoyStat.instance.recordMaxKind * BoyStat.instance.recordMaxLevel < CardKind*CardRevel)
        {
            AquariumScript.instance.message("최고품질의 물고기를 잡았습니다. RECORD정보에 저장됩니다.");

            BoyStat.instance.recordMaxKind = CardKind;
            BoyStat.instance.recordMaxLevel = CardRevel;
        }

        



        // This relies on each prefab's FishKind equalling its array index plus one.
        FishImage.sprite = FishPrefab[CardKind-1].GetComponentInChildren<SpriteRenderer>().sprite;

        // An integer Random.Range excludes the maximum, so this returns 1 or 2 with equal odds.
        int clipRandom = Random.Range(1,3);
        switch(clipRandom)
        {
            case 1:
                AudioManager.instance.PlaySound("clapping1");
                break;
            case 2:
                AudioManager.instance.PlaySound("clapping2");
                break;
        }
    }

    // 기술 힘 추가
    public void HUphan()
    {
        // For example, CardKind 12 gives 24 power and 24 technic items, then the card closes.
        BoyStat.instance.powerItem+= (CardKind * 2);
        BoyStat.instance.technicItem+=(CardKind * 2);
        FishCard.SetActive(false);

        AudioManager.instance.PlaySound("buttonsound2");
    }

    // 잡은 물고기 저장
    public void FishSave()
    {
        // The aquarium holds AquaLevel × 10 fish; at level 3 a fish is added only while fewer than
        // 30 are stored. On failure the card stays open.
        if(BoyStat.instance.AquaLevel * 10 > AquariumScript.instance.fishList.Count)
        {
            AquariumScript.instance.fishList.Add(new SpecialFishs(CardName,CardKind,CardRevel,CardKg,CardSize,CardScale));
            FishCard.SetActive(false);

            AudioManager.instance.PlaySound("buttonsound3");
        }
        else
        {
            AudioManager.instance.PlaySound("failsound");
            AquariumScript.instance.message("수족관이 꽉차서 더이상 넣을수가없습니다. 수족관을 레벨업 시켜야합니다.");
        }

        
    }







    public void BossFish()
    {
        int rtn=0;
        
        
        


        // The boss kind is used directly as the prefab index and clamped to the last prefab.
        rtn = BossFishSct.instance._BossKind;

        if(rtn > FishPrefab.Length-1)
        {
            rtn = FishPrefab.Length-1;
        }

        _fishKind+= rtn+1;

        if(_maxKind <rtn+1)
        {
            _maxKind = rtn+1;
        }
        

        GameObject copy = Instantiate(FishPrefab[rtn], FishPos.position, FishPos.rotation);
        copy.transform.Rotate(new Vector3(0,0,-80));
        copy.transform.SetParent(FishObject.transform);

        // Enlarged the same way as ChanceFish, before FishStat.Start applies the scale.
        copy.GetComponent<FishStat>().FishScale+= (BoyStat.instance.ChanceBox * 0.1f);




        int level=1;
        bool srand2=false;
        for (int i = 1; i <= BoyStat.instance.level; i++)
        {
            int Starting_possibility = Random.Range(1,100);

            if(Starting_possibility < 30 -BoyStat.instance.totalLuck)
            {
                if(!srand2)
                {
                    srand2=true;
                    level=i;
                }
            }
            
        }

        // Adding 100 sets boss levels apart; a roll of 4 is stored as 104.
        copy.GetComponent<FishStat>().FishRevel = level+100;
        
        
        float Bul = Random.Range(1f,2f);

        BossName = copy.GetComponent<FishStat>().FishName;
        BossKind = copy.GetComponent<FishStat>().FishKind;
        BossRevel = copy.GetComponent<FishStat>().FishRevel;
        BossKg = copy.GetComponent<FishStat>().FishKg * Bul;
        BossSize = copy.GetComponent<FishStat>().FishSize * Bul;
        BossScale = copy.GetComponent<FishStat>().FishScale;


        BoyStat.instance.RewardFishs++;
        BoyStat.instance.RewardSpecial++;

        

        // 머니낚시 보유시 gold 50 추가 지급
        if(BoyStat.instance.FishBuff == 4 && BoyStat.instance.ChanceBox == 3 )
        {
            BoyStat.instance.gold+=50;
        }

        // Shows the boss card 1.5 seconds later in scaled time.
        Invoke("BossCardhan",1.5f);
    }

    public void BossCardhan()
    {
        // Unlike FishCardhan, this does not compare against or update the record.
        BossCard.SetActive(true);
        BosskindText.text = "Rating "+BossKind;
        BossrevelText.text = "Level  "+BossRevel;
        BosssizeText.text = "Length "+BossSize.ToString("F2")+"m";
        BosskgText.text = "Weight "+BossKg.ToString("F2")+"kg";
        BossnameText.text = BossName;
        BossbuttonText.text = "힘/지능 아이템 \n"+(BossKind * 2)+"개씩 받는다";

        
        // Relies on BossKind equalling the prefab index plus one, like the regular card.
        BossFishImage.sprite = FishPrefab[BossKind-1].GetComponentInChildren<SpriteRenderer>().sprite;

        int clipRandom = Random.Range(1,3);
        switch(clipRandom)
        {
            case 1:
                AudioManager.instance.PlaySound("clapping1");
                break;
            case 2:
                AudioManager.instance.PlaySound("clapping2");
                break;
        }
    }

    // 기술 힘 추가
    public void BossHUphan()
    {
        // Grants BossKind × 2 of each item and closes the boss card.
        BoyStat.instance.powerItem+= (BossKind * 2);
        BoyStat.instance.technicItem+=(BossKind * 2);
        BossCard.SetActive(false);

        AudioManager.instance.PlaySound("buttonsound2");
    }

    // 잡은 물고기 저장
    public void BossSaveBt()
    {
        // Same capacity rule as FishSave: only while fewer than AquaLevel × 10 fish are stored.
        if(BoyStat.instance.AquaLevel * 10 > AquariumScript.instance.fishList.Count)
        {
            AquariumScript.instance.fishList.Add(new SpecialFishs(BossName,BossKind,BossRevel,BossKg,BossSize,BossScale));
            BossCard.SetActive(false);

            AudioManager.instance.PlaySound("buttonsound3");
        }
        else
        {
            AudioManager.instance.PlaySound("failsound");
            AquariumScript.instance.message("수족관이 꽉차서 더이상 넣을수가없습니다. 수족관을 레벨업 시켜야합니다.");
        }
    }



    


}
