using System.Linq;
using Xunit;

public class RuleTests : GameTest
{
    [Fact]
    public void ChanceBoxSetsHowManyFishAndRolls()
    {
        Play();
        Stat.technicItem = 3;
        // The input script taps the shoot button, waits, then holds the fishing button before any
        // cast is scored.
        Do("tap ShootButton\nwait 0.6\ndown FishingButton\nwait 1.2");
        Assert.Equal((0, 0), (Fishes._power, Fishes._technic));
        Cast(Weak);
        // Counts add up across casts: Weak gives (1, 2), then Great brings the totals to (2, 6).
        Assert.Equal((1, 2), (Fishes._power, Fishes._technic));
        Cast(Great);
        Assert.Equal((2, 6), (Fishes._power, Fishes._technic));
        Assert.Equal(3, Stat.RewardFishs);
    }

    [Fact]
    public void SpecialCatchesAreCountedAndPayFishMoney()
    {
        Play();
        Stat.powerItem = 40;
        Stat.technicItem = 40;
        // Both items at 40 and a Perfect cast with a 4-second wait should land 42 fish, so at
        // least one special kind shows up.
        Cast(Perfect, after: 4f);
        int[] kinds = Fishes.FishObject.GetComponentsInChildren<FishStat>().Select(f => f.FishKind).ToArray();
        int dom = kinds.Count(k => new[] { 8, 10, 21, 25, 32 }.Contains(k));
        int shark = kinds.Count(k => new[] { 11, 20, 29, 34, 35, 44 }.Contains(k));
        int whale = kinds.Count(k => new[] { 16, 19, 24, 26, 28, 33, 36 }.Contains(k));
        Assert.Equal(42, kinds.Length);
        Assert.True(dom + shark + whale > 0);
        Assert.True(kinds.All(k => k <= 46));
        Assert.Equal((dom, shark, whale), (Fishes.DomCount, Fishes.SharkCount, Fishes.WhaleCount));
        // Fish money weighs each kind group as 1, 2 and 3, so two dom and one whale give 2 + 3 =
        // 5.
        Assert.Equal(dom + 2 * shark + 3 * whale, Stat.FishMoney);
        Assert.Equal(kinds.Sum(), Fishes._fishKind);
        Assert.Equal(kinds.Max(), Fishes._maxKind);
        Assert.Equal("Rating " + kinds.Sum(), TextOf("FishNumText"));
    }

    [Fact]
    public void TallyPaysByTheFormulasAndKeepsOnlyBetterRecords()
    {
        Play();
        Stat.point = 2500;
        Stat.RewardFishs = 30;
        Stat.RewardSpecial = 2;
        Stat.PerfectCount = 6;
        Stat.FishCount = 24;
        Stat.RatingCount = 24 * 250;
        Stat.RewardCombo = 3;
        Stat.recordFishs = 50;
        Fishes.DomCount = 4;
        Boy.StageEndHan();
        // 6 perfects out of 24 fish give the 25.00% rate.
        Assert.Equal("퍼펙트확률 25.00%", TextOf("RewardPercent"));
        Assert.Equal("+250골드", TextOf("BonusPercent"));
        Assert.Equal("+500골드", TextOf("BonusRank"));
        // The gold total adds six parts; 250 and 500 match the percent and rank bonus texts.
        int gold = 5000 + 300 + 1000 + 250 + 1500 + 500;
        Assert.Equal(gold, Stat.bonusGold1);
        Assert.Equal(gold * 5, Stat.bonusGold2);
        Assert.Equal(250, Stat.bonusGem);
        Assert.Equal("골드 " + gold + "\n받기", TextOf("RewardGold1"));
        // Fish records stay at 50 because this run's 30 is lower, while point, special, combo and
        // dom take the new higher values.
        Assert.Equal((2500, 50, 2, 3, 4), (Stat.recordPoint, Stat.recordFishs, Stat.recordSpecial, Stat.recordCombo, Stat.recordDom));

        Stat.point = 1999;
        // A lower point of 1999 lowers the gem bonus but must not overwrite the 2500 point record.
        Boy.StageEndHan();
        Assert.Equal(200, Stat.bonusGem);
        Assert.Equal(2500, Stat.recordPoint);
    }

    [Fact]
    public void CriticalModeTurnsOnWhenTheMeterIsFullAndOffWhenItIsSpent()
    {
        Play();
        Stat.criGage = 90;
        Cast(Perfect);
        Assert.Equal(100, Stat.criGage);
        Assert.True(Stat.CriMode);
        Assert.Equal(1f, Get<UnityEngine.UI.Image>("CriGage").fillAmount);

        // While critical mode is on, the next cast should pay 10 per unit of the highest fish kind
        // plus 10.
        int points = Stat.point + 10 * Fishes._maxKind;
        Cast(Great);
        Assert.Equal(points + 10, Stat.point);
        Assert.Equal(0, Stat.criGage);
        Assert.False(Stat.CriMode);
    }

    [Fact]
    public void BuffsChangeHealthGaugeSpeedAndPoints()
    {
        Play();
        Cast(Weak, buff: 2);
        // Under buff 2 a Weak cast costs 5, 20 and 5 health, leaving 70.
        Assert.Equal(100 - 5 - 20 - 5, Stat.currentHealth);

        Cast(Perfect, buff: 5);
        Assert.Equal(70 + 10 - 5, Stat.currentHealth);

        Cast(Great, buff: 7);
        Assert.Equal("70.2/300", Boy.PowText.text);
        Cast(Weak, buff: 9);
        Assert.Equal("52.8/300", Boy.PowText.text);

        int points = Stat.point;
        Cast(Perfect, buff: 3);
        Assert.Equal(points + 10 + 15, Stat.point);

        int gold = Stat.gold;
        Cast(Perfect, buff: 4);
        Assert.Equal(gold + 50 * Stat.totalPower, Stat.gold);

        int fish = Stat.RewardFishs;
        Cast(Perfect, buff: 6);
        Assert.Equal(fish + Stat.totalPower + 5, Stat.RewardFishs);
        // After buff 6 has paid out, the power skill is back at 0.
        Assert.Equal(0, Stat.powerSkill);
    }
}
