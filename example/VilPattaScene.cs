/*
 * Builds the Final levels along a 200-wide ground on layer 8. The Canvas panels come first, so
 * their objects can be handed to the hero's Controls5 and to the win and lose screens. Fixed
 * enemies stand from x 12 to 48; the StruckDown ones walk left, and the same StruckDown wiring
 * builds the prefabs that the two spawners use. One shared Bling source serves the info, hint and
 * end zones.
 */
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    /// <summary>
    /// Levels Level1Final to Level30Final: the hero with Controls5 and Touch5 (keys J, L, I, K), its
    /// enemies, the spawners, info zones, the pause, help, the lose screen that a game over shows
    /// and the win screen that the end zone shows.
    /// </summary>
    static void VilPatta()
    {
        const int groundLayer = 8;
        // Centred at x 90 and 200 wide, the ground spans x -10 to 190, and its top is at y 0.
        var ground = Obj("Ground", x: 90f, y: -0.5f, tag: "Ground");
        ground.layer = groundLayer;
        ground.Add<Collider2D>(c => c.size = new Vector2(200f, 1f));
        // The kill plane is 400 wide, from x -110 to 290, so it reaches past both ends of the
        // ground.
        Obj("KillPlane", x: 90f, y: -10f, tag: "KillPlane").Add<Collider2D>(c => { c.isTrigger = true; c.size = new Vector2(400f, 1f); });
        Obj("Checkpoint", x: 40f, y: 1f, tag: "Checkpoint").Add<Collider2D>(c => c.isTrigger = true);
        Obj("HitOverTrap", x: 60f, y: 0.5f, tag: "HitOver").Add<Collider2D>(c => c.isTrigger = true);
        var rain = Obj("Rain", y: 8f).Add<ParticleRenderer>();

        var canvas = Obj("Canvas");
        GameObject Panel(string name, bool active = true) => Obj(name, canvas, active: active);
        // Left, Right and Jump keep this order in the array given to Controls5.go.
        var go = new[] { Panel("LeftButton"), Panel("RightButton"), Panel("JumpButton") };
        foreach (var b in go) b.Add<Button>();
        // attackBtn takes the Button component itself, not its GameObject.
        var attackButton = Panel("AttackButton").Add<Button>();
        var pauseButton = Panel("PauseButton");
        // Play, the pause page and the help page start hidden; Pause and HelpPageLoad start shown.
        var playButton = Panel("PlayButton", false);
        var pausePage = Panel("PausePage", false);
        var helpPage = Panel("HelpPage", false);
        var helpPageLoad = Panel("HelpPageLoad");
        var winScreen = Panel("WinScreen", false);
        winScreen.Add<LevelDeciderScript>();
        var gameOver = Panel("LoseScreen", false);
        gameOver.Add<LevelDeciderScript>();
        var infoPanel = Panel("InfoPanel");
        var hintPanel = Panel("HintPanel");

        var hero = Obj("Hero", x: 0f, y: 1f, tag: "Player");
        hero.Add<Rigidbody2D>(b => b.constraints = RigidbodyConstraints2D.FreezeRotation);
        hero.Add<Collider2D>(c => c.size = new Vector2(1f, 2f));
        hero.Add<SkeletonAnimation>();
        // Obj sets world positions after parenting, so the check is at (0, 0): the bottom of the
        // 2-high hero box centred at y 1, and the ground's top.
        var groundCheck = Obj("groundCheck", hero, 0f, 0f);
        // The strike zone starts inactive, 0.8 ahead of the hero's centre; the 0.8 by 1.8 Enmmyhit
        // stays active.
        var playerhit = Obj("playerhit", hero, 0.8f, 1f, "PlayerHit", false);
        playerhit.Add<Collider2D>(c => { c.isTrigger = true; c.size = new Vector2(1.2f, 1f); });
        var enmmyhit = Obj("Enmmyhit", hero, 0f, 1f, "PlayerEnmmyhit");
        enmmyhit.Add<Collider2D>(c => { c.isTrigger = true; c.size = new Vector2(0.8f, 1.8f); });
        // Here HitOver1 sits on the hero itself and is handed the LoseScreen panel.
        hero.Add<HitOver1>(h => h.gameOverScreen = gameOver);
        hero.Add<Controls5>(c =>
        {
            c.movespeed = 5f;
            c.jumpheight = 8f;
            c.groundCheck = groundCheck.transform;
            c.groundCheckRadius = 0.1f;
            c.whatIsGround = 1 << groundLayer;
            c.rain = rain;
            c.knockbackForce = 5f;
            c.knockbackLength = 0.2f;
            c.howtoPageLoad = helpPageLoad;
            c.howtopage = helpPage;
            c.PausePage = pausePage;
            c.playBtn1 = playButton;
            c.playPauseBtn1 = pauseButton;
            c.playerhit = playerhit;
            c.Enmmyhit = enmmyhit;
            c.go = go;
            c.attackBtn = attackButton;
        });
        // The AudioSource is added before Touch5, so the GetComponent in its setup finds it.
        Obj("Touch").Add<AudioSource>().gameObject.Add<Touch5>(t => t.source = t.GetComponent<AudioSource>());
        Obj("LevelManager").Add<LevelManager4>(m => m.maxHealth = 3);
        Obj("Ads").Add<AdMobExample>();

        // Enemy has already added the AudioSource, so this GetComponent on the same object finds
        // it.
        Enemy(Obj("villan1PL"), 12f).Add<villan1PL>(v => { v.damageToGive = 1; v.rajahitsound = v.GetComponent<AudioSource>(); });
        Enemy(Obj("villanBat1PL1"), 16f, 3f).Add<villanBat1PL1>(v => v.damageToGive = 1);
        Enemy(Obj("villanHoundPL"), 20f, 0.5f).Add<villanHoundPL>(v => v.damageToGive = 1);
        Enemy(Obj("villanRunPL"), 24f).Add<villanRunPL>(v => v.damageToGive = 1);
        Enemy(Obj("villanbaji1PL"), 28f).Add<villanbaji1PL>(v => v.damageToGive = 1);
        // The arguments are x, y and walking speed: HoundEndPL starts at (44, 0.5) and walks at 4.
        StruckDown<villanEndPL>(Obj("villanEndPL"), 32f, 1f, 1f);
        StruckDown<villanRunEndPL>(Obj("villanRunEndPL"), 36f, 1f, 3f);
        StruckDown<HoundEndPL>(Obj("HoundEndPL"), 44f, 0.5f, 4f);
        StruckDown<BatEndPL1>(Obj("BatEndPL1"), 48f, 3f, 2f);

        // StruckDown also builds the prefabs, at x 0; the runner prefab stands at y 1, the bat at
        // y 3.
        var runner = Engine.Prefab("RunEnemy", g => StruckDown<villanRunEndPL>(g, 0f, 1f, 3f));
        var bat = Engine.Prefab("BatEnemy", g => StruckDown<BatEndPL1>(g, 0f, 3f, 2f));
        Obj("EnemySpawner", x: 70f, y: 1f).Add<EnmmyMove>(s =>
        {
            s.enemies = new[] { runner };
            s.enposition = new Vector3(70f, 1f, 0f);
            s.spawnDelay = 3f;
            s.spawnTime = 5f;
        });
        Obj("RandomSpawner", x: 80f, y: 3f).Add<EnnmyR>(s => { s.enemies = new[] { bat }; s.minTime = 5f; s.maxTime = 15f; });

        var bling = Obj("Bling").Add<AudioSource>();
        Obj("InfoZone", x: 6f, y: 1f).Add<Collider2D>(c => c.isTrigger = true).gameObject
            .Add<ObjectHitActivate>(o => { o.bling = bling; o.ObjectPanel1 = infoPanel; });
        Obj("HintZone", x: 8f, y: 1f).Add<Collider2D>(c => c.isTrigger = true).gameObject
            .Add<ObjectHitDeactivate>(o => { o.bling = bling; o.ObjectPanel1 = hintPanel; });
        // EndZone at x 180, ten units short of the ground's right end, hands the win screen to
        // ObjectHitActivate.
        Obj("EndZone", x: 180f, y: 1f).Add<Collider2D>(c => c.isTrigger = true).gameObject
            .Add<ObjectHitActivate>(o => { o.bling = bling; o.ObjectPanel1 = winScreen; });
    }

    /// <summary>An enemy at the place: its skeleton, a trigger collider and its sound.</summary>
    static GameObject Enemy(GameObject g, float x, float y = 1f)
    {
        // Overwrites the tag and position that Obj gave; returning g lets callers chain Add.
        g.tag = "Enemy";
        g.transform.position = new Vector3(x, y, 0f);
        g.Add<SkeletonAnimation>();
        g.Add<Collider2D>(c => c.isTrigger = true);
        g.Add<AudioSource>();
        return g;
    }

    /// <summary>
    /// An enemy that the hero's strike brings down, walking left at the speed. Its script switches
    /// off the EnmmyMoveLeft, villanEndPL and villanbaji1PL on it (so it hurts the hero too), and
    /// comes last, so that its own hit animation and delay win over villanEndPL's.
    /// </summary>
    static void StruckDown<T>(GameObject g, float x, float y, float speed) where T : MonoBehaviour, new()
    {
        // One AudioSource from Enemy serves as EndSound for both villanEndPL and T.
        var sound = Enemy(g, x, y).GetComponent<AudioSource>();
        g.Add<EnmmyMoveLeft>(m => m.speed = speed);
        g.Add<villanbaji1PL>(v => v.damageToGive = 1);
        // When T is villanEndPL this adds nothing, so the object carries one villanEndPL, added
        // last.
        if (typeof(T) != typeof(villanEndPL)) g.Add<villanEndPL>(v => v.EndSound = sound);
        // Set goes through reflection, reaching EndSound on T whether the field is public or
        // private.
        Set(g.Add<T>(), "EndSound", sound);
    }
}
