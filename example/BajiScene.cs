using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    /// <summary>
    /// Baji's stand: the hero with his sword's hit objects, fuel bar and strike buttons, and a
    /// spearman. He holds his ground (his base animation is the idle stance), so he has no speed.
    /// </summary>
    static void Baji()
    {
        var baji = Climber<Controls3>(0f, 0f);
        var hero = baji.gameObject;
        hero.Add<AudioSource>();
        GameObject Hit(string name, string tag = "PlayerHit") => Obj(name, hero, tag: tag).Add<Collider2D>(c => c.isTrigger = true).gameObject;
        baji.yakıtresmi = Obj("FuelBar").Add<Image>();
        baji.playerhit = Hit("playerhit");
        baji.playerhitR = Hit("playerhitR");
        baji.playerhitL = Hit("playerhitL");
        baji.powerHit = Hit("powerHit");
        baji.playerhit2 = Hit("playerhit2", "PlayerEnmmyhit");
        baji.Enmmyhit = Hit("Enmmyhit", "PlayerEnmmyhit");
        baji.dualstrikePower = Obj("DualStrike");
        baji.actionbtn1 = Obj("AttackButton1");
        baji.actionbtn2 = Obj("AttackButton2");
        Obj("Touch").Add<Touch3>();
        Obj("LevelManager").Add<LevelManager3>();
        var villan = Obj("Villan", x: 2f, tag: "Enemy");
        villan.Add<Collider2D>(c => c.isTrigger = true);
        villan.Add<SkeletonAnimation>();
        villan.Add<villanbajiEnd1New>(v => v.EndSound = villan.Add<AudioSource>());
    }
}
