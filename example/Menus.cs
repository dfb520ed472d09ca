/*
 * Builds the main menu and the World map scene. Both begin with Music, which puts a SoundButton
 * beside the music's AudioSource and hands it the two picture objects. World first makes every
 * panel and button under one Canvas, then passes those same objects to LevelSelectScript,
 * LevelSelector and LevelManagerNew, so the three scripts share one set of instances.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    /// <summary>The music with its on/off pictures, on a SoundButton.</summary>
    static void Music()
    {
        var on = Obj("SoundOn");
        var off = Obj("SoundOff");
        // Add returns the AudioSource, and its gameObject leads back to Music, so the SoundButton
        // sits on the same object as the source; SoundOn and SoundOff stay at the scene's root.
        Obj("Music").Add<AudioSource>().gameObject.Add<SoundButton>(s => { s.SoundOn = on; s.SoundOff = off; });
    }

    static void MainMenu()
    {
        Music();
        Obj("Play").Add<Button>().gameObject.Add<HomeExit>();
    }

    static void World()
    {
        Music();
        var canvas = Obj("Canvas");
        // Both helpers parent to the Canvas at (0, 0). Button returns the GameObject, not the
        // Button component, and a button starts interactable unless false is passed.
        GameObject Panel(string name, bool active = true) => Obj(name, canvas, active: active);
        GameObject Button(string name, bool interactable = true) => Obj(name, canvas).Add<Button>(b => b.interactable = interactable).gameObject;

        var stage = Panel("LevelStage");
        var levelPanel = Panel("LevelPanel");
        var pack5 = Panel("LevelPack5", false);
        var pack6 = Panel("LevelPack6", false);
        var back = Button("Back");
        var home = Button("Home");
        var arrow1 = Panel("Arrow1");
        var arrow2 = Panel("Arrow2");
        // i runs from 2 to 4, so Pack2, Pack3 and Pack4 are made, all non-interactable.
        for (int i = 2; i <= 4; i++) Button("Pack" + i, false);
        for (int i = 2; i <= 13; i++) { Panel("LockedLevel" + i); Button("Level" + i); }
        // Made as level1 to level15 in order, so buttons[0] is level1; this array goes to
        // LevelManagerNew.
        var buttons = Enumerable.Range(1, 15).Select(i => Button("level" + i)).ToArray();
        // LevelManagerNew only opens the worlds, so they start locked in the scene.
        var world2 = Button("World2", false);
        var world3 = Button("World3", false);
        // The names' order here is the order read back by index below: info[0] is Shivajiinfo and
        // info[9] is farzandinfo.
        var info = new[] { "Shivajiinfo", "BajiPrabhuinfo", "Yashwantiinfo", "Tanajiinfo", "Mavaleinfo", "Mavale2info", "Jijauinfo", "Jijau2info", "creatorinfo", "farzandinfo" }
            .Select(n => Panel(n)).ToArray();
        // The loading screen's parts start hidden, all but the LoadingText panel.
        var background = Panel("LoadingBackground", false);
        var progress = Panel("ProgressText", false);
        progress.Add<Text>();
        var bar = Panel("ProgressBar", false);
        var pictures = Enumerable.Range(1, 3).Select(i => Panel("LoadingPicture" + i, false)).ToArray();
        var loadingText = Panel("LoadingText").Add<Text>();

        var select = Obj("LevelSelect", canvas);
        select.Add<AudioSource>();
        select.Add<LevelSelectScript>(s =>
        {
            // LevelSelectScript sees only the main level panel, while LevelManagerNew below gets
            // it together with LevelPack5 and LevelPack6, in that order.
            s.levelScreens = new[] { levelPanel };
            s.World2 = world2;
            s.World3 = world3;
            s.LevelStage = stage;
            s.LevelPack5 = pack5;
            s.LevelPack6 = pack6;
            s.BackButton = back;
            s.HomeButton = home;
            s.loadingText = loadingText;
            s.background = background;
            s.ptext = progress;
            s.progressBar = bar;
            s.Arrow1 = arrow1;
            s.Arrow2 = arrow2;
            s.objectPool = pictures;
            s.Shivajiinfo = info[0];
            s.BajiPrabhuinfo = info[1];
            s.Yashwantiinfo = info[2];
            s.Tanajiinfo = info[3];
            s.Mavaleinfo = info[4];
            s.Mavale2info = info[5];
            s.Jijauinfo = info[6];
            s.Jijau2info = info[7];
            s.creatorinfo = info[8];
            s.farzandinfo = info[9];
        });
        Obj("LevelSelector", canvas).Add<LevelSelector>(s =>
        {
            s.LevelSelectionPanel = levelPanel;
            // PanelToHide and PanelToHide1 both point at the same LevelStage panel.
            s.PanelToHide = s.PanelToHide1 = stage;
            s.PanelToHide2 = pack5;
            s.PanelToHide3 = pack6;
            s.PanelToHide4 = arrow1;
            s.PanelToHide5 = arrow2;
            s.BackButton = back;
            s.HomeButton = home;
            s.Arrow1 = arrow1;
            s.Arrow2 = arrow2;
        });
        Obj("LevelManager", canvas).Add<LevelManagerNew>(m =>
        {
            m.World2 = world2;
            m.World3 = world3;
            m.levelScreens = new[] { levelPanel, pack5, pack6 };
            m.buttons = buttons;
        });
        Obj("Map", canvas).Add<Image>().gameObject.Add<UIZoomImage>();
        Obj("Ads").Add<AdMobExample>();
    }
}
