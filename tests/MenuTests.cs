/*
 * Checks the menu through GameTest's console commands: labels, panels, option toggles, purchases,
 * the aquarium list, records, the store, gear and the game-service calls. All but the first test
 * load MenuScene, set BoyStat or the aquarium list directly, and then let a short wait or a tap
 * make the menu read them. The amounts asserted are the prices, payouts and texts the menu is
 * expected to derive from the stats set just before, so a change to a menu formula means changing
 * the numbers here.
 */
using System.Linq;
using GooglePlayGames;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest
{
    [Fact]
    public void TitleStartButtonOpensTheMenu()
    {
        // The menu must arrive between 1.9 and 2.1 seconds after the tap; at 1.9 the scene is
        // still the title, with the start button already hidden.
        Do("tap StartButton\nwait 1.9");
        Assert.Equal("TitleScene", EngineLoop.SceneName);
        Assert.False(Obj("StartButton").activeSelf);
        Do("wait 0.2");
        Assert.Equal("MenuScene", EngineLoop.SceneName);
    }

    [Fact]
    public void MenuLabelsFollowBoyStat()
    {
        Load("MenuScene");
        Stat.level = 3;
        Stat.gold = 1234;
        Stat.gem = 56;
        Stat.AquaLevel = 2;
        Stat.BossItem1 = 4;
        // The short wait lets the labels refresh from BoyStat; each expected price belongs to the
        // stat set above, such as 3000 gold to go from level 3 to 4.
        Do("wait 0.02");
        Assert.Equal("LEVEL 3", TextOf("LevelText"));
        Assert.Equal("1234", TextOf("GoldLabel"));
        Assert.Equal("56", TextOf("GemLabel"));
        Assert.Equal("3 > 4", TextOf("BoyLevelLabel"));
        Assert.Equal("3000", TextOf("BoyLevelGold"));
        Assert.Equal("400", TextOf("AquaLevelGem"));
        Assert.Equal("4 > 5", TextOf("BossItem1Label"));
        Assert.Equal("20000", TextOf("BossItem1Gold"));
    }

    [Fact]
    public void TogglesSetVibrationAndSoundAndTheMusicFollows()
    {
        Load("MenuScene");
        Do("wait 0.3\ntap OptionButton");
        // On a fresh save sound is off, so the off toggle starts on and menubgm is silent.
        Assert.True(Get<Toggle>("SoundOffToggle").isOn);
        AudioSource music = Get<AudioSource>("menubgm");
        Assert.False(music.isPlaying);

        // Switching an on toggle must set its BoyStat flag, turn its off partner off through the
        // group and start the music, which prints ♪ menubgm.
        Do("toggle SoundOnToggle\ntoggle SwingOnToggle");
        Assert.Equal(1, Stat.SoundOn);
        Assert.Equal(1, Stat.SwingOn);
        Assert.False(Get<Toggle>("SoundOffToggle").isOn);
        Assert.True(music.isPlaying);
        Assert.Contains("♪ menubgm", Output.ToString());

        Do("toggle SoundOffToggle\ntoggle SwingOffToggle");
        Assert.Equal(0, Stat.SoundOn);
        Assert.Equal(0, Stat.SwingOn);
        Assert.False(music.isPlaying);
    }

    [Theory]
    [InlineData("ScrollButton", "ScrollView", "ScrollCloseButton")]
    [InlineData("StateButton", "StateView", "StateCloseButton")]
    [InlineData("OptionButton", "OptionView", "OptionCloseButton")]
    [InlineData("RecordButton", "RecordView", "RecordCloseButton")]
    [InlineData("EndButton", "EndView", "EndNoButton")]
    [InlineData("AquariumButton", "AquariumView", "AquariumCloseButton")]
    public void PanelsOpenAndClose(string open, string panel, string close)
    {
        Load("MenuScene");
        // Each row names the button that opens a panel, the panel itself and the button that
        // closes it; every panel starts hidden.
        Assert.False(Obj(panel).activeSelf);
        Do("tap " + open);
        Assert.True(Obj(panel).activeSelf);
        Do("tap " + close);
        Assert.False(Obj(panel).activeSelf);
    }

    [Fact]
    public void EndButtonQuitsTheGame()
    {
        Load("MenuScene");
        Do("tap EndButton\ntap EndOkButton");
        Assert.True(EngineLoop.QuitRequested);
    }

    [Fact]
    public void UpgradesArePaidOrRefused()
    {
        Load("MenuScene");
        Stat.gold = 7000;
        Stat.gem = 250;
        // From 7000 gold and 250 gems, the boy level-up takes 1000 gold and the two aqua taps end
        // at AquaLevel 2 with 200 gems spent; a level-2 upgrade is shown costing 400 in
        // MenuLabelsFollowBoyStat, more than the 50 left.
        Do("tap ScrollButton\ntap BoyLevelUpButton\ntap AquaLevelUpButton\ntap AquaLevelUpButton");
        Assert.Equal(2, Stat.level);
        Assert.Equal(6000, Stat.gold);
        Assert.Equal(2, Stat.AquaLevel);
        Assert.Equal(50, Stat.gem);

        // The dog must be bought before its level-up button appears. Buying takes 5000 (6000 to
        // 1000), and only one of the two level-up taps is paid, 1000, leaving level 2 and no gold.
        Assert.False(Obj("DogLevelUpButton").activeSelf);
        Do("tap DogBuyButton");
        Assert.Equal(1, Stat.DogLevel);
        Assert.Equal(1000, Stat.gold);
        Assert.True(Obj("DogLevelUpButton").activeSelf);
        Assert.Equal("강아지의 물고기\n섭취량 증가\n(30마리)", TextOf("DogMemo"));
        Do("tap DogLevelUpButton\ntap DogLevelUpButton");
        Assert.Equal(2, Stat.DogLevel);
        Assert.Equal(0, Stat.gold);

        Stat.gold = 7000;
        // The two boss items take 5000 together from 7000; at BossItem2 100 the tap is refused
        // with the max-level message and no gold is taken.
        Do("tap BossItem1Button\ntap BossItem2Button");
        Assert.Equal(2, Stat.BossItem1);
        Assert.Equal(1, Stat.BossItem2);
        Assert.Equal(2000, Stat.gold);
        Stat.BossItem2 = 100;
        Do("tap BossItem2Button");
        Assert.Equal(100, Stat.BossItem2);
        Assert.Equal(2000, Stat.gold);
        Assert.Contains("최고레벨입니다", Output.ToString());
    }

    [Fact]
    public void AquariumListSellsAFishAndPaysTheIncome()
    {
        Load("MenuScene");
        // The arguments are name, kind, SpecialRevel, kg, one more float and scale, the order the
        // save test in PlayTests reads back.
        AquariumScript.instance.fishList.Add(new SpecialFishs("물고기 3", 3, 4, 1f, 1f, 0.5f));
        AquariumScript.instance.fishList.Add(new SpecialFishs("물고기 5", 5, 1, 1f, 1f, 0.5f));
        Stat.AquaGoldOn = 2;
        Do("tap AquariumButton");
        // Kinds 3 and 5 sum to the 8 shown. The income shown, 1200, matches 8 × 150, just as the 5
        // × 150 paid after the sale matches the one kind left.
        Assert.Equal("8", TextOf("AquaKindText"));
        Assert.Equal("2 / 10", TextOf("AquaCountText"));
        Assert.Equal("1200", TextOf("AquaGoldText"));
        Assert.False(Obj("EmptyText").activeSelf);

        // The fish offered is 물고기 3, the first one added, at 1200 gold; declining keeps both fish.
        Do("tap SpecialFish(Clone) 1");
        Assert.Equal("1200골드에 판매하시겠습니까?", TextOf("SellText"));
        Do("tap SellNoButton");
        Assert.Equal(2, AquariumScript.instance.fishList.Count);
        Do("tap SpecialFish(Clone) 1\ntap SellOkButton");
        Assert.Equal(1200, Stat.gold);
        Assert.Equal("물고기 5", AquariumScript.instance.fishList.Single().SpecialName);
        Assert.Equal("1 / 10", TextOf("AquaCountText"));

        // The income is paid once: the flag drops to 0 and a second tap adds nothing.
        Do("tap AquaGoldButton");
        Assert.Equal(1200 + 5 * 150, Stat.gold);
        Assert.Equal(0, Stat.AquaGoldOn);
        Assert.Equal("0", TextOf("AquaGoldText"));
        Do("tap AquaGoldButton");
        Assert.Equal(1950, Stat.gold);
    }

    [Fact]
    public void AquariumListDropsFishPastItsCapacity()
    {
        Load("MenuScene");
        // Of the 12 fish added, opening the panel keeps the first 10, drops the later ones and
        // builds one row per fish.
        for (int i = 1; i <= 12; i++) AquariumScript.instance.fishList.Add(new SpecialFishs("물고기 " + i, i, 1, 1f, 1f, 0.5f));
        Do("tap AquariumButton");
        Assert.Equal(10, AquariumScript.instance.fishList.Count);
        Assert.Equal("물고기 10", AquariumScript.instance.fishList.Last().SpecialName);
        Assert.Equal("10 / 10", TextOf("AquaCountText"));
        Assert.Equal(10, Obj("AquaList").transform.childCount);
    }

    [Fact]
    public void RecordsPanelShowsTheBestRecords()
    {
        Load("MenuScene");
        Stat.recordPoint = 321;
        Stat.recordDom = 2;
        Stat.MaxMission = 4;
        Stat.recordMaxKind = 7;
        Stat.recordMaxLevel = 3;
        Stat.recordDay = 5;
        Do("tap RecordButton");
        // MaxMission 4 is shown as 3단계, and recordMaxKind 7 gives the fish name, 2100 gold and the
        // Fish/fish_7 sprite.
        Assert.Contains("피싱포인트  321점", TextOf("RecordText"));
        Assert.Contains("돔낚시성공  2마리", TextOf("RecordText"));
        Assert.EndsWith("미션성공  3단계", TextOf("RecordText"));
        Assert.Equal("물고기 7", TextOf("RecordFishName"));
        Assert.Equal("2100", TextOf("RecordFishGold"));
        Assert.Equal("5일차", TextOf("RecordDay"));
        Assert.Equal("Fish/fish_7", Get<Image>("RecordFishImage").sprite.name);
    }

    [Fact]
    public void RankingButtonReportsTheRecordAndShowsTheLeaderboard()
    {
        Load("MenuScene");
        // The wait lets sign-in finish first. The tap then reports recordPoint to LEADERBOARD_ID
        // on the Play Games platform, and the kept scores are printed.
        Do("wait 0.6");
        Stat.recordPoint = 4321;
        Do("tap RankingButton");
        Assert.Contains(4321L, PlayGamesPlatform.Instance.Scores["LEADERBOARD_ID"]);
        Assert.Contains("Leaderboard Good!", Output.ToString());
        Assert.Contains("4321", Output.ToString());
    }

    [Fact]
    public void AchievementsSetTheirFlagsOnceSignedIn()
    {
        Load("MenuScene");
        Do("wait 0.6");
        Assert.Contains("로그인 성공!", Output.ToString());
        GooglePlayServiceManager gpgs = GooglePlayServiceManager.instance;
        gpgs.Achievement_1();
        gpgs.Achievement_2();
        gpgs.Achievement_3();
        gpgs.Achievement_4();
        gpgs.Achievement_5();
        // Each achievement, once reported, stores 1 under its own PlayerPrefs key.
        for (int i = 1; i <= 5; i++) Assert.Equal(1, PlayerPrefs.GetInt("Achievement" + i));
    }

    [Fact]
    public void StoreCardsShowPriceAndCurrency()
    {
        Load("MenuScene");
        Do("tap StateButton");
        Assert.Equal("2000", TextOf("StoreCard2Price"));
        Assert.Equal("UI/money_2", Get<Image>("StoreCard2Money").sprite.name);
    }

    [Fact]
    public void GearIsWornAndCountsInTheTotals()
    {
        Load("MenuScene");
        Stat.BodyItem = 2;
        Stat.RodItem = 3;
        Stat.ShoesItem = 4;
        Stat.FishItem = 0;
        // The worn gear is read back from the boy's sprite meshes: slots 0, 8 and 12 hold the
        // body, rod and shoes, and FishItem 0 leaves slot 14 empty. The totals asserted are the
        // ones for this gear.
        Do("wait 0.02");
        Anima2D.SpriteMeshInstance[] parts = Obj("Boy").GetComponentsInChildren<Anima2D.SpriteMeshInstance>();
        Assert.Equal("Sprite Mesh/Body_2", parts[0].spriteMesh.name);
        Assert.Equal("Sprite Mesh/Rod_3", parts[8].spriteMesh.name);
        Assert.Equal("Sprite Mesh/Shoes_4", parts[12].spriteMesh.name);
        Assert.Null(parts[14].spriteMesh);
        Assert.Equal(30, Stat.bodyHealth);
        Assert.Equal(1 + 1 + 6, Stat.totalPower);
        Assert.Equal(2 + 0 + 3, Stat.totalLuck);
    }
}
