/*
 * Builds the game's whole object tree in code within one Build call, between Host.NewScene and
 * Host.Load. Make, Add, MakeButton, Panel and Prefab are helpers that each create a named object
 * under an optional parent at a world position. Build creates every object with its components,
 * fills in the public fields the game scripts read, and adds click listeners. Where later code
 * needs an earlier object, it is created first; for example, the menu panels are made before their
 * menu buttons.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// The host's part: builds the scene as the Unity scene holds it (every script placed and wired,
/// each button wired to the method the scene calls) and loads it. Holds no game rule.
/// </summary>
public static class GameScene
{
    static GameObject Make(string name, Transform parent = null, float x = 0, float y = 0)
    {
        var go = new GameObject(name);
        // The parent is set before the position, so the given coordinates are world coordinates. A
        // child placed at (-1, 0) under the hero at (-1, 0) therefore sits at world (-1, 0), not
        // (-2, 0).
        go.transform.parent = parent;
        go.transform.position = new Vector3(x, y);
        return go;
    }

    /// <summary>
    /// Each call creates a new object, so every component added this way sits on its own object
    /// under the given name.
    /// </summary>
    static T Add<T>(string name, Transform parent = null, float x = 0, float y = 0) where T : Component, new() =>
        Make(name, parent, x, y).AddComponent<T>();

    static Button MakeButton(string name, Transform parent, UnityAction onClick)
    {
        var button = Add<Button>(name, parent);
        // The Image sits on the button's own object; ChallengeMainButton later reads it back with
        // GetComponent<Image> as its icon.
        button.image = button.gameObject.AddComponent<Image>();
        // Callers pass null when the listener belongs to a component they add after the button
        // exists, and then wire it themselves.
        if (onClick != null) button.onClick.AddListener(onClick);
        return button;
    }

    // A panel that starts hidden, with its close button.
    static GameObject Panel(string name, bool active = false, UnityAction onClose = null)
    {
        GameObject panel = Make(name);
        // The close listener captures this panel, so each close button hides only its own panel.
        // An onClose added after it runs after the hide.
        Button close = MakeButton(name + "Close", panel.transform, () => panel.SetActive(false));
        if (onClose != null) close.onClick.AddListener(onClose);
        panel.SetActive(active);
        return panel;
    }

    static GameObject Prefab(string name, string tag)
    {
        GameObject prefab = Make(name);
        prefab.tag = tag;
        // Callers add the prefab's components after this returns, such as the Enemy's
        // BoxCollider2D and EnemyController, which GameController later clones.
        Host.MakePrefab(prefab);
        return prefab;
    }

    public static void Build(string prefsPath)
    {
        Host.NewScene(prefsPath);
        // At z = -10 the camera sits in front of objects placed at z = 0.
        Make("MainCamera").AddComponent<Camera>().transform.position = new Vector3(0, 0, -10);
        Add<SocialPlatformManager>("SocialPlatformManager");
        Add<UnityAds>("UnityAds");

        // The five AudioSources are children of Sound, each named after the SoundController field
        // it fills.
        var sound = Add<SoundController>("Sound");
        sound.BGM = Add<AudioSource>("BGM", sound.transform);
        sound.Effect = Add<AudioSource>("Effect", sound.transform);
        sound.PAttack = Add<AudioSource>("PAttack", sound.transform);
        sound.EAttack = Add<AudioSource>("EAttack", sound.transform);
        sound.EBAttack = Add<AudioSource>("EBAttack", sound.transform);

        var background = Add<BackgroundChange>("Backgrounds");
        background.backgroundList = Enumerable.Range(0, 3).Select(i => Add<SpriteRenderer>("Background" + i, background.transform)).ToList();
        // Of Background0 to Background2, only the first stays active; Skip(1) hides the other two.
        background.backgroundList.Skip(1).ToList().ForEach(b => b.gameObject.SetActive(false));

        // 주인공: nine forms, each with its body and the attack box its swing moves
        var player = Add<PlayerController>("Hero", null, -1, 0);
        // PlayerCharacterChange sits on the Hero object itself; its characterList holds the nine
        // forms Hero0 to Hero8, each a child object.
        var characterChange = player.gameObject.AddComponent<PlayerCharacterChange>();
        characterChange.characterList = Enumerable.Range(0, 9).Select(i =>
        {
            GameObject form = Make("Hero" + i, player.transform, -1, 0);
            // The "Player" tag and the BoxCollider2D go on each form, not on the Hero root;
            // enemies check this tag when they collide.
            form.tag = "Player";
            form.AddComponent<BoxCollider2D>();
            form.AddComponent<Animator>();
            GameObject attack = Make("Hero" + i + "Attack", form.transform, -1, 0);
            // The attack box is a trigger offset 0.5 to the right of its form, so it reaches
            // toward enemies, which move left from the spawn point.
            attack.AddComponent<BoxCollider2D>().isTrigger = true;
            attack.GetComponent<BoxCollider2D>().offset = new Vector2(0.5f, 0);
            attack.AddComponent<PlayerAttack>();
            return form.AddComponent<PlayerCharacter>();
        }).ToList();

        GameObject coin = Prefab("Coin", "Untagged");
        coin.AddComponent<Rigidbody2D>();
        Button monsterButton = MakeButton("Monster", null, null);
        // The Monster button takes the hero's position, (-1, 0), and a 3D BoxCollider 2 by 2 by 1.
        monsterButton.transform.position = player.transform.position;
        monsterButton.gameObject.AddComponent<BoxCollider>().size = new Vector3(2, 2, 1);
        var monster = monsterButton.gameObject.AddComponent<GoldClickButton>();
        // GoldClick belongs to the GoldClickButton added after the button, so the button is made
        // with no listener and wired here.
        monsterButton.onClick.AddListener(monster.GoldClick);
        monster.coin = coin.AddComponent<Coin>();
        monster.coinGroup = Make("Coins").transform;

        var game = Add<GameController>("GameController");
        // The spawn point at (3.5, 0) lies right of the hero at -1, and enemies walk left toward
        // it.
        game.spawnPoint = Make("SpawnPoint", null, 3.5f, 0).transform;
        GameObject enemy = Prefab("Enemy", "Enemy");
        enemy.AddComponent<BoxCollider2D>();
        game.enemy = enemy.AddComponent<EnemyController>();
        GameObject boss = Prefab("EnemyBoss", "Enemy");
        boss.AddComponent<BoxCollider2D>();
        game.enemyBoss = boss.AddComponent<EnemyBossController>();
        Add<FriendAttack>("FriendAttack");

        // 메인 화면
        var display = Add<MainDisplayUIController>("MainDisplay");
        display.monsterNameText = Add<Text>("MonsterName", display.transform);
        display.atText = Add<Text>("Attack", display.transform);
        display.defText = Add<Text>("Defence", display.transform);
        display.hpText = Add<Text>("HP", display.transform);
        var hpBar = Add<PlayerHPBar>("HPBar");
        // The Slider sits on HPBar's own object; PlayerHPBar sets its range and value.
        hpBar.hpBar = hpBar.gameObject.AddComponent<Slider>();
        var preview = Add<PlayerLevelupUIController>("LevelUpPreview");
        preview.levelText = Add<Text>("NextLevel", preview.transform);
        preview.atText = Add<Text>("NextAttack", preview.transform);
        preview.defText = Add<Text>("NextDefence", preview.transform);
        preview.hpText = Add<Text>("NextHP", preview.transform);
        preview.costText = Add<Text>("LevelUpCost", preview.transform);
        // LevelUp has no component of its own and calls the hero's LevelUpButton directly.
        MakeButton("LevelUp", null, player.LevelUpButton);

        var speed = MakeButton("Speed", null, null).gameObject.AddComponent<SpeedButton>();
        speed.speedB = speed.GetComponent<Button>();
        // These sprites carry only names; Commands.Format prints a Unity object by its name.
        speed.onIcon = new Sprite { name = "SpeedOn" };
        speed.offIcon = new Sprite { name = "SpeedOff" };
        Button ranking = MakeButton("Ranking", null, null);
        ranking.gameObject.AddComponent<RankingButton>().rank = ranking;

        var web = Add<WebView>("Web");
        web.gameObject.AddComponent<Button>().onClick.AddListener(web.StartWebView);
        // WebView's own Button opens the view; WebClose starts hidden and calls ExitWeb.
        web.exitWebView = MakeButton("WebClose", null, web.ExitWeb).gameObject;
        web.exitWebView.SetActive(false);

        GameObject settingPanel = Panel("Setting");
        var setting = settingPanel.AddComponent<Setting>();
        setting.volumeSlider = Add<Slider>("Volume", settingPanel.transform);
        // With a slider's default 0 to 1 range, 0.5 is the middle.
        setting.volumeSlider.value = 0.5f;
        setting.EffectSoundToggle = Add<Toggle>("EffectSound", settingPanel.transform);
        setting.BGMToggle = Add<Toggle>("BGMSound", settingPanel.transform);
        setting.PushToggle = Add<Toggle>("Push", settingPanel.transform);
        MakeButton("SettingOpen", null, () => settingPanel.SetActive(true));

        GameObject exitPopUp = Panel("ExitPopUp");
        exitPopUp.AddComponent<ExitPopUp>();
        MakeButton("Exit", null, () => exitPopUp.SetActive(true));

        // The Boss button starts hidden; PlayerDead receives it as BossButton further down.
        var gotoBoss = MakeButton("Boss", null, null).gameObject.AddComponent<GotoBoss>();
        gotoBoss.GetComponent<Button>().onClick.AddListener(gotoBoss.GotoBossButton);
        gotoBoss.gameObject.SetActive(false);

        // 메뉴: the panels before their buttons, so the panels' Start runs before MenuButton hides them
        string[] artifactNames = { "황금손", "황금샘", "친구의검", "영혼석", "마검", "방패", "생명석" };
        GameObject artifactPanel = Panel("ArtifactPanel", true);
        for (int i = 0; i < artifactNames.Length; i++)
        {
            var artifact = MakeButton("Artifact" + i, artifactPanel.transform, null).gameObject.AddComponent<ArtifactButton>();
            artifact.id = i;
            artifact.artifactName = artifactNames[i];
            artifact.GetComponent<Button>().onClick.AddListener(artifact.UpgradeArtifact);
            var ui = artifact.artifactButtonUIController = artifact.gameObject.AddComponent<ArtifactButtonUIController>();
            ui.artifactName = Add<Text>("Artifact" + i + "Name", artifact.transform);
            ui.artifactCost = Add<Text>("Artifact" + i + "Cost", artifact.transform);
            ui.artifactAbility = Add<Text>("Artifact" + i + "Ability", artifact.transform);
            ui.artifactPurchased = Add<Text>("Artifact" + i + "Purchased", artifact.transform);
        }

        // Goals and awards pair by index: challenge 0 gets currentValue 1000 and award 50, and
        // challenge 7 gets 5 and 10. Both arrays need the same length, because the loop indexes
        // awards by goals.Length.
        int[] goals = { 1000, 10, 400, 100, 30, 10, 2, 5 };
        int[] awards = { 50, 30, 20, 30, 20, 20, 30, 10 };
        GameObject challengePanel = Panel("ChallengePanel", true);
        for (int i = 0; i < goals.Length; i++)
        {
            var challenge = MakeButton("Challenge" + i, challengePanel.transform, null).gameObject.AddComponent<ChallengeButton>();
            challenge.id = i;
            challenge.currentValue = goals[i];
            challenge.award = awards[i];
            challenge.GetComponent<Button>().onClick.AddListener(challenge.OnClick);
            var ui = challenge.challengeUIController = challenge.gameObject.AddComponent<ChallengeUIController>();
            // One slider serves both ChallengeButton and ChallengeUIController through the chained
            // assignment.
            ui.slider = challenge.slider = Add<Slider>("Challenge" + i + "Slider", challenge.transform);
            ui.challengeCountNumber = Add<Text>("Challenge" + i + "Count", challenge.transform);
            ui.challengeAward = Add<Text>("Challenge" + i + "Award", challenge.transform);
            ui.canvasGroup = challenge.gameObject.AddComponent<CanvasGroup>();
        }

        GameObject regenPanel = Panel("RegenPanel", true);
        var regen = MakeButton("Regen", regenPanel.transform, null).gameObject.AddComponent<RegenButton>();
        regen.GetComponent<Button>().onClick.AddListener(regen.Regen);
        // soulText sits on the panel, not on the Regen button.
        regen.soulText = Add<Text>("RegenSoul", regenPanel.transform);

        // One MenuButton is made per panel, in the order artifact, challenge, regen. Each name
        // swaps Panel for Menu, so ArtifactPanel gives ArtifactMenu.
        MenuButton[] menus = new[] { artifactPanel, challengePanel, regenPanel }.Select(contents =>
        {
            var menu = MakeButton(contents.name.Replace("Panel", "Menu"), null, null).gameObject.AddComponent<MenuButton>();
            menu.canvasGroup = menu.gameObject.AddComponent<CanvasGroup>();
            menu.contents = contents;
            menu.GetComponent<Button>().onClick.AddListener(menu.OnClick);
            return menu;
        }).ToArray();
        // menus[1] is ChallengeMenu, so the challenge check icon uses that menu button's Image.
        var challengeMain = menus[1].gameObject.AddComponent<ChallengeMainButton>();
        challengeMain.Icon = challengeMain.GetComponent<Image>();
        challengeMain.check = new Sprite { name = "Check" };
        challengeMain.notCheck = new Sprite { name = "NotCheck" };

        // 진화 연출: the panel's button hides it and brings the speed back
        var evolution = Add<EvolutionEffect>("Evolution");
        // The panel's close button first hides the panel, then calls TimeCheck.
        evolution.evolutionEffect = Panel("EvolutionPanel", false, evolution.TimeCheck);
        evolution.evolutionEffect.transform.parent = evolution.transform;
        evolution.nameText = Add<Text>("EvolutionName", evolution.evolutionEffect.transform);
        // This makes eight objects, Evolve0 to Evolve7, against the nine hero forms.
        evolution.character = Enumerable.Range(0, 8).Select(i => Make("Evolve" + i, evolution.evolutionEffect.transform)).ToArray();

        // 사망창
        GameObject deadScreen = Make("DeadScreen");
        // The chained assignment gives the same PlayerDead to the hero's playerDead field and to
        // dead.
        var dead = player.playerDead = deadScreen.AddComponent<PlayerDead>();
        // Nine dead figures match the nine hero forms by index.
        dead.character = Enumerable.Range(0, 9).Select(i =>
        {
            GameObject form = Make("Dead" + i, deadScreen.transform);
            form.AddComponent<Animator>();
            form.AddComponent<PlayerCharacter>();
            return form;
        }).ToArray();
        dead.ADbutton = MakeButton("ADButton", deadScreen.transform, null);
        MakeButton("Return", deadScreen.transform, dead.OnClick);
        dead.BossButton = gotoBoss.gameObject;
        // The dead screen is hidden only after its children and fields are set.
        deadScreen.SetActive(false);

        Host.Load();
    }
}
