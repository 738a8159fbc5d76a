/*
 * Runs the boy's fishing cycle on top of shared state in the BoyStat, BossFishSct and
 * FishGenerator objects. ShootButton starts a cast and EnebleShoot picks a buff or boss fish, then
 * GetFishON marks a bite two seconds later. FishingDownButton either hooks the fish and starts the
 * gauge climbing in FixedUpdate, or fails the cast if no bite has come yet. FishingUpButton grades
 * the released gauge as fail, great or perfect, and EneblePowbar resets everything for the next
 * cast. Update shows or hides the buttons from these flags, makes the eyes blink, and opens the
 * stage reward tally once the end-of-stage walk passes x = -12.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using Anima2D;

public class BoyController : MonoBehaviour
{
    /// <summary>
    /// Cached in Start; most triggers go through this field.
    /// </summary>
    private Animator animator;

    /// <summary>
    /// Amount added to the gauge each physics step. It keeps growing while powerEnabled is set, and
    /// is zeroed on overflow, on release and in EneblePowbar.
    /// </summary>
    private float gageStep; //ゲージ増減
    /// <summary>
    /// Drives ShootBt visibility in Update. Update forces it back to true whenever the boy is
    /// neither fishing nor walking.
    /// </summary>
    public bool shootEnabled = true;
    /// <summary>
    /// True from EnebleShoot until the line is pulled or the cast fails; drives FishingBt
    /// visibility.
    /// </summary>
    public bool fishingEnabled = false;
    /// <summary>
    /// Set by GetFishON two seconds into the wait. It decides whether pressing the fishing button
    /// hooks a fish or fails the cast.
    /// </summary>
    public bool getfishEnabled = false;
    /// <summary>
    /// While true, FixedUpdate charges the gauge and, in boss mode, runs the hold timer.
    /// </summary>
    public bool powerEnabled = false;
    /// <summary>
    /// Holds the FishGenerator _maxKind value captured at shoot time, because _maxKind is zeroed
    /// before the delayed MaxBonus calls run.
    /// </summary>
    private float _Bonus;  //반짝 보너스

    public GameObject Powerbar;

    /// <summary>
    /// Seconds the gauge has been held in boss mode; EnebleShoot resets it to 0.
    /// </summary>
    private float bossHoldTime;

    private GameObject comboT;

    public Text rewardPoint;
    public Text rewardFishs;
    public Text rewardSpecial;
    public Text rewardPercent;
    public Text rewardCombo;
    public Text rewardRank;
    public Text bonusPoint;
    public Text bonusFishs;
    public Text bonusSpecial;
    public Text bonusPercent;
    public Text bonusCombo;
    public Text bonusRank;

    public Text rewardGold1;
    public Text rewardGold2;

    public GameObject PointPrefab;
    public GameObject boxPrefab;

    public GameObject PerfectPrefab;
    public GameObject GreatPrefab;
    public GameObject FailPrefab;
    public GameObject ComboPrefab;

    public GameObject ChanceImage;
    public GameObject BossAniImage;

    public Image BuffImage;
    public Text BuffText;
    public float PowSpeed;

    public GameObject ShootBt;
    public GameObject FishingBt;
    public GameObject WalkBt;

    public TextMeshProUGUI PowText;

    /// <summary>
    /// Count of perfects in a row. Fails and greats reset it to 0.
    /// </summary>
    public int Combo;

    public GameObject boy;
    private GameObject GameController;
    private GameObject UIpointPos;

    public GameObject FishCard;
    public GameObject rewardPanel;
    public GameObject EndPanel;

    /// <summary>
    /// Time since the last blink; reset after each blink.
    /// </summary>
    private float eyeTime;
    public bool eyeEnabled = true;

    public float bossTime = 12f;

    public GameObject FeelAni;

    // Start is called before the first frame update
    void Start()
    {
        // The face sprite is always the fourth SpriteMeshInstance under the boy (index 3). Face_0
        // is the resting face, Face_1 the blink, Face_2 follows a great or perfect, and Face_3 a
        // failure.
        animator = GetComponent<Animator>();

        // Used by MaxBonus to replay the point animation for each bonus tick.
        UIpointPos = GameObject.Find("PointText");

        ChanceImage.SetActive(false);
        BossAniImage.SetActive(false);
        FishCard.SetActive(false);
        Powerbar.SetActive(false);

        rewardPanel.SetActive(false);
        EndPanel.SetActive(false);

        PowText.gameObject.SetActive(false);
        BuffText.gameObject.SetActive(false);

        // The field shares its name with the GameController type, so
        // GetComponent<GameController>() below refers to the component on this object.
        GameController = GameObject.Find("GameController");

        SpriteMeshInstance eyes = GetComponentsInChildren<SpriteMeshInstance>()[3];
        eyes.spriteMesh = Resources.Load<SpriteMesh>("Sprite Mesh/Face_0");
    }
    void FixedUpdate()
    {
        // PowSpeed is chosen from the current buff: 7 gives 10, 9 gives 40, 10 (the boss fish)
        // gives 0.05, and any other value gives 30.
        if (BoyStat.instance.FishBuff == 7)
        {
            PowSpeed = 10;
        }
        else if (BoyStat.instance.FishBuff == 9)
        {
            PowSpeed = 40;
        }
        else if (BoyStat.instance.FishBuff == 10)
        {
            PowSpeed = 0.05f;
        }
        else
        {
            PowSpeed = 30;
        }
        // BossDamage can push the gauge below zero, so it is floored here each step.
        if (BoyStat.instance.gage < 0) { BoyStat.instance.gage = 0; }
        // Overshooting maxgage does not clamp the gauge. It drops to 0 and the charge starts over
        // from a zero step.
        if (BoyStat.instance.gage > BoyStat.instance.maxgage)
        {
            BoyStat.instance.gage = 0;
            gageStep = 0;
        }
        if (powerEnabled)
        {
            // Because gageStep itself rises by PowSpeed*dt, the gauge rises faster each frame. At
            // 30/s and 60 fps, gageStep is about 0.5 after one second and the gauge is near 15.
            gageStep = gageStep + PowSpeed * Time.deltaTime;
            BoyStat.instance.gage = BoyStat.instance.gage + gageStep;

            // In boss mode the player must keep holding: the on-screen countdown is bossTime minus
            // the seconds held. Once the hold passes bossTime, charging stops and BossWin runs 0.1
            // s later.
            if(BossFishSct.instance.BossMode == 1)  //보스 모드
            {
                bossHoldTime = bossHoldTime + Time.deltaTime;
                BossFishSct.instance.TimeText.GetComponent<TextMeshProUGUI>().text = (bossTime - bossHoldTime).ToString("F2");

                if(bossTime < bossHoldTime)
                {
                    powerEnabled = false;
                    Invoke("BossWin", 0.1f);
                }
            }
        }
    }

    /// <summary>
    /// Repeats every second, starting 3 s after a boss is hooked. Each call drains a random 10 to
    /// 30, plus 20 for each step above kind 46. Example: kind 48 gives AddDamage 40, so each tick
    /// removes 50 to 70.
    /// </summary>
    private void BossDamage()
    {
        float AddDamage = (BossFishSct.instance._BossKind-46)*20;
        float MinusGage = Random.Range(10+ AddDamage, 30+AddDamage);
        BoyStat.instance.gage = BoyStat.instance.gage - MinusGage;
    }
    /// <summary>
    /// Ends a boss cast as a failure, with the message that the line snapped and the boss escaped.
    /// It stops the damage timer, scores a failed cast, resets the combo, takes the crit penalty in
    /// crit mode, and sets ChanceBox to -1.
    /// </summary>
    private void BossWin()
    {
        CancelInvoke("BossDamage");
        animator.SetTrigger("Up");

        AquariumScript.instance.message("낚시줄이 끊어져서 보스가 도망쳤다!");
        AudioManager.instance.PlaySound("failsound");

        eyeEnabled = false;
        powerEnabled = false;
        fishingEnabled = false;
        BoyStat.instance.FailStat();
        BoyStat.instance.FishCount = BoyStat.instance.FishCount + 1;

        Instantiate(FailPrefab, new Vector3(0, 2, -5), Quaternion.identity);
        AudioManager.instance.PlaySound("failsound");

        if (BoyStat.instance.CriMode)
        {
            GameController.GetComponent<GameController>().MinusCri(100);
        }
        Combo = 0;

        BoyStat.instance.ChanceBox = -1;

        SpriteMeshInstance eyes = GetComponentsInChildren<SpriteMeshInstance>()[3];
        eyes.spriteMesh = Resources.Load<SpriteMesh>("Sprite Mesh/Face_3");
    }
    // Update is called once per frame
    void Update()
    {
        // The walk button appears only while the boy is idle and at least one object tagged Fishs
        // or Box is in the scene.
        if(BoyStat.instance.fishing == false && BoyStat.instance.walking == false)
        {
            shootEnabled = true;

            GameObject[] fishItems = GameObject.FindGameObjectsWithTag("Fishs");
            GameObject[] boxItems = GameObject.FindGameObjectsWithTag("Box");

            if (fishItems.Length > 0 || boxItems.Length > 0)
            {
                WalkBt.SetActive(true);
            }
            else
            {
                WalkBt.SetActive(false);
            }
        }
        else
        {
            WalkBt.SetActive(false);
        }

        if(shootEnabled == true)
        {
            ShootBt.SetActive(true);
        }
        else
        {
            ShootBt.SetActive(false);
        }

        if (fishingEnabled == true)
        {
            FishingBt.SetActive(true);
        }
        else
        {
            FishingBt.SetActive(false);
        }

        //눈 깜빡
        if (eyeEnabled == true)
        {
            eyeTime = eyeTime + Time.deltaTime;
            // A blink every 4 s. EyeDown closes the eyes and EyeUp reopens them 0.1 s later.
            if(eyeTime > 4)
            {
                EyeDown();
                eyeTime = 0;
            }
        }

        //다음 스테이지 이동후 보상패널 열기
        if (BoyStat.instance.StageEnd && BoyStat.instance.walking == true)
        {
            if(transform.position.x < -12)
            {
                BoyStat.instance.walking = false;

                GetComponent<Animator>().SetTrigger("Idle");
                StageEndHan();

                AudioManager.instance.PlaySound("cardsound1");

            }
        }

    }

    public void EyeDown()
    {
        SpriteMeshInstance eyes = GetComponentsInChildren<SpriteMeshInstance>()[3];
        eyes.spriteMesh = Resources.Load<SpriteMesh>("Sprite Mesh/Face_1");
        Invoke("EyeUp", 0.1f); //잠시후 눈 복귀
    }

    public void EyeUp()
    {
        SpriteMeshInstance eyes = GetComponentsInChildren<SpriteMeshInstance>()[3];
        eyes.spriteMesh = Resources.Load<SpriteMesh>("Sprite Mesh/Face_0");
    }

    public void TestButton()
    {
    }

    public void WalkingButton()
    {
        // Walking is allowed only when idle. Clearing shootEnabled keeps the shoot button hidden,
        // since Update no longer forces it on while walking is true.
        if(BoyStat.instance.fishing == false && BoyStat.instance.walking == false)
        {
            animator.SetTrigger("Walk");
            BoyStat.instance.walking = true;
            shootEnabled = false;


        }
    }

    public void ShootButton()
    {
         // A cast needs all of these: idle, shooting allowed, no getFishON, health above 0, and no
         // fish card on screen. Setting fishing stops Update from re-enabling shoot and hides the
         // walk button.
         if (BoyStat.instance.fishing == false && BoyStat.instance.walking == false && shootEnabled == true && BoyStat.instance.getFishON == false && BoyStat.instance.currentHealth > 0 && FishCard.activeSelf == false)
         { 
            animator.SetTrigger("Shoot");
            BoyStat.instance.fishing = true;

            AudioManager.instance.PlaySound("buttonsound1");

            GetComponent<FishGenerator>().FishNumText.SetActive(false);
            GetComponent<FishGenerator>().MaxFishView.SetActive(false);

            // A perfect on the previous cast leaves ChanceBox at 3. In that case ten MaxBonus
            // calls are scheduled at 0, 0.1 … 0.9 s, each adding _Bonus points. Example: _maxKind
            // 5 pays 50 points in total.
            if(GetComponent<FishGenerator>()._maxKind > 0 && BoyStat.instance.ChanceBox == 3)
            {
                _Bonus = GetComponent<FishGenerator>()._maxKind;
                for (int i = 0; i < 10; i++)
                {
                    Invoke("MaxBonus", 0.1f*i);
                }
            }
        

            // Clears the last cast's grade and the generator's kinds, so the bonus applies only to
            // the cast that follows a perfect.
            BoyStat.instance.ChanceBox = 0;
            GetComponent<FishGenerator>()._maxKind = 0;
            GetComponent<FishGenerator>()._fishKind = 0;
        }
    }

    private void MaxBonus()
    {
        // _Bonus came from an integer, so the conversion adds it back exactly.
        BoyStat.instance.point += System.Convert.ToInt32(_Bonus);
        UIpointPos.GetComponentInChildren<Animator>().Play("UiPoint_ani", -1, 0f);
        AudioManager.instance.PlaySound("coinsound3");
    }


    public void FishingDownButton()
    {
        // Only reacts during the wait that EnebleShoot starts. The bite flag picks one of two
        // paths: hook the fish and charge, or fail early.
        if(shootEnabled == false && fishingEnabled == true)
        {
            BuffText.gameObject.SetActive(false);
            if (getfishEnabled == true)
            {
                animator.SetTrigger("Fishing");

                FeelAni.GetComponentInChildren<Animator>().SetTrigger("markOffTrigger");

                powerEnabled = true;
                eyeEnabled = false;

                if(BossFishSct.instance.BossMode == 1) //보스 모드
                {
                    // Boss drain starts 3 s after hooking and repeats every second until
                    // FishingUpButton or BossWin cancels it.
                    InvokeRepeating("BossDamage", 3, 1);
                }
            }
            else if (getfishEnabled == false)
            {
                // Pulling before the bite is a failed cast, with the message that the bait was not
                // taken. It applies the same penalties as the other failure paths and sets
                // ChanceBox to -1.
                animator.SetTrigger("Up");
                AquariumScript.instance.message("미끼를 물지않았다!");

                AudioManager.instance.PlaySound("failsound");
                eyeEnabled = false;
                powerEnabled = false;
                fishingEnabled = false;
                BoyStat.instance.FailStat();
                BoyStat.instance.FishCount = BoyStat.instance.FishCount + 1;

                Instantiate(FailPrefab, new Vector3(0, 2, -5), Quaternion.identity);
                AudioManager.instance.PlaySound("failsound");
                if (BoyStat.instance.CriMode)
                {
                    GameController.GetComponent<GameController>().MinusCri(100);
                }
                Combo = 0;

                if (BossFishSct.instance.BossMode == 0)
                {
                    // Outside boss mode a failure lowers currentBoss by 99 minus BossItem1.
                    // Example: BossItem1 10 lowers it by 89.
                    BossFishSct.instance.currentBoss = BossFishSct.instance.currentBoss - (100 - BoyStat.instance.BossItem1 -1);
                }

                BoyStat.instance.ChanceBox = -1;

                SpriteMeshInstance eyes = GetComponentsInChildren<SpriteMeshInstance>()[3];
                eyes.spriteMesh = Resources.Load<SpriteMesh>("Sprite Mesh/Face_3");
            }
        }
       
    }

    public void FishingUpButton()
    {
        // Only acts while the gauge is charging, so a second release does nothing.
        if(powerEnabled == true)
        {
            animator.SetTrigger("Up");
            powerEnabled = false;
            fishingEnabled = false;

            if(BossFishSct.instance.BossMode == 1) //보스 모드
            {
                CancelInvoke("BossDamage");
            }

            // The unclamped gauge is added to RatingCount; StageEndHan later averages it into the
            // rank.
            BoyStat.instance.RatingCount = BoyStat.instance.RatingCount + BoyStat.instance.gage;
            gageStep = 0;
            // Grading works on a 0–300 scale. Values above 300 but within maxgage count as 300,
            // and values above maxgage count as 0, i.e. a failure.
            if (BoyStat.instance.gage > 300 && BoyStat.instance.gage <= BoyStat.instance.maxgage)
            {
                BoyStat.instance.gage = 300f;
            }
            else if (BoyStat.instance.gage > BoyStat.instance.maxgage)
            {
                BoyStat.instance.gage = 0;
            }
            PowText.gameObject.SetActive(true);

            PowText.text = BoyStat.instance.gage.ToString("F1") + "/" + 300;

            //미끼 낚시 성공
            if (BoyStat.instance.gage < 200)
            {
                BoyStat.instance.FailStat();

                Instantiate(FailPrefab, new Vector3(0, 2, -5), Quaternion.identity);
                AudioManager.instance.PlaySound("failsound");
                if (BoyStat.instance.CriMode)
                {
                    GameController.GetComponent<GameController>().MinusCri(100);
                }
                Combo = 0;
                if (BossFishSct.instance.BossMode == 0)
                {
                    BossFishSct.instance.currentBoss = BossFishSct.instance.currentBoss - (100 - BoyStat.instance.BossItem1 - 1);
                }

                // 찬스
                BoyStat.instance.ChanceBox = 0;

                SpriteMeshInstance eyes = GetComponentsInChildren<SpriteMeshInstance>()[3];
                eyes.spriteMesh = Resources.Load<SpriteMesh>("Sprite Mesh/Face_3");
            }
            else if(BoyStat.instance.gage >= 200 && BoyStat.instance.gage < 270)
            {
                BoyStat.instance.GreatStat();

                Instantiate(GreatPrefab, new Vector3(0, 2, -5), Quaternion.identity);
                AudioManager.instance.PlaySound("greatsound");
                // Outside crit mode a great adds 10 crit. In crit mode every result, great
                // included, removes 100.
                if (!BoyStat.instance.CriMode)
                {
                    GameController.GetComponent<GameController>().PlusCri(10);
                }
                else
                {
                    GameController.GetComponent<GameController>().MinusCri(100);
                }


                Combo = 0;

                // 찬스
                BoyStat.instance.ChanceBox = 2;

                SpriteMeshInstance eyes = GetComponentsInChildren<SpriteMeshInstance>()[3];
                eyes.spriteMesh = Resources.Load<SpriteMesh>("Sprite Mesh/Face_2");
            }
            else if(BoyStat.instance.gage >= 270)
            {
                BoyStat.instance.PerfectStat();

                Instantiate(PerfectPrefab, new Vector3(0, 2, -5), Quaternion.identity);

                AudioManager.instance.PlaySound("perfectsound");
                if (!BoyStat.instance.CriMode)
                {
                    GameController.GetComponent<GameController>().PlusCri(20);
                }
                else
                {
                    GameController.GetComponent<GameController>().MinusCri(100);
                }


                // Only perfects extend the combo. The best run so far is kept in RewardCombo for
                // the stage tally.
                Combo = Combo + 1;

                BoyStat.instance.PerfectCount += 1;

                //찬스
                BoyStat.instance.ChanceBox = 3;
                

                SpriteMeshInstance eyes = GetComponentsInChildren<SpriteMeshInstance>()[3];
                eyes.spriteMesh = Resources.Load<SpriteMesh>("Sprite Mesh/Face_2");

                // The combo display starts from the second perfect in a row, 1 s after release.
                if (Combo > 1)
                {
                    Invoke("ComboNum", 1);
                }
                if(Combo > BoyStat.instance.RewardCombo)
                {
                    BoyStat.instance.RewardCombo = Combo;
                }

                // Buff 5 heals 10 and buff 6 sets powerSkill to 5, but only on a perfect.
                if (BoyStat.instance.FishBuff == 5)
                {
                    BoyStat.instance.currentHealth = BoyStat.instance.currentHealth + 10;
                }
                if (BoyStat.instance.FishBuff == 6)
                {
                    BoyStat.instance.powerSkill = 5;
                }
            }

            // Every graded release counts as one cast, whatever the result.
            BoyStat.instance.FishCount = BoyStat.instance.FishCount + 1;

            //미식가
            if (BoyStat.instance.FishBuff == 3)
            {
                // Buff 3 pays points from the clamped gauge. Example: a gauge of 300 gives 15
                // points; a failure reset to 0 gives none.
                BoyStat.instance.point = BoyStat.instance.point + System.Convert.ToInt32(BoyStat.instance.gage/20);
            }
        }
    }
    public void ComboNum()
    {
        // Shows the combo count, then schedules one coin burst per combo step, 0.08 s apart. Each
        // burst reads Combo at the moment ComboNum runs.
        comboT = Instantiate(ComboPrefab, new Vector3(0, 1, -5), Quaternion.identity);

        TextMeshPro tm = comboT.GetComponentInChildren<TextMeshPro>();
        tm.text = "COMBO X " + Combo;

        for(int i = 0; i< Combo; i++)
        {
            Invoke("CopyPoint", 0.08f*i);
        }
    }

    public void CopyPoint()
    {
        // Spawns one point pickup at a random x in the play strip.
        float posNum = Random.Range(-6.5f, 1f);
        Instantiate(PointPrefab, new Vector3(posNum, -1.8f, 0), Quaternion.identity);
        // The integer overload excludes the upper bound, so pm is 1 or 2 and picks between the two
        // coin sounds.
        int pm = Random.Range(1,3);
        switch (pm)
        {
            case 1: AudioManager.instance.PlaySound("coinsound1");
                break;
            case 2: AudioManager.instance.PlaySound("coinsound2");
                break;
        }
    }

    public void EnebleShoot()  //낚시 시작
    {
        // Opens the wait for a bite: shows the power bar and buff text, and clears the bite flag
        // and the boss hold time.
        shootEnabled = false;
        fishingEnabled = true;
        Powerbar.SetActive(true);
        BuffText.gameObject.SetActive(true);
        getfishEnabled = false;
        bossHoldTime = 0;

        bossTime = 12f + ((BoyStat.instance.BossItem2 - 1)/10);

        // Boss mode 2 is turned back to 0 and handled as a normal cast.
        if(BossFishSct.instance.BossMode == 2)
        {
            BossFishSct.instance.BossMode = 0;
        }

        if(BossFishSct.instance.BossMode == 0)
        {

            // The integer range gives buff 1 to 9, which index sprites and texts 0 to 8. Buff 10,
            // at index 9, is set only in boss mode.
            BoyStat.instance.FishBuff = Random.Range(1, 10);

            BuffImage.sprite = GameController.GetComponent<GameController>().sprites[BoyStat.instance.FishBuff - 1];
            BuffText.text = GameController.GetComponent<GameController>().texts[BoyStat.instance.FishBuff - 1];

            // ChanceR is drawn in [0, 100), so ChanceNum works as a percent chance. It cannot
            // trigger again while a chance is still active.
            float ChanceR = Random.Range(0, 100f);

            if (ChanceR < BoyStat.instance.ChanceNum && !BoyStat.instance.Chance)
            {
                BoyStat.instance.Chance = true;
                AudioManager.instance.PlaySound("chancesound");

                ChanceImage.SetActive(true);
                ChanceImage.GetComponent<Animator>().SetTrigger("Move");

                if (BoyStat.instance.SwingOn == 1)
                {
                    Handheld.Vibrate();
                }

                // The chance banner hides itself after 2 s.
                Invoke("ChanceSetActive", 2f);
            }
        }
        else if (BossFishSct.instance.BossMode == 1)  //보스모드
        {
            BoyStat.instance.FishBuff = 10;
            BuffImage.sprite = GameController.GetComponent<GameController>().sprites[BoyStat.instance.FishBuff - 1];
            BuffText.text = GameController.GetComponent<GameController>().texts[BoyStat.instance.FishBuff - 1];

            // Starts at kind 46. Each of the four kinds from 46 to 49 gets one roll from 1 to 199,
            // and the first roll below 159 minus BossItem1 sets the kind. Example: with BossItem1
            // 0, each roll passes 158 times out of 199. If none passes, the kind stays 46.
            BossFishSct.instance._BossKind = 46;

            bool BossG = false;
            for (int i = 46; i < 50; i++)
            {
                int BossR = Random.Range(1, 200);  //보스물고기 확률

                if (BossR < (160 - BoyStat.instance.BossItem1 - 1) && !BossG)
                {
                    BossG = true;
                    BossFishSct.instance._BossKind = i;
                }
            }
            if (BossFishSct.instance._BossKind > 49)
            {
                BossFishSct.instance._BossKind = Random.Range(47, 50);
            }

            AudioManager.instance.PlaySound("chancesound");

            BossAniImage.SetActive(true);
            BossAniImage.GetComponent<Animator>().SetTrigger("Move");


            if (BoyStat.instance.SwingOn == 1)
            {
                Handheld.Vibrate();
            }

            Invoke("BossSetActive", 2f);
        }

        // The bite is scheduled 2 s after setup in both modes.
        Invoke("GetFishON", 2f);
    }
    public void GetFishON()
    {
        // The flag is set even if the cast already failed. The bite animation and marker play only
        // while fishingEnabled is still set.
        getfishEnabled = true;
        if (fishingEnabled)
        {
            animator.SetTrigger("FishOn");
            FeelAni.GetComponentInChildren<Animator>().SetTrigger("markOnTrigger");
        }
    }

    public void EneblePowbar() //낚시줄 내리기
    {
        // Reads the gauge as FishingUpButton left it, so a perfect drops a bonus box at a random
        // x.
        if (BoyStat.instance.gage >= 270)
        {
            Instantiate(boxPrefab, new Vector3(Random.Range(-6.5f, 1f), 6, 0), Quaternion.identity);
        }

        BoyStat.instance.fishing = false;
        Powerbar.SetActive(false);

        PowText.gameObject.SetActive(false);
        // Resets the gauge and flags so the next ShootButton passes its checks, and runs the stat
        // updates for the finished cast.
        BoyStat.instance.gage = 0;
        gageStep = 0;
        

        shootEnabled = true;

        getfishEnabled = false;

        eyeEnabled = true;

        BoyStat.instance.ClearStat();

        BoyStat.instance.CriStat();

        // The chance rate grows with the grade: a fail leaves it as is, a great adds 1 and a
        // perfect adds 3. It is capped at 100. Example: 98 after a perfect becomes 101, then 100.
        if (BoyStat.instance.ChanceBox == 0)
        {
            BoyStat.instance.ChanceNum = BoyStat.instance.ChanceNum;
        }
        else if (BoyStat.instance.ChanceBox == 2)
        {
            BoyStat.instance.ChanceNum = BoyStat.instance.ChanceNum + 1;
        }
        else if (BoyStat.instance.ChanceBox == 3)
        {
            BoyStat.instance.ChanceNum = BoyStat.instance.ChanceNum + 3;
        }

        if (BoyStat.instance.ChanceNum > 100)
        {
            BoyStat.instance.ChanceNum = 100;
        }

        //잡식성
        if (BoyStat.instance.FishBuff == 2 && BoyStat.instance.ChanceBox < 2)
        {
            BoyStat.instance.currentHealth = BoyStat.instance.currentHealth - 20;
        }

        SpriteMeshInstance eyes = GetComponentsInChildren<SpriteMeshInstance>()[3];
        eyes.spriteMesh = Resources.Load<SpriteMesh>("Sprite Mesh/Face_0");

        GameController.GetComponent<GameController>().healthGage(5);

        // After a chance cast, the flag is cleared and the chance rate starts again from 0.
        if (BoyStat.instance.Chance)
        {
            BoyStat.instance.Chance = false;
            BoyStat.instance.ChanceNum = 0;
        }
    }

    public void RewardPanel()
    {
        // Closes the end panel and starts the exit walk. Update watches StageEnd and walking and
        // calls StageEndHan once the boy passes x = -12.
        AudioManager.instance.PlaySound("buttonsound5");
        EndPanel.SetActive(false);
        BoyStat.instance.StageEnd = true;
        BoyStat.instance.walking = true;

        animator.SetTrigger("Walk");
        BoyStat.instance.walking = true;
        shootEnabled = false;


        GetComponent<FishGenerator>().FishNumText.SetActive(false);
        GetComponent<FishGenerator>().MaxFishView.SetActive(false);
    }

    public void StageEndHan()
    {
        rewardPanel.SetActive(true);
        // The float cast keeps the ratio from truncating. Example: 12 perfects in 40 casts gives
        // 30.
        BoyStat.instance.RewardPercent = ((float)BoyStat.instance.PerfectCount / BoyStat.instance.FishCount) * 100;
        // The rank is the average raw gauge per cast, taken from RatingCount.
        BoyStat.instance.RewardRank = BoyStat.instance.RatingCount / BoyStat.instance.FishCount;
        // Integer division: 40 casts gives 4, and fewer than 10 gives 0. That removes the percent
        // and rank gold for short stages.
        int kindHan = BoyStat.instance.FishCount / 10;

        

        rewardPoint.text = "피싱포인트 " + BoyStat.instance.point.ToString() + "점";
        rewardFishs.text = "잡은물고기수 " + BoyStat.instance.RewardFishs.ToString() + "마리";
        rewardSpecial.text = "대박성공 " + BoyStat.instance.RewardSpecial.ToString() + "회";
        rewardPercent.text = "퍼펙트확률 " + BoyStat.instance.RewardPercent.ToString("F2") + "%";
        rewardCombo.text = "퍼펙트최대콤보 " + BoyStat.instance.RewardCombo.ToString() + "콤보";
        rewardRank.text = "피싱게이지등급 " + BoyStat.instance.RewardRank.ToString("F2");

        bonusPoint.text = "+" + (BoyStat.instance.point * 2).ToString() + "골드";
        bonusFishs.text = "+" + (BoyStat.instance.RewardFishs*10).ToString() + "골드";
        bonusSpecial.text = "+" + (BoyStat.instance.RewardSpecial * 500).ToString() + "골드";
        bonusPercent.text = "+" + System.Convert.ToInt32(BoyStat.instance.RewardPercent * kindHan * 5f).ToString() + "골드";
        bonusCombo.text = "+" + (BoyStat.instance.RewardCombo * 500).ToString() + "골드";
        bonusRank.text = "+" + System.Convert.ToInt32(BoyStat.instance.RewardRank * kindHan).ToString() + "골드";

        // The same six terms shown in the bonus lines. Example: 1000 points, 20 fish, 1 special,
        // 30% with kindHan 4, a combo of 3 and rank 250 give 2000 + 200 + 500 + 600 + 1500 + 1000
        // = 5800.
        int GoldSum = (BoyStat.instance.point * 2) + (BoyStat.instance.RewardFishs * 10) +
            (BoyStat.instance.RewardSpecial * 500) + System.Convert.ToInt32(BoyStat.instance.RewardPercent * kindHan * 5f) +
            (BoyStat.instance.RewardCombo * 500) + System.Convert.ToInt32(BoyStat.instance.RewardRank * kindHan);

        BoyStat.instance.bonusGold1 = GoldSum;
        rewardGold1.text = "골드 " + GoldSum.ToString() + "\n받기";

        int GemSum = 0;
        // Under 2000 points the gem reward is a flat 200; otherwise it is a tenth of the points,
        // e.g. 2500 gives 250.
        if(BoyStat.instance.point < 2000)
        {
            GemSum = 200;
        }
        else
        {
            GemSum = BoyStat.instance.point / 10;
        }

        // The ad-reward option offers five times the gold plus the gems.
        BoyStat.instance.bonusGold2 = GoldSum * 5;
        BoyStat.instance.bonusGem = GemSum;
        
        rewardGold2.text = "광고 시청후\n골드 " + (GoldSum*5).ToString() +"\n잼 "+ GemSum.ToString() + "\n받기";

        // Each record keeps the higher of the stored value and this stage's value.
        if(BoyStat.instance.recordPoint < BoyStat.instance.point)
        {
            BoyStat.instance.recordPoint = BoyStat.instance.point;
        }
        if(BoyStat.instance.recordFishs < BoyStat.instance.RewardFishs)
        {
            BoyStat.instance.recordFishs = BoyStat.instance.RewardFishs;
        }
        if(BoyStat.instance.recordSpecial < BoyStat.instance.RewardSpecial)
        {
            BoyStat.instance.recordSpecial = BoyStat.instance.RewardSpecial;
        }
        if(BoyStat.instance.recordCombo < BoyStat.instance.RewardCombo)
        {
            BoyStat.instance.recordCombo = BoyStat.instance.RewardCombo;
        }

        if(BoyStat.instance.recordDom < GetComponent<FishGenerator>().DomCount)
        {
            BoyStat.instance.recordDom = GetComponent<FishGenerator>().DomCount;
        }
        if (BoyStat.instance.recordShark < GetComponent<FishGenerator>().SharkCount)
        {
            BoyStat.instance.recordShark = GetComponent<FishGenerator>().SharkCount;
        }
        if (BoyStat.instance.recordWhale < GetComponent<FishGenerator>().WhaleCount)
        {
            BoyStat.instance.recordWhale = GetComponent<FishGenerator>().WhaleCount;
        }
    }

    /// <summary>
    /// Hides the boss banner 2 s after EnebleShoot shows it.
    /// </summary>
    private void BossSetActive()
    {
        BossAniImage.SetActive(false);
    }
    private void ChanceSetActive()
    {
        ChanceImage.SetActive(false);

    }
}
