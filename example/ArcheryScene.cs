using UnityEngine;

public static partial class Scenes
{
    /// <summary>
    /// The archery level: both bows stand on the left and answer the same drag, each aiming from
    /// where it stands, high enough above the screen's bottom fifth (y -3), where drags do not
    /// count, to be pulled full at any aim. The pooler comes first: its Start fills the pool that
    /// the bows' Start take from.
    /// </summary>
    static void Archery()
    {
        Obj("Main Camera", tag: "MainCamera").Add<Camera>(c => { c.orthographic = true; c.orthographicSize = 5f; }).transform.position = new Vector3(0f, 0f, -10f);
        // The backdrop's box takes the aiming ray over the whole view.
        Obj("Backdrop").Add<Collider>(c => c.size = new Vector3(20f, 12f, 1f));

        GameObject Arrow(string name) => Engine.Prefab(name, g => { g.Add<RotateArrow>(); g.Add<Rigidbody>(b => b.isKinematic = true); });
        var target = Engine.Prefab("Target", g => { g.Add<Target>(); g.Add<Rigidbody>(b => b.isKinematic = true); });
        // A target lives 30 s and one comes every 3 s, so eleven are enough; arrows may grow.
        Set(Obj("ObjectsPooler").Add<ObjectsPooler>(), "pooledObjectPrefabs", new[]
        {
            new Prefab { obj = Arrow("Mavla Arrow"), pooledAmount = 5, willGrow = true },
            new Prefab { obj = Arrow("Arrow"), pooledAmount = 9, willGrow = true },
            new Prefab { obj = target, pooledAmount = 11, willGrow = false },
        });
        var manager = Obj("ArrowManager");
        var clips = (new AudioClip { name = "stringPull" }, new AudioClip { name = "stringRelease" }, new AudioClip { name = "arrowSwoosh" });

        LineRenderer Bow(string name, float y)
        {
            var bow = Obj(name, x: -5f, y: y);
            bow.Add<AudioSource>();
            return Obj(name + "String", bow, -5f, y).Add<LineRenderer>();
        }
        var single = Bow("SingleBow", 2f);
        single.transform.parent.gameObject.Add<SingleArrow>(a =>
        {
            a.bowString = single.gameObject;
            a.bowStringLinerenderer = single;
            a.ArrowManager = manager;
            (a.stringPull, a.stringRelease, a.arrowSwoosh) = clips;
        });
        var triple = Bow("TripleBow", -0.5f);
        triple.transform.parent.gameObject.Add<TripleArrow>(a =>
        {
            a.bowString = triple.gameObject;
            a.bowStringLinerenderer = triple;
            a.ArrowManager = manager;
            (a.stringPull, a.stringRelease, a.arrowSwoosh) = clips;
        });
        Obj("TargetSpawner", x: 5f).Add<TargetSpawner>();
    }
}
