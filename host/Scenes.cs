/*
 * Builds every scene in code: Register hands EngineLoop one builder method per scene name. Each
 * builder first adds the GameManager object, then a Canvas root, then the game's script
 * components, filling their public fields with newly made children and wiring button clicks and
 * toggle changes to their methods. Template objects are passed to EngineLoop.Prefab for the
 * scripts to instantiate. Object names and tags matter beyond display: Program finds buttons by
 * name, and GameController finds PointText by name and moves objects tagged Fishs and Box.
 */
using System;
using System.Linq;
using Anima2D;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// The editor's part: builds each scene's objects from the game's classes, fills the fields the
/// scripts read, wires the buttons and the animation events. Placeholder art and fish names.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// AudioManager.PlaySound compares the requested name with each loaded clip's name, so these
    /// strings are both the Resources paths and the names scripts must pass to PlaySound.
    /// </summary>
    static readonly string[] Clips = { "buttonsound1", "buttonsound2", "buttonsound3", "buttonsound4", "buttonsound5",
        "failsound", "greatsound", "perfectsound", "coinsound1", "coinsound2", "coinsound3", "coinsound4",
        "cardsound1", "chancesound", "clapping1", "clapping2", "itemsound1" };

    /// <summary>
    /// Ten descriptions, one per buff; PlayScene hands this array to GameController.texts alongside
    /// the buff_1 to buff_10 sprites in the same order, so buff 3's text and icon both sit at index
    /// 2.
    /// </summary>
    static readonly string[] BuffTexts = {
        "행운: 더 좋은 물고기가 잘 잡힌다",
        "잡식성: 실패하면 체력이 20 줄어든다",
        "미식가: 게이지만큼 포인트를 더 받는다",
        "머니낚시: 퍼펙트 물고기마다 50골드",
        "회복: 퍼펙트마다 체력 10 회복",
        "괴력: 퍼펙트면 물고기 5마리 더",
        "느긋함: 게이지가 천천히 오른다",
        "맑음: 특별한 효과가 없다",
        "조급함: 게이지가 빨리 오른다",
        "보스: 게이지가 거의 오르지 않는다" };

    /// <summary>
    /// Loading-screen hints handed to LoadingScript.Tip.
    /// </summary>
    static readonly string[] Tips = {
        "퍼펙트를 연속으로 성공하면 콤보 보너스를 받아요.",
        "찬스가 뜨면 대박 물고기를 잡을 수 있어요.",
        "강아지는 바닥에 떨어진 물고기를 먹고 포인트를 줘요.",
        "수족관 레벨을 올리면 물고기를 더 넣을 수 있어요." };

    public static void Register()
    {
        EngineLoop.RegisterScene("TitleScene", TitleScene);
        EngineLoop.RegisterScene("MenuScene", MenuScene);
        EngineLoop.RegisterScene("LoadingScene", LoadingScene);
        EngineLoop.RegisterScene("PlayScene", PlayScene);
        EngineLoop.RegisterScene("AquariumScene", AquariumScene);
    }

    // ---- building blocks ----

    static GameObject Make(string name, Transform parent, params Type[] components)
    {
        GameObject go = new GameObject(name, components);
        // With a null parent the object stays at the root of the scene.
        if (parent != null) go.transform.SetParent(parent);
        return go;
    }

    static T Make<T>(string name, Transform parent) where T : Component
    {
        return Make(name, parent, typeof(T)).GetComponent<T>();
    }

    static Text Label(string name, Transform parent, string text = "")
    {
        Text t = Make<Text>(name, parent);
        t.text = text;
        return t;
    }

    static TextMeshProUGUI Tmp(string name, Transform parent)
    {
        return Make<TextMeshProUGUI>(name, parent);
    }

    static GameObject Btn(string name, Transform parent, UnityAction click, string label = null)
    {
        Button b = Make<Button>(name, parent);
        b.onClick.AddListener(click);
        // A non-null label adds a Text child named after the button plus Label, which Show then
        // prints on its own line with that text.
        if (label != null) Label(name + "Label", b.transform, label);
        return b.gameObject;
    }

    static Image Gauge(string name, Transform parent, float fill)
    {
        Image image = Make<Image>(name, parent);
        // Show prints an image's fill as a percentage only when its name ends in Gage, as
        // LoadingGage, HealthGage and CriGage do.
        image.fillAmount = fill;
        return image;
    }

    static Sprite Art(string path)
    {
        return Resources.Load<Sprite>(path);
    }

    static GameObject Popup(string name, string text = null)
    {
        GameObject go = Make(name, null, typeof(FishPrefabCtl));
        // The text child is made whenever text is not null, so the Combo popup gets an empty
        // TextMeshPro while Coin, passed nothing, gets none.
        if (text != null) Make<TextMeshPro>(name + "Text", go.transform).text = text;
        return go;
    }

    // Every scene starts with the GameManager: stats, aquarium, save and sound.
    static void GameManager()
    {
        GameObject gm = Make("GameManager", null, typeof(BoyStat));
        GameObject msg = Make("Message", null, typeof(RectTransform));
        // The message template: AquariumScript.message instantiates it and writes into its
        // FloatingText's text, so the Text child must be assigned before the prefab is made.
        FloatingText floating = msg.AddComponent<FloatingText>();
        floating.destroyTime = 2f;
        floating.text = Label("MessageText", msg.transform);
        gm.AddComponent<AquariumScript>().MessagePrefab = EngineLoop.Prefab(msg);
        gm.AddComponent<DataSave>();
        gm.AddComponent<AudioSource>();
        // Clips load in the order of the Clips array; PlaySound searches them by name.
        gm.AddComponent<AudioManager>().clips = Clips.Select(c => Resources.Load<AudioClip>(c)).ToArray();
    }

    static AudioSource Music(string clip)
    {
        // The object is named after its clip; scenes keep its GameObject as their background
        // music.
        AudioSource source = Make<AudioSource>(clip, null);
        source.clip = Resources.Load<AudioClip>(clip);
        return source;
    }

    // The fish of ratings 1 to 50, as prefabs.
    static GameObject[] FishPrefabs()
    {
        // One gold popup prefab is shared by all fifty fish.
        GameObject gold = EngineLoop.Prefab(Popup("Gold", "+골드"));
        GameObject[] fishes = new GameObject[50];
        // Rating kind goes to index kind-1, so fishes[0] is Fish1 and fishes[49] is Fish50.
        for (int kind = 1; kind <= 50; kind++)
        {
            GameObject fish = Make("Fish" + kind, null, typeof(SpriteRenderer), typeof(Rigidbody2D), typeof(Collider2D), typeof(FishStat), typeof(FishController));
            // GameController slides objects with this tag off screen during a walk and destroys
            // them past x 10.
            fish.tag = "Fishs";
            fish.GetComponent<SpriteRenderer>().sprite = Art("Fish/fish_" + kind);
            fish.GetComponent<Rigidbody2D>().mass = 2f;
            fish.GetComponent<Collider2D>().size = new Vector2(0.5f, 0.5f);
            FishStat stat = fish.GetComponent<FishStat>();
            stat.FishName = "물고기 " + kind;
            stat.FishKind = kind;
            // Stats grow linearly with the rating: kind 10 gives 5 kg, size 1 and scale 0.4; kind
            // 50 gives 25 kg, size 5 and scale 1.2.
            stat.FishKg = kind * 0.5f;
            stat.FishSize = kind * 0.1f;
            stat.FishScale = 0.2f + kind * 0.02f;
            fish.GetComponent<FishController>().GoldPrefab = gold;
            fishes[kind - 1] = EngineLoop.Prefab(fish);
        }
        return fishes;
    }

    // The boy with his 15 sprite-mesh parts, in the order the scripts index them.
    static GameObject MakeBoy()
    {
        GameObject boy = Make("Boy", null, typeof(Animator));
        // Inserting a part anywhere but the end would shift the index of every later part.
        string[] parts = { "Body", "Neck", "Cap", "Face", "ArmL", "HandL", "ArmR", "HandR", "Rod", "LegL", "ShoeL", "LegR", "ShoeR", "Line", "HeldFish" };
        foreach (string part in parts) Make<SpriteMeshInstance>(part, boy.transform);
        return boy;
    }

    // A Boy that only lends its FishGenerator's prefabs, as on the menu and aquarium screens.
    static GameObject FishHolder(GameObject boy)
    {
        FishGenerator generator = boy.AddComponent<FishGenerator>();
        generator.FishPrefab = FishPrefabs();
        generator.enabled = false;
        return boy;
    }

    // ---- scenes ----

    static void TitleScene()
    {
        GameManager();
        Transform ui = Make("Canvas", null).transform;
        TitleScript title = Make<TitleScript>("TitleScript", null);
        title.TitlePanel = Make("TitlePanel", ui, typeof(Animator));
        // TitleText sits under TitlePanel, so deactivating the panel hides the title too.
        Label("TitleText", title.TitlePanel.transform, "바다낚시 소년");
        // The button's click runs title.StartBotton, and the button object itself is stored back
        // in title.startBotton so the script can reach it.
        title.startBotton = Btn("StartButton", ui, title.StartBotton, "시작");
    }

    static void MenuScene()
    {
        GameManager();
        Transform ui = Make("Canvas", null).transform;
        MenuScripts menu = Make<MenuScripts>("MenuScripts", null);
        ButtonScripts bs = Make<ButtonScripts>("ButtonScripts", null);
        Make<GooglePlayServiceManager>("GooglePlayServiceManager", null);

        // The menu boy lends fish prefabs and also carries EyeScript and BoyItem.
        GameObject boy = FishHolder(MakeBoy());
        boy.AddComponent<EyeScript>();
        boy.AddComponent<BoyItem>();
        bs.Boy = boy;

        menu.levelText = Tmp("LevelText", ui);
        menu.goldLabel = Label("GoldLabel", ui);
        menu.gemLabel = Label("GemLabel", ui);
        menu.MenuBgm = Music("menubgm").gameObject;

        // These object names are what the tap command takes.
        Btn("PlayButton", ui, bs.PlayScene, "낚시하기");
        Btn("ScrollButton", ui, bs.ScrollOn, "강화");
        Btn("StateButton", ui, bs.StateOn, "상점");
        Btn("AquariumButton", ui, bs.AquariumOn, "수족관 목록");
        Btn("AquaSceneButton", ui, bs.AquariumViewBt, "수족관 보기");
        Btn("OptionButton", ui, bs.OptionOnBt, "설정");
        Btn("RecordButton", ui, bs.RecordOnBt, "기록");
        Btn("RankingButton", ui, bs.RankingButtonOn, "랭킹");
        Btn("EndButton", ui, bs.EndViewOn, "종료");
        bs.effectAni = Make("AquaGoldEffect", ui, typeof(Animator));

        // 강화
        Transform scroll = (bs.ScrollView = Make("ScrollView", ui)).transform;
        Btn("ScrollCloseButton", scroll, bs.ScrollOut, "닫기");
        // No label argument here: the level and cost labels become the button's children and are
        // handed to MenuScripts as fields.
        Transform boyUp = Btn("BoyLevelUpButton", scroll, bs.BoyLevelUp).transform;
        menu.boylevelLabel = Tmp("BoyLevelLabel", boyUp);
        menu.boylevelgold = Label("BoyLevelGold", boyUp);
        Transform aquaUp = Btn("AquaLevelUpButton", scroll, bs.AquaLevelUp).transform;
        menu.aqualevelLabel = Tmp("AquaLevelLabel", aquaUp);
        menu.aqualevelgold = Label("AquaLevelGem", aquaUp);
        // Unlike the other level buttons, the dog's button is kept on ButtonScripts as
        // DogButtonObj, next to the buy button kept as DogOffObj.
        bs.DogButtonObj = Btn("DogLevelUpButton", scroll, bs.DogLevelUp);
        menu.doglevelLabel = Tmp("DogLevelLabel", bs.DogButtonObj.transform);
        menu.doglevelgold = Label("DogLevelGold", bs.DogButtonObj.transform);
        bs.DogOffObj = Btn("DogBuyButton", scroll, bs.DogBuy, "강아지 구매 5000골드");
        bs.DogMemoText = Label("DogMemo", scroll);
        Transform boss1 = Btn("BossItem1Button", scroll, bs.LevelButton4).transform;
        menu.BossLevel1Label = Tmp("BossItem1Label", boss1);
        menu.BossLevel1gem = Label("BossItem1Gold", boss1);
        Transform boss2 = Btn("BossItem2Button", scroll, bs.LevelButton5).transform;
        menu.BossLevel2Label = Tmp("BossItem2Label", boss2);
        menu.BossLevel2gem = Label("BossItem2Gold", boss2);

        // 상점
        Transform state = (bs.StateView = Make("StateView", ui)).transform;
        Btn("StateCloseButton", state, bs.StateOut, "닫기");
        // money_1 to money_5 land at indices 0 to 4.
        Sprite[] money = Enumerable.Range(1, 5).Select(i => Art("UI/money_" + i)).ToArray();
        for (int i = 1; i <= 3; i++)
        {
            StoreCard card = Make<StoreCard>("StoreCard" + i, state);
            card.ItemMoneyNum = i;
            // Card i has ItemMoneyNum i and costs i times 1000, so card 2 costs 2000.
            card.ItemPrice = i * 1000;
            card.MoneyFormat = money;
            card.MoneySprite = Make<Image>("StoreCard" + i + "Money", card.transform);
            card.MoneyText = Tmp("StoreCard" + i + "Price", card.transform);
        }

        // 수족관 목록
        Transform aqua = (bs.AquariumView = Make("AquariumView", ui)).transform;
        Btn("AquariumCloseButton", aqua, bs.AquariumOut, "닫기");
        Btn("AquaGoldButton", aqua, bs.AquaGoldOn, "수익 받기");
        bs.AquaTrans = Make("AquaList", aqua).transform;
        bs.CountText = Label("EmptyText", aqua, "수족관이 비어 있습니다").gameObject;
        bs.kindText = Label("AquaKindText", aqua);
        bs.countText = Label("AquaCountText", aqua);
        bs.aquaText = Label("AquaLevelText", aqua);
        bs.goldText = Label("AquaGoldText", aqua);
        // The special-fish entry is built without a parent and turned into a prefab for
        // ButtonScripts.
        GameObject special = Make("SpecialFish", null, typeof(Button));
        Make<Image>("SpecialFishImage", special.transform);
        Label("SpecialFishName", special.transform);
        Tmp("SpecialFishInfo", special.transform);
        bs.SpecialFish = EngineLoop.Prefab(special);
        // The sell panel is a child of AquariumView, so it is hidden whenever that view is.
        Transform sell = (bs.DeletPanel = Make("SellPanel", aqua)).transform;
        bs._FishText = Label("SellText", sell);
        bs._FishName = Label("SellFishName", sell);
        bs._FishImage = Make<Image>("SellFishImage", sell);
        Btn("SellOkButton", sell, bs.ClickOk, "판매");
        Btn("SellNoButton", sell, bs.ClickNo, "취소");

        // 설정
        Transform option = (bs.OptionView = Make("OptionView", ui)).transform;
        Btn("OptionCloseButton", option, bs.OptionOffBt, "닫기");
        ToggleGroup swing = Make<ToggleGroup>("SwingGroup", option);
        ToggleGroup sound = Make<ToggleGroup>("SoundGroup", option);
        // Each pair shares a ToggleGroup and one handler; the handler is passed the toggle that
        // changed rather than its new value.
        menu.SwingOn = OptionToggle("SwingOnToggle", swing, bs.SwingToggle);
        menu.SwingOff = OptionToggle("SwingOffToggle", swing, bs.SwingToggle);
        menu.SoundOn = OptionToggle("SoundOnToggle", sound, bs.SoundToggle);
        menu.SoundOff = OptionToggle("SoundOffToggle", sound, bs.SoundToggle);

        // 기록
        Transform record = (bs.RecordView = Make("RecordView", ui)).transform;
        Btn("RecordCloseButton", record, bs.RecordOffBt, "닫기");
        bs.RecordText = Label("RecordText", record);
        bs.FishImage = Make<Image>("RecordFishImage", record);
        bs.FName = Label("RecordFishName", record);
        bs.StatText = Label("RecordStat", record);
        bs.FishGold = Tmp("RecordFishGold", record);
        bs.DayText = Label("RecordDay", record);

        // 종료
        Transform end = (bs.EndView = Make("EndView", ui)).transform;
        Label("EndText", end, "낚시를 그만할까요?");
        Btn("EndOkButton", end, bs.EndFishing, "예");
        Btn("EndNoButton", end, bs.EndViewOff, "아니오");
        // Only EndView is deactivated here, so its two buttons cannot be tapped or shown until it
        // is activated again.
        bs.EndView.SetActive(false);
    }

    static GameObject OptionToggle(string name, ToggleGroup group, Action<Toggle> changed)
    {
        Toggle toggle = Make<Toggle>(name, group.transform);
        toggle.group = group;
        // The bool from onValueChanged is dropped; the lambda captures toggle and passes it
        // instead.
        toggle.onValueChanged.AddListener(on => changed(toggle));
        return toggle.gameObject;
    }

    static void LoadingScene()
    {
        GameManager();
        Transform ui = Make("Canvas", null).transform;
        LoadingScript loading = Make<LoadingScript>("LoadingScript", null);
        loading.Tip = Tips;
        loading.TipText = Label("TipText", ui);
        // The loading boy is a bare MakeBoy result: parts and Animator but no FishGenerator.
        loading.Boy = MakeBoy();
        loading.LoadingImage = Gauge("LoadingGage", ui, 0f);
        loading.LoadingBgm = Music("loadingbgm").gameObject;
        loading.DayText = Label("DayText", ui);
    }

    static void PlayScene()
    {
        GameManager();
        Transform ui = Make("Canvas", null).transform;

        GameObject ground = Make("Ground", null, typeof(Collider2D));
        ground.tag = "ground";
        // The ground lies at y -3 and is 60 wide, spanning the boy at x 3 and the dog at x -3.
        ground.transform.position = new Vector3(0, -3, 0);
        ground.GetComponent<Collider2D>().size = new Vector2(60, 1);

        // The name PointText must stay: GameController.Start finds this label by it and writes the
        // score into it every frame.
        Text point = Label("PointText", ui, "0");
        Make<Animator>("PointAni", point.transform);

        GameObject boy = MakeBoy();
        boy.transform.position = new Vector3(3, -1.5f, 0);
        Animator animator = boy.GetComponent<Animator>();
        // Each event names a clip, a point in it and the method to call; Up fires UPShoot at 0.3
        // and EneblePowbar at 1.
        animator.AddEvent("Shoot", 0.5f, "EnebleShoot");
        animator.AddEvent("Up", 0.3f, "UPShoot");
        animator.AddEvent("Up", 1f, "EneblePowbar");
        BoyController bc = boy.AddComponent<BoyController>();
        FishGenerator fg = boy.AddComponent<FishGenerator>();
        // BoyItem must be on this object: GameController.Start reads its BodyStat through gc.Boy.
        boy.AddComponent<BoyItem>();
        bc.boy = boy;

        GameController gc = Make<GameController>("GameController", null);
        gc.Boy = boy;
        gc.sprites = Enumerable.Range(1, 10).Select(i => Art("Buff/buff_" + i)).ToArray();
        gc.texts = BuffTexts;
        // Health starts full and the critical gauge empty; GameController updates both.
        gc.HealthGage = Gauge("HealthGage", ui, 1f);
        gc.CriGage = Gauge("CriGage", ui, 0f);

        // BossFishSct shows TimeText while BossMode is 1 and fires BossOnTrigger on BossAni, hence
        // BossAni's Animator.
        BossFishSct boss = Make<BossFishSct>("BossFish", null);
        boss.TimeText = Tmp("BossTimeText", ui).gameObject;
        boss.BossAni = Make("BossAni", ui, typeof(Animator));

        // 강아지
        GameObject dogMask = Make("DogMask", null);
        GameObject dog = Make("Dog", dogMask.transform, typeof(Animator), typeof(Collider2D), typeof(DogController));
        dog.transform.position = new Vector3(-3, -2.25f, 0);
        dog.GetComponent<Collider2D>().isTrigger = true;
        dog.GetComponent<Collider2D>().size = new Vector2(1.5f, 1.5f);
        dog.GetComponent<Animator>().AddEvent("Atk_Trigger", 0.2f, "AtkOkMethod");
        dog.GetComponent<Animator>().AddEvent("Atk_Trigger", 0.5f, "DogAtkMethod");
        gc.Dog = dogMask;

        // 낚시 버튼
        bc.ShootBt = Btn("ShootButton", ui, bc.ShootButton, "던지기");
        // Fishing is held down, so this is a PointerEvents rather than a Button: the down and up
        // commands drive it, and tap cannot find it.
        PointerEvents fishing = Make<PointerEvents>("FishingButton", ui);
        fishing.down.AddListener(bc.FishingDownButton);
        fishing.up.AddListener(bc.FishingUpButton);
        bc.FishingBt = fishing.gameObject;
        bc.WalkBt = Btn("WalkButton", ui, bc.WalkingButton, "걷기");

        bc.Powerbar = Make("Powerbar", ui);
        bc.PowText = Tmp("PowText", ui);
        bc.BuffImage = Make<Image>("BuffImage", ui);
        bc.BuffText = Label("BuffText", ui);
        bc.ChanceImage = Make("ChanceImage", ui, typeof(Animator));
        Label("ChanceText", bc.ChanceImage.transform, "찬스!");
        bc.BossAniImage = Make("BossAniImage", ui, typeof(Animator));
        Label("BossAniText", bc.BossAniImage.transform, "보스 출현!");
        bc.FeelAni = Make("FeelAni", ui);
        Make<Animator>("FeelMark", bc.FeelAni.transform);

        bc.PointPrefab = EngineLoop.Prefab(Popup("Coin"));
        // Tagged Box so that GameController's walk moves and clears boxes like fish.
        GameObject box = Make("Box", null, typeof(Rigidbody2D), typeof(Collider2D));
        box.tag = "Box";
        box.GetComponent<Collider2D>().size = new Vector2(0.6f, 0.6f);
        bc.boxPrefab = EngineLoop.Prefab(box);
        bc.PerfectPrefab = EngineLoop.Prefab(Popup("Perfect", "PERFECT"));
        bc.GreatPrefab = EngineLoop.Prefab(Popup("Great", "GREAT"));
        bc.FailPrefab = EngineLoop.Prefab(Popup("Fail", "FAIL"));
        bc.ComboPrefab = EngineLoop.Prefab(Popup("Combo", ""));

        // 스테이지 종료와 보상 집계
        Transform endPanel = (bc.EndPanel = Make("EndPanel", ui)).transform;
        Label("EndPanelText", endPanel, "체력이 다했습니다. 오늘의 낚시 끝!");
        // Same name as the menu's EndOkButton, but each belongs to its own scene.
        Btn("EndOkButton", endPanel, bc.RewardPanel, "확인");
        Transform reward = (bc.rewardPanel = Make("RewardPanel", ui)).transform;
        bc.rewardPoint = Label("RewardPoint", reward);
        bc.bonusPoint = Label("BonusPoint", reward);
        bc.rewardFishs = Label("RewardFishs", reward);
        bc.bonusFishs = Label("BonusFishs", reward);
        bc.rewardSpecial = Label("RewardSpecial", reward);
        bc.bonusSpecial = Label("BonusSpecial", reward);
        bc.rewardPercent = Label("RewardPercent", reward);
        bc.bonusPercent = Label("BonusPercent", reward);
        bc.rewardCombo = Label("RewardCombo", reward);
        bc.bonusCombo = Label("BonusCombo", reward);
        bc.rewardRank = Label("RewardRank", reward);
        bc.bonusRank = Label("BonusRank", reward);
        // Each reward gold label is the child of the button that pays it.
        bc.rewardGold1 = Label("RewardGold1", Btn("RewardGoldButton", reward, gc.RewardGoldButton).transform);
        bc.rewardGold2 = Label("RewardGold2", Btn("RewardAdButton", reward, gc.RewardAdButton).transform);

        // 물고기
        fg.FishPrefab = FishPrefabs();
        fg.FishObject = Make("FishObject", null);
        fg.FishPos = Make("FishPos", null).transform;
        // FishPos sits at x 7, three units short of the x 10 where walking removes tagged items.
        fg.FishPos.position = new Vector3(7, -1, 0);
        fg.FishNumText = Tmp("FishNumText", ui).gameObject;
        fg.FishMoneyAni = Make("FishMoneyAni", ui, typeof(Animator));
        fg.DomCanvas = Make("DomCanvas", ui);
        fg.DomSprite = new[] { Art("UI/dom"), Art("UI/shark"), Art("UI/whale") };
        GameObject dom = Make("DomPopup", null, typeof(RectTransform), typeof(FishPrefabCtl));
        Make<SpriteRenderer>("DomImage", dom.transform);
        Label("DomText", dom.transform);
        Tmp("DomCount", dom.transform);
        fg.DomPrefab = EngineLoop.Prefab(dom);
        GameObject mission = Make("MissionPopup", null, typeof(RectTransform), typeof(FishPrefabCtl));
        Make<SpriteRenderer>("MissionImage", mission.transform);
        Tmp("MissionCount", mission.transform);
        fg.MissionPrefab = EngineLoop.Prefab(mission);

        Transform max = (fg.MaxFishView = Make("MaxFishView", ui)).transform;
        fg._FishImage = Make<Image>("MaxFishImage", max);
        fg._NameText = Label("MaxFishName", max);
        fg._BonusText = Tmp("MaxFishBonus", max);

        // The chained assignment gives FishGenerator and BoyController the same FishCard object.
        Transform card = (fg.FishCard = bc.FishCard = Make("FishCard", ui)).transform;
        fg.FishImage = Make<Image>("CardFishImage", card);
        fg.nameText = Label("CardName", card);
        fg.kindText = Tmp("CardKind", card);
        fg.revelText = Tmp("CardLevel", card);
        fg.sizeText = Tmp("CardSize", card);
        fg.kgText = Tmp("CardKg", card);
        fg.buttonText = Label("CardItemText", Btn("CardItemButton", card, fg.HUphan).transform);
        Btn("CardSaveButton", card, fg.FishSave, "수족관에 넣기");

        Transform bossCard = (fg.BossCard = Make("BossCard", ui)).transform;
        fg.BossFishImage = Make<Image>("BossCardFishImage", bossCard);
        fg.BossnameText = Label("BossCardName", bossCard);
        fg.BosskindText = Tmp("BossCardKind", bossCard);
        fg.BossrevelText = Tmp("BossCardLevel", bossCard);
        fg.BosssizeText = Tmp("BossCardSize", bossCard);
        fg.BosskgText = Tmp("BossCardKg", bossCard);
        fg.BossbuttonText = Label("BossCardItemText", Btn("BossCardItemButton", bossCard, fg.BossHUphan).transform);
        Btn("BossCardSaveButton", bossCard, fg.BossSaveBt, "수족관에 넣기");
    }

    static void AquariumScene()
    {
        GameManager();
        Transform ui = Make("Canvas", null).transform;
        AquariumManager manager = Make<AquariumManager>("AquariumManager", null);
        manager.AquaTrans = Make("AquaCanvas", null).transform;
        GameObject fish = Make("AquaFish", null, typeof(AquaFishCtl));
        Make<SpriteRenderer>("AquaFishImage", fish.transform);
        manager.AquaFishPrefab = EngineLoop.Prefab(fish);
        // Bubbles get a prefab too, carrying only BubbleCtl.
        manager.BubblePrefab = EngineLoop.Prefab(Make("Bubble", null, typeof(BubbleCtl)));
        manager.SeaSound = Music("seasound").gameObject;
        // Unlike MenuScene's holder, this Boy is a bare object with no Animator and no sprite-mesh
        // parts.
        manager.Boy = FishHolder(Make("Boy", null));
        Btn("ExitButton", ui, manager.AquaExit, "나가기");
    }
}
