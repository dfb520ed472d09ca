/*
 * Lays out one level along x from 0 to 200 on a single wide ground. Ground sits on layer 8 and
 * Controls reads it through a mask, so the two must change together. The hero carries its hit
 * zones, trail, rain and sounds as children; the Canvas holds the fuel bar, buttons and pages,
 * which are then handed to Controls. Coins, enemies, hazards, slow-motion zones and info triggers
 * follow at fixed x positions, ending with the doors and Goal at x 200.
 */
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    /// <summary>
    /// The runner level, the same for every Level1.n: the hero on Controls with the Touch6 buttons,
    /// fuel bar and pause/help pages, enemies and hazards, slow-motion zones, props and the Goal.
    /// </summary>
    static void Runner()
    {
        // whatIsGround below is built as 1 << 8 = 256, the mask that selects only this layer.
        const int groundLayer = 8;
        var canvas = Obj("Canvas");
        GameObject Panel(string name, bool active = true) => Obj(name, canvas, active: active);
        GameObject Button(string name) => Panel(name).Add<Button>().gameObject;
        // A trigger zone: the host's enter command stands for the contacts.
        GameObject Zone(string name, float x, float y = 1.5f, string tag = "Untagged", GameObject parent = null, bool active = true) =>
            Obj(name, parent, x, y, tag, active).Add<Collider2D>(c => c.isTrigger = true).gameObject;

        // Centred at x 450 and 1000 wide, the ground runs from x -50 to 950; being 1 high at y 0,
        // its top is at y 0.5.
        var ground = Obj("Ground", x: 450f, tag: "Ground").Add<Collider2D>(c => c.size = new Vector2(1000f, 1f)).gameObject;
        ground.layer = groundLayer;

        // The hero stands on the ground: its box is 2 high, its groundCheck at its feet.
        var hero = Obj("Player", x: 0f, y: 1.5f, tag: "Player");
        hero.Add<Renderer>();
        hero.Add<Rigidbody2D>();
        hero.Add<Collider2D>(c => c.size = new Vector2(1f, 2f));
        hero.Add<SkeletonAnimation>();
        hero.Add<AudioSource>();
        // Obj sets the world position after parenting, so the check is at world y 0.5: the hero's
        // centre 1.5 minus half its height of 2, which is also the ground's top.
        var check = Obj("groundCheck", hero, 0f, 0.5f);
        var trail = Obj("Trail", hero).Add<TrailRenderer>();
        var rain = Obj("Rain", hero, 0f, 6f).Add<ParticleRenderer>();
        // Both strike zones start inactive; Enmmyhit below starts active.
        var playerhit = Zone("playerhit", 1f, parent: hero, tag: "PlayerHit", active: false);
        var playerhit2 = Zone("playerhit2", 1.5f, parent: hero, tag: "PlayerHit", active: false);
        var enmmyhit = Zone("Enmmyhit", 0.5f, parent: hero, tag: "PlayerEnmmyhit");
        // The upper body, hidden while ducking: HitOver1 obstacles meet it.
        var hitoverPlayer = Zone("hitoverPlayer", 0f, 2.2f, parent: hero, tag: "HitOver");
        var flue = Obj("FlueSound", hero).Add<AudioSource>();
        hero.Add<SlowMotionScript>(s => { s.FlueSound = flue; s.slowMotionEnabled = true; });

        // The bar is 265 wide, the same number as the maxHealth given to LevelManager.
        var fuel = Panel("FuelBar").Add<Image>(i => i.rectTransform.sizeDelta = new Vector2(265f, 30.9f));
        Button("LeftButton");
        Button("RightButton");
        var jump = Button("JumpButton");
        var attack = Button("AttackButton");
        var bullet = Button("BulletButton");
        Button("BlockButton");
        Button("DuckButton");
        var pause = Button("PauseButton");
        var play = Button("PlayButton");
        var pausePage = Panel("PausePage");
        var help = Button("HelpButton");
        var howtoPage = Panel("HowToPage");
        hero.Add<Controls>(c =>
        {
            c.movespeed = 5f;
            c.jumpheight = 7f;
            c.knockbackForce = 4f;
            c.knockbackLength = 0.3f;
            c.CamaraShek = true;
            c.groundCheck = check.transform;
            c.groundCheckRadius = 0.1f;
            c.whatIsGround = 1 << groundLayer;
            c.yakıtresmi = fuel;
            c.trail = trail;
            c.rain = rain;
            c.playerhit = playerhit;
            c.playerhit2 = playerhit2;
            c.Enmmyhit = enmmyhit;
            c.hitoverPlayer = hitoverPlayer;
            // The bullet button fills two fields, so bulletButton and attack_btn2 are one object.
            c.bulletButton = c.attack_btn2 = bullet;
            c.attack_btn1 = attack;
            c.jump_btn = jump;
            c.playPauseBtn1 = pause;
            c.playBtn1 = play;
            c.PausePage = pausePage;
            c.howto = help;
            c.howtopage = howtoPage;
        });
        Obj("Touch6").Add<Touch6>();
        Obj("LevelManager").Add<LevelManager>(m => m.maxHealth = 265);
        Obj("BulletController").Add<BulletController>(b => b.bullets = 3);
        // Five coins at x 10, 20, 30, 40 and 50, each worth 100.
        for (int i = 1; i <= 5; i++) Zone("Coin" + i, 10f * i).Add<CoinController>(c => c.coinValue = 100);
        // The kill plane copies the ground's span, x -50 to 950, ten units below it.
        Zone("KillPlane", 450f, -10f, "KillPlane").GetComponent<Collider2D>().size = new Vector2(1000f, 1f);
        Zone("Checkpoint", 100f, tag: "Checkpoint");

        var cam = Obj("MainCamera", tag: "MainCamera");
        cam.Add<Camera>();
        cam.Add<CameraShakenew>();
        cam.Add<Kemaer>(k => { k.hedef = hero.transform; k.kamera = cam; });

        var levelup = Panel("Levelup");
        for (int i = 1; i <= 3; i++) Obj("star" + i, canvas);
        // Both doors share the Goal's x 200; only DoorClose is active at the start, and both go to
        // Goal along with the timer Text and the Levelup panel.
        var doorClose = Obj("DoorClose", x: 200f);
        var doorOpen = Obj("DoorOpen", x: 200f, active: false);
        var timer = Panel("Timer").Add<Text>();
        var goal = Zone("Goal", 200f);
        var bling = goal.Add<AudioSource>();
        goal.Add<Goal>(g => { g.Levelup = levelup; g.bling = bling; g.DoorCloes = doorClose; g.DoorOpen = doorOpen; g.timerText = timer; });
        Obj("Ads").Add<AdMobExample>();

        // Enemies are tagged Enemy for the hero; they hurt through its Enmmyhit.
        GameObject Enemy(string name, float x)
        {
            // Each enemy is a trigger zone at y 1.5 with its own skeleton and AudioSource, which
            // its script's setup then fetches as rajahitsound.
            var e = Zone(name, x, tag: "Enemy");
            e.Add<SkeletonAnimation>();
            e.Add<AudioSource>();
            return e;
        }
        var v1 = Enemy("villan1", 30f);
        v1.Add<villan1>(v => { v.rajahitsound = v1.GetComponent<AudioSource>(); v.damageToGive = 25; });
        var v2 = Enemy("villan2", 60f);
        v2.Add<villan2>(v => { v.rajahitsound = v2.GetComponent<AudioSource>(); v.damageToGive = 35; });
        Zone("HurtPlayer", 80f).Add<HurtPlayer>(h => h.damageToGive = 150);
        // The hazard gets this start point five units before it and the Explosion prefab, a
        // particle system of 0.5 s duration with DestroyParticle.
        var hazardStart = Obj("HazardStart", x: 85f, y: 1.5f);
        var explosion = Engine.Prefab("Explosion", g => { g.Add<ParticleSystem>(p => p.duration = 0.5f); g.Add<DestroyParticle>(); });
        Zone("Hazard", 90f).Add<Hazard>(h => { h.start = hazardStart.transform; h.Explode = explosion; });

        var gameOver = Panel("GameOver");
        Zone("hitOver", 150f).Add<hitOver>(h => h.gameOverScreen = gameOver);
        // HitOver1 is raised to y 2.5, near hitoverPlayer's 2.2, instead of the default 1.5.
        Zone("HitOver1", 170f, 2.5f).Add<HitOver1>(h => h.gameOverScreen = gameOver);
        Zone("hitcamshake", 120f).Add<hitcamshake>();
        // stopShivaji stands five units before the Goal.
        Zone("stopShivaji", 195f).Add<stopShivaji>();
        // Each call adds a new AudioSource, so every slow-motion zone and horse zone has its own.
        AudioSource Sound(GameObject g) => g.Add<AudioSource>();
        var slow = Zone("Slowmotion", 110f);
        slow.Add<Slowmotion>(s => s.smotionsound = Sound(slow));
        var slowM = Zone("SlowmotionM", 130f);
        slowM.Add<SlowmotionM>(s => s.smotionsound = Sound(slowM));
        var slowLong = Zone("Slowmotionlong", 160f);
        slowLong.Add<Slowmotionlong>(s => s.smotionsound = Sound(slowLong));
        // This zone has no script; only its slowmotion tag sets it apart.
        Zone("SlowZone", 140f, tag: "slowmotion");
        Obj("timescale1").Add<timescale1>();
        Panel("Score").Add<Text>().gameObject.Add<Score>();

        var info = new GameObject[10];
        // The first five are HorseInfo1 to HorseInfo5, the next five HorseTip1 to HorseTip5; for i
        // = 7, i % 5 + 1 = 3 gives HorseTip3.
        for (int i = 0; i < 10; i++) info[i] = Panel((i < 5 ? "HorseInfo" : "HorseTip") + (i % 5 + 1));
        var horseOn = Zone("HorseObjectHitActivate", 40f);
        horseOn.Add<HorseObjectHitActivate>(h =>
        {
            h.bling = Sound(horseOn);
            h.ObjectPanel1 = info[0];
            h.ObjectPanel2 = info[1];
            h.ObjectPanel3 = info[2];
            // The activating zone puts info[3] and info[4] in DeObjectPanel4 and DeObjectPanel5,
            // while the deactivating zone below uses ObjectPanel4 and ObjectPanel5.
            h.DeObjectPanel4 = info[3];
            h.DeObjectPanel5 = info[4];
        });
        var horseOff = Zone("HorseObjectHitDeactivate", 70f);
        horseOff.Add<HorseObjectHitDeactivate>(h =>
        {
            h.bling = Sound(horseOff);
            h.ObjectPanel1 = info[5];
            h.ObjectPanel2 = info[6];
            h.ObjectPanel3 = info[7];
            h.ObjectPanel4 = info[8];
            h.ObjectPanel5 = info[9];
        });
    }
}
