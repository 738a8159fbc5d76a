using UnityEngine;

/// <summary>
/// The boy's stats and the stage's counters. One per scene on the GameManager object; what must
/// outlive a scene is saved and loaded by DataSave.
/// </summary>
public class BoyStat : MonoBehaviour
{
    public static BoyStat instance;

    // 레벨과 재화
    public int level = 1;
    public int gold;
    public int gem;
    public int AquaLevel = 1;
    public int DogLevel;
    public int BossItem1 = 1;
    public int BossItem2 = 1;

    // 장착 장비와 장비 능력치 (BoyItem이 기록)
    public int BodyItem;
    public int HeadItem;
    public int RodItem;
    public int ShoesItem;
    public int FishItem;
    public int bodyHealth;
    public int bodyLuck;
    public int headTechnic;
    public int headLuck;
    public int rodPower;
    public int rodLuck;
    public int shoesSpeed;

    // 물고기 카드로 받은 아이템과 버프 스킬
    public int powerItem;
    public int technicItem;
    public int powerSkill;

    // 낚시 진행
    public bool fishing;
    public bool walking;
    public bool getFishON;
    public bool StageEnd;
    public bool DogON;
    public float gage;
    public float maxgage = 330;
    public int currentHealth;
    public int point;
    public int FishBuff;
    public int ChanceBox;
    public int ChanceNum;
    public bool Chance;
    public int criGage;
    public bool CriMode;
    public int FishMoney;

    // 미션
    public int CurrentMission = 1;
    public int MaxMission = 1;
    public int MissionFish;
    public int MissionCount;

    // 스테이지 보상 집계
    public int FishCount;
    public int PerfectCount;
    public float RatingCount;
    public int RewardFishs;
    public int RewardSpecial;
    public int RewardCombo;
    public float RewardPercent;
    public float RewardRank;
    public int bonusGold1;
    public int bonusGold2;
    public int bonusGem;

    // 최고기록
    public int recordPoint;
    public int recordFishs;
    public int recordSpecial;
    public int recordCombo;
    public int recordDom;
    public int recordShark;
    public int recordWhale;
    public int recordMaxKind;
    public int recordMaxLevel;
    public int recordDay;

    // 설정
    public int SwingOn;
    public int SoundOn;
    public int AquaGoldOn;

    /// <summary>
    /// Fish cast per graded catch: the failed cast's 1 plus level and gear.
    /// </summary>
    public int totalPower
    {
        get { return 1 + level + rodPower + powerItem + powerSkill; }
    }

    /// <summary>
    /// Rolls per fish: the failed cast's 2 plus level and gear.
    /// </summary>
    public int totalTechnic
    {
        get { return 2 + level + headTechnic + technicItem; }
    }

    public int totalLuck
    {
        get { return bodyLuck + headLuck + rodLuck; }
    }

    void Awake()
    {
        instance = this;
    }

    // 실패하면 체력 감소
    public void FailStat()
    {
        currentHealth -= 5;
    }

    // Great and perfect points are doubled in critical mode.
    public void GreatStat()
    {
        point += CriMode ? 10 : 5;
    }

    public void PerfectStat()
    {
        point += CriMode ? 20 : 10;
    }

    // 버프6의 힘 보너스는 한 번의 낚시만 유지
    public void ClearStat()
    {
        powerSkill = 0;
    }

    // At a round's end critical mode turns on with a full meter and off with an empty one.
    public void CriStat()
    {
        if (criGage >= 100)
        {
            CriMode = true;
        }
        else if (criGage <= 0)
        {
            CriMode = false;
        }
    }
}
