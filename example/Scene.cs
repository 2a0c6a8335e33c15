// The host's scene, built in code as a Unity scene would hold it: the game, the ball, two fields,
// four characters, the panel prefab and the windows. Materials and helmets are blank placeholders.
using UnityEngine;
using UnityEngine.UI;

public static class Scene {

    public const int BALL_LAYER = 8, CHARACTER_LAYER = 9;

    public static GameController game;
    public static GameMenu menu;
    public static GameObject player, teammate, opponentA, opponentB;
    public static AchievementsUI achievements;
    public static SharingUI sharing;

    private static Material[] materials;
    private static GameObject[] helmets;

    public static void Build () {
        LayerMask.layerNames[BALL_LAYER] = "Ball";
        LayerMask.layerNames[CHARACTER_LAYER] = "Character";
        materials = new[] { new Material { name = "Red" }, new Material { name = "Blue" }, new Material { name = "Green" } };
        helmets = new[] { Prefab("HelmetA"), Prefab("HelmetB") };

        menu = new GameObject("GameMenu").AddComponent<GameMenu>();
        menu.winPanel = Hidden("WinPanel");
        menu.losePanel = Hidden("LosePanel");
        new GameObject("SoundPlayer").AddComponent<SoundPlayer>();

        game = new GameObject("GameController").AddComponent<GameController>();
        game.textCountdown = Label("Countdown");
        game.textCurrentRound = Label("Round");
        game.textTimer = Label("Timer");
        game.textScore = Label("Score");
        game.textScoreEnd = Label("ScoreEnd");
        game.countdown = game.countdownMax = 2f;
        game.roundTimer = game.roundTimerMax = 12f;
        game.maxRound = 3;
        game.startGameSound = new AudioClip { name = "StartGame" };

        // The child collider lets a held ball, whose own collider is off, still reach a field.
        GameObject ball = new GameObject("Ball") { tag = "Ball", layer = BALL_LAYER };
        ball.AddComponent<BallStat>();
        ball.AddComponent<Collider>().size = Vector3.one * 0.4f;
        ball.AddComponent<Rigidbody>();
        GameObject ballTouch = Child(ball, "BallTouch", Vector3.zero).gameObject;
        ballTouch.layer = BALL_LAYER;
        ballTouch.AddComponent<Collider>().size = Vector3.one * 0.4f;
        Resources.Add(ball);
        GameObject ballStart = Place("BallStartPosition", new Vector3(0f, 1f, 0f));
        ItemLoader ballLoader = ballStart.AddComponent<ItemLoader>();
        ballLoader.ball = true;
        ballLoader.nameItemGroup = "Ball";
        ballLoader.itemObject = new[] { ball };
        ballLoader.pointForObject = ballStart.transform;

        Transform playerArea = Field("PlayerField", -12f, false);
        Transform opponentArea = Field("OpponentField", 12f, true);
        player = Character("Player", true, new Vector3(0f, 0f, -6f), null);
        player.AddComponent<CharController>();
        player.GetComponent<GrappleThrow>().buttonThrow = Hidden("ButtonThrow");
        teammate = Character("Teammate", true, new Vector3(3f, 0f, -6f), opponentArea);
        opponentA = Character("OpponentA", false, new Vector3(-3f, 0f, 6f), playerArea);
        opponentB = Character("OpponentB", false, new Vector3(3f, 0f, 6f), playerArea);

        GameObject panel = new GameObject("MultiplayerPanel");
        panel.AddComponent<Canvas>();
        panel.AddComponent<MultiplayerPanel>();
        Resources.Add(panel);
        achievements = new GameObject("AchievementsUI").AddComponent<AchievementsUI>();
        achievements.textProfile = achievements.gameObject.AddComponent<Text>();
        achievements.achievements = new[] { "Junior", "Professional", "FootballStar", "Champion" };
        sharing = new GameObject("SharingUI").AddComponent<SharingUI>();
        sharing.textShare = sharing.gameObject.AddComponent<Text>();
    }

    // A ControlAI character when it has a target area, else the player's.
    private static GameObject Character (string _name, bool _playerTeam, Vector3 _position, Transform _targetArea) {
        GameObject character = Place(_name, _position);
        character.layer = CHARACTER_LAYER;
        Animator animator = character.AddComponent<Animator>();
        animator.AddClip("Grapple", 0.2f, "Grappling");
        animator.AddClip("Punch", 0.5f, "GiveDamage");
        animator.AddClip("Throw", 0.2f, "Throw");
        animator.AddClip("TakeDamage", 0.3f, "StopTakeDamageAnim");
        character.AddComponent<Collider>().size = new Vector3(0.6f, 2f, 0.6f);
        character.AddComponent<Rigidbody>();

        CharStat stat = character.AddComponent<CharStat>();
        stat.playerTeam = _playerTeam;
        stat.startPosition = Place(_name + "Start", _position).transform;
        stat.staminaMax = 100f;
        stat.unconsciousMaxCD = 3f;
        character.AddComponent<InputDamage>();

        GrappleThrow grapple = character.AddComponent<GrappleThrow>();
        grapple.grappleArmPoint = Child(character, "Arm", new Vector3(0f, 1f, 0.5f));
        grapple.throwPoint = Child(character, "ThrowPoint", new Vector3(0f, 1.5f, 0.8f));
        grapple.grappleRadius = 1f;
        grapple.grappleMask = BALL_LAYER;

        Punching punching = character.AddComponent<Punching>();
        punching.damageSound = new AudioClip { name = "Punch" };
        punching.damagePoint = Child(character, "Fist", new Vector3(0f, 1f, 0.9f));
        punching.damageRadius = 0.5f;
        punching.damageMask = CHARACTER_LAYER;
        punching.damageCurrent = 35f;
        character.AddComponent<PlayerMove>().speed = _targetArea == null ? 3.5f : 3f;

        Child(character, "Body", Vector3.zero).gameObject.AddComponent<SkinnedMeshRenderer>();
        ColorChange colors = character.AddComponent<ColorChange>();
        colors.nameItemGroup = "PlayerColor";
        colors.myMaterial = materials;
        colors.itemImages = new Image[materials.Length];
        for (int i = 0; i < materials.Length && _targetArea == null; i++) {
            colors.itemImages[i] = new GameObject("Swatch" + i).AddComponent<Image>();
        }
        ItemLoader helmet = character.AddComponent<ItemLoader>();
        helmet.nameItemGroup = "PlayerHelm";
        helmet.itemObject = helmets;
        helmet.pointForObject = Child(character, "Head", new Vector3(0f, 2f, 0f));

        GameObject ui = Child(character, "CharUI", new Vector3(0f, 2.5f, 0f)).gameObject;
        CharUI charUI = ui.AddComponent<CharUI>();
        charUI.player = _targetArea == null;
        charUI.charName = ui.AddComponent<Text>();
        charUI.barHP = ui.AddComponent<Image>();

        if (_targetArea != null) {
            character.AddComponent<NavMeshAgent>().stoppingDistance = 0.8f;
            ControlAI ai = character.AddComponent<ControlAI>();
            ai.targetArea = _targetArea;
            ai.timerMax = 1f;
            character.AddComponent<ItemForAI>();
        }
        return character;
    }

    private static Transform Field (string _name, float _z, bool _notPlayerTeamArea) {
        GameObject field = Place(_name, new Vector3(0f, 0f, _z));
        Collider box = field.AddComponent<Collider>();
        box.size = new Vector3(12f, 4f, 4f);
        box.isTrigger = true;
        field.AddComponent<TouchDownField>().notPlayerTeamArea = _notPlayerTeamArea;
        return field.transform;
    }

    private static GameObject Place (string _name, Vector3 _position) {
        GameObject placed = new GameObject(_name);
        placed.transform.position = _position;
        return placed;
    }

    private static Transform Child (GameObject _parent, string _name, Vector3 _localPosition) {
        Transform child = new GameObject(_name).transform;
        child.SetParent(_parent.transform, false);
        child.localPosition = _localPosition;
        return child;
    }

    private static GameObject Prefab (string _name) {
        GameObject prefab = new GameObject(_name);
        Resources.Add(prefab);
        return prefab;
    }

    private static GameObject Hidden (string _name) {
        GameObject hidden = new GameObject(_name);
        hidden.SetActive(false);
        return hidden;
    }

    private static Text Label (string _name) {
        return new GameObject(_name).AddComponent<Text>();
    }
}
