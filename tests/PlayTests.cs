/*
 * Plays the stage through GameTest's console commands: loading, casting and grading, combos, the
 * dog, walking, the end tally, cards, the boss, missions, the aquarium scene and saving. Set-ups
 * passed to Play go through the save into PlayScene, while later changes to Stat act directly.
 * Cast holds use GameTest's gauge constants with the fish buff pinned after the throw, and seed 7
 * keeps the random outcomes the same on every run.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class PlayTests : GameTest
{
    [Fact]
    public void PlayGoesThroughLoadingToTheStage()
    {
        Load("MenuScene");
        // One frame after PlayButton, the loading scene shows day 1, counted into recordDay, and a
        // tip.
        Do("tap PlayButton\nwait 0.04");
        Assert.Equal("LoadingScene", EngineLoop.SceneName);
        Assert.Equal(1, Stat.recordDay);
        Assert.Equal("1일차", TextOf("DayText"));
        Assert.NotEqual("", TextOf("TipText"));
        Do("wait 2");
        // The gauge is half full after 2 s (checked to one decimal place), and the stage opens by
        // 4.1 s with full health.
        Assert.Equal(0.5f, Get<UnityEngine.UI.Image>("LoadingGage").fillAmount, 1);
        Do("wait 2.1");
        Assert.Equal("PlayScene", EngineLoop.SceneName);
        Assert.Equal(100, Stat.currentHealth);
        Assert.Equal(1, Stat.MissionFish);
    }

    [Fact]
    public void ARoundIsGradedFailGreatOrPerfect()
    {
        Play();
        // A weak 39.6 gauge earns nothing but still lands one fish; each cast costs 10 health.
        Cast(Weak);
        Assert.Equal("39.6/300", Boy.PowText.text);
        Assert.Equal(0, Stat.point);
        Assert.Equal(1, Landed());
        Assert.Equal(100 - 5 - 5, Stat.currentHealth);

        // Landed counts add up across casts: a great earns 5 points, lands totalPower fish and
        // sets ChanceNum to 1.
        Cast(Great);
        Assert.Equal(5, Stat.point);
        Assert.Equal(1 + Stat.totalPower, Landed());
        Assert.Equal(1, Stat.ChanceNum);

        // Holding past maxgage resets the gauge to 0, so there are no points and one fish lands.
        Cast(TooLong);
        Assert.Equal("0.0/300", Boy.PowText.text);
        Assert.Equal(5, Stat.point);
        Assert.Equal(2 + Stat.totalPower, Landed());

        // A gauge of 316.8 counts as 300, a perfect worth 10 points; four casts give FishCount 4
        // and leave one Box.
        Cast(Capped);
        Assert.Equal("300.0/300", Boy.PowText.text);
        Assert.Equal(15, Stat.point);
        Assert.Equal(1, Stat.PerfectCount);
        Assert.Equal(4, Stat.FishCount);
        Assert.Single(GameObject.FindGameObjectsWithTag("Box"));
    }

    [Fact]
    public void EarlyPressMissesTheBite()
    {
        Play();
        // Pressing 0.6 s after the throw, long before the 2.6 s bite that Cast waits for, misses:
        // nothing lands, but the cast still counts and costs 10 health.
        Do("tap ShootButton\nwait 0.6\ndown FishingButton\nwait 1.2");
        Assert.Contains("미끼를 물지않았다!", Output.ToString());
        Assert.Equal(0, Landed());
        Assert.Equal(1, Stat.FishCount);
        Assert.Equal(90, Stat.currentHealth);
    }

    [Fact]
    public void PerfectsInARowMakeACombo_AndTheNextCastPaysTheBonus()
    {
        Play();
        // Two perfects in a row make a combo of 2, and the next throw pays 10 × _maxKind points
        // within 1.1 s.
        Cast(Perfect);
        Cast(Perfect, after: 2f);
        Assert.Equal(2, Boy.Combo);
        Assert.Equal(2, Stat.RewardCombo);
        Assert.Contains(EngineLoop.Objects, o => o.name == "Combo(Clone)");
        int max = Fishes._maxKind;
        int before = Stat.point;
        Do("tap ShootButton\nwait 1.1");
        Assert.Equal(before + 10 * max, Stat.point);
    }

    [Fact]
    public void LandedFishGiveGoldAndTheDogEatsThem()
    {
        // DogLevel is set through Play so it reaches the stage. The perfect with powerItem 4 lands
        // six fish, and within 15 s the dog eats all six, for 10 + _fishKind + 2 × 6 points.
        Play(s => s.DogLevel = 1);
        Assert.True(Obj("DogMask").activeSelf);
        Stat.powerItem = 4;
        Cast(Perfect, after: 3f);
        Assert.Contains(EngineLoop.Objects, o => o.name == "Gold(Clone)");
        Do("wait 15");
        Assert.Equal(6, Stat.RewardFishs);
        Assert.Equal(6, Get<DogController>("Dog").DogFishNum);
        Assert.Equal(0, Landed());
        Assert.Equal(10 + Fishes._fishKind + 2 * 6, Stat.point);
    }

    [Fact]
    public void NoDogBeforeOneIsBought()
    {
        Play();
        Assert.False(Obj("DogMask").activeSelf);
        Assert.False(Stat.DogON);
    }

    [Fact]
    public void WalkingPastTheLeftoversEndsWithNoneLeft()
    {
        Play();
        Cast(Perfect, after: 3f);
        Assert.True(Obj("WalkButton").activeSelf);
        // Walking for 6 s clears every Fishs and Box object, hides the button and ends on the Idle
        // trigger.
        Do("tap WalkButton\nwait 6");
        Assert.False(Stat.walking);
        Assert.Empty(GameObject.FindGameObjectsWithTag("Fishs"));
        Assert.Empty(GameObject.FindGameObjectsWithTag("Box"));
        Assert.False(Obj("WalkButton").activeSelf);
        Assert.Equal("Idle", Get<Animator>("Boy").lastTrigger);
    }

    [Theory]
    [InlineData("RewardGoldButton", 1)]
    [InlineData("RewardAdButton", 2)]
    public void StageEndsWhenHealthIsOutAndTheTallyPays(string button, int aquaGold)
    {
        Play();
        // With 5 health, one cast costing 10 ends the stage, and the reward panel appears between
        // 4.5 and 5.5 s after EndOk.
        Stat.currentHealth = 5;
        Cast(Great);
        Assert.True(Obj("EndPanel").activeSelf);
        Do("tap EndOkButton\nwait 4.5");
        Assert.False(Obj("RewardPanel").activeSelf);
        Do("wait 1");
        Assert.True(Obj("RewardPanel").activeSelf);
        // Gold must start at 0 for the balance to equal the payout: the gold button pays
        // bonusGold1 and sets AquaGoldOn to 1, and the ad pays bonusGold2 plus bonusGem and sets
        // it to 2.
        int gold = button == "RewardGoldButton" ? Stat.bonusGold1 : Stat.bonusGold2;
        int gem = button == "RewardGoldButton" ? 0 : Stat.bonusGem;
        Assert.True(gold > 0);
        Do("tap " + button + "\nwait 0.02");
        Assert.Equal("MenuScene", EngineLoop.SceneName);
        Assert.Equal(gold, Stat.gold);
        Assert.Equal(gem, Stat.gem);
        Assert.Equal(aquaGold, Stat.AquaGoldOn);
        Assert.Equal(gold.ToString(), TextOf("GoldLabel"));
    }

    [Fact]
    public void LuckyCatchGivesACard_ItemsOrTheAquarium()
    {
        Play();
        // ChanceNum 100 makes the perfect a lucky catch; timeScale is back at 1, and saving stores
        // the card's kind.
        Stat.ChanceNum = 100;
        Cast(Perfect, after: 6f);
        Assert.True(Obj("FishCard").activeSelf);
        Assert.Equal(1, Stat.RewardSpecial);
        Assert.Equal(1f, Time.timeScale);
        int kind = Fishes.CardKind;
        Assert.Equal("Rating " + kind, TextOf("CardKind"));
        Do("tap CardSaveButton");
        Assert.False(Obj("FishCard").activeSelf);
        Assert.Equal(kind, AquariumScript.instance.fishList.Single().SpecialKind);

        Stat.ChanceNum = 100;
        Cast(Perfect, after: 6f);
        int kind2 = Fishes.CardKind;
        // The item choice gives twice the card's kind in both power and technic items.
        Do("tap CardItemButton");
        Assert.Equal(kind2 * 2, Stat.powerItem);
        Assert.Equal(kind2 * 2, Stat.technicItem);

        // One saved fish plus nine more fill the aquarium to 10, so saving is refused, the card
        // stays open and a message is printed.
        for (int i = 0; i < 9; i++) AquariumScript.instance.fishList.Add(new SpecialFishs("물고기 1", 1, 1, 1f, 1f, 0.5f));
        Stat.ChanceNum = 100;
        Cast(Perfect, after: 6f);
        Do("tap CardSaveButton");
        Assert.True(Obj("FishCard").activeSelf);
        Assert.Equal(10, AquariumScript.instance.fishList.Count);
        Assert.Contains("수족관이 꽉차서", Output.ToString());
    }

    [Fact]
    public void BossComesWithAFullMeter_IsCaughtWithAPerfect()
    {
        Play();
        BossFishSct boss = BossFishSct.instance;
        // A full meter switches to boss mode within a frame; the throw sets FishBuff to 10 and a
        // boss kind from 46 to 49.
        boss.currentBoss = 100;
        Do("wait 0.02");
        Assert.Equal(1, boss.BossMode);
        Assert.True(Obj("BossTimeText").activeSelf);
        Do("tap ShootButton\nwait 2.6");
        Assert.Equal(10, Stat.FishBuff);
        Assert.InRange(boss._BossKind, 46, 49);
        Do("down FishingButton\nwait 0.1");
        // Forcing the gauge to 290 mid-hold makes the release catch the boss: the meter empties,
        // and the card shows BossKind one above _BossKind with a level over 100.
        Stat.gage = 290;
        Do("up FishingButton\nwait 6");
        Assert.Equal(2, boss.BossMode);
        Assert.Equal(0, boss.currentBoss);
        Assert.True(Obj("BossCard").activeSelf);
        Assert.Equal(boss._BossKind + 1, Fishes.BossKind);
        Assert.True(Fishes.BossRevel > 100);
        Do("tap BossCardSaveButton");
        Assert.Equal(Fishes.BossKind, AquariumScript.instance.fishList.Single().SpecialKind);

        Do("tap ShootButton\nwait 0.6");
        Assert.Equal(0, boss.BossMode);
    }

    [Fact]
    public void BossIsLostWhenTheTimerRunsOut()
    {
        Play();
        BossFishSct.instance.currentBoss = 150;
        // A meter of 150 also starts the boss. After an 11.5 s hold the gauge is under 100 and the
        // boss is still on; 2.5 s more lets it escape, which resets the combo and lands nothing.
        Do("wait 0.02\ntap ShootButton\nwait 2.6\ndown FishingButton\nwait 11.5");
        Assert.Equal(1, BossFishSct.instance.BossMode);
        Assert.True(Stat.gage < 100);
        Do("wait 1\nwait 1.5");
        Assert.Contains("보스가 도망쳤다", Output.ToString());
        Assert.Equal(2, BossFishSct.instance.BossMode);
        Assert.Equal(0, Boy.Combo);
        Assert.Equal(1, Stat.FishCount);
        Assert.Equal(0, Landed());
    }

    [Fact]
    public void TheTwentiethTargetFishClearsTheMission()
    {
        Play();
        // From 19, one perfect with powerItem 10 reaches 20 target fish, clears mission 1 and
        // resets MissionFish.
        Stat.MissionCount = 19;
        Stat.powerItem = 10;
        Cast(Perfect, after: 3f);
        Assert.True(Stat.MissionCount >= 20);
        Assert.Equal(2, Stat.CurrentMission);
        Assert.Equal(2, Stat.MaxMission);
        Assert.Equal(0, Stat.MissionFish);
        Assert.Contains("미션 1 클리어", Output.ToString());
    }

    [Fact]
    public void ABetterRodCastsMoreFish()
    {
        Play(s => s.RodItem = 2);
        Cast(Perfect);
        // RodItem 2, carried through the save, makes one perfect land 1 + 1 + 4 fish.
        Assert.Equal(1 + 1 + 4, Landed());
    }

    [Fact]
    public void AquariumSceneSwimsOneFishPerAquariumFish()
    {
        Load("MenuScene");
        AquariumScript.instance.fishList.Add(new SpecialFishs("물고기 3", 3, 1, 1f, 1f, 0.4f));
        AquariumScript.instance.fishList.Add(new SpecialFishs("물고기 9", 9, 2, 1f, 1f, 1.6f));
        Do("tap AquaSceneButton");
        Assert.Equal("AquariumScene", EngineLoop.SceneName);
        Do("wait 0.3");
        // One AquaFish spawns per list entry, in order; the second shows fish_9 at x scale 0.8 for
        // the 1.6 scale given.
        GameObject[] swimming = EngineLoop.Objects.Where(o => o.name == "AquaFish(Clone)").ToArray();
        Assert.Equal(2, swimming.Length);
        Assert.Equal("Fish/fish_9", swimming[1].GetComponentInChildren<SpriteRenderer>().sprite.name);
        Assert.Equal(0.8f, swimming[1].transform.localScale.x, 3);
        float x = swimming[0].transform.position.x;
        Do("wait 3.5");
        Assert.NotEqual(x, swimming[0].transform.position.x);
        Assert.Contains(EngineLoop.Objects, o => o.name == "Bubble(Clone)");
        Do("tap ExitButton");
        Assert.Equal("MenuScene", EngineLoop.SceneName);
    }

    [Fact]
    public void ProgressAndSettingsAreBackAfterANewStart_AndFileDeleteRemovesTheSave()
    {
        Load("MenuScene");
        Stat.gold = 777;
        Stat.level = 4;
        Stat.recordPoint = 99;
        Stat.SoundOn = 1;
        Stat.AquaGoldOn = 2;
        AquariumScript.instance.fishList.Add(new SpecialFishs("물고기 6", 6, 2, 3.5f, 1.25f, 0.6f));
        // The wait lets the menu save. Program.Start then reloads from the same data folder, so
        // the values and the fish must come back.
        Do("wait 0.04");

        Program.Start();
        Assert.Equal(777, Stat.gold);
        Assert.Equal(4, Stat.level);
        Assert.Equal(99, Stat.recordPoint);
        Assert.Equal(1, Stat.SoundOn);
        Assert.Equal(2, Stat.AquaGoldOn);
        SpecialFishs fish = AquariumScript.instance.fishList.Single();
        Assert.Equal(("물고기 6", 6, 2, 3.5f, 0.6f), (fish.SpecialName, fish.SpecialKind, fish.SpecialRevel, fish.SpecialKg, fish.SpecialScale));

        Obj("GameManager").GetComponent<DataSave>().FileDelete();
        Assert.False(File.Exists(Application.persistentDataPath + "/SaveFile.dat"));
    }
}
