// Plays the host's scene as a player would: finds the next platform and presses the key that
// reaches it (or the one that misses it).
using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Game
{
    public static Scene Start(params string[] switches)
    {
        var scene = new Scene(switches);
        scene.Play(0.5f);
        return scene;
    }

    public static Scene Playing()
    {
        var scene = Start("SkipTutorial");
        scene.Run("click PlayButton");
        return scene;
    }

    // The tutorial course: right, middle, left, middle, left, right, left, right, left.
    public static Scene Tutorial()
    {
        var scene = Start();
        scene.Run("click HowToPlayButton");
        scene.Run("click PlayButton");
        return scene;
    }

    // Dead after one good move, with the ad overlay up.
    public static Scene Overlay()
    {
        var scene = Playing();
        Move(scene);
        Fall(scene);
        scene.Run("wait 3");
        return scene;
    }

    public static string Lane(Component c) =>
        c.transform.position.x < -1 ? "left" : c.transform.position.x > 1 ? "right" : "middle";

    public static int Row(float y) => (int)System.Math.Round((y + 7) / 3.5);

    public static int NinjaRow(Scene scene) => Row(scene.Find("Ninja").transform.position.y - 0.6f);

    // The standing platforms above the ninja, lowest first.
    public static SelfDestruct[] Above(Scene scene) => Object.FindObjectsOfType<SelfDestruct>()
        .Where(p => p.gameObject.layer != 0 && Row(p.transform.position.y) > NinjaRow(scene))
        .OrderBy(p => p.transform.position.y).ToArray();

    // From the middle the key names the lane; from an edge, the key towards the middle dashes there
    // and the other ports to the far edge.
    public static string Key(Scene scene, bool reaches = true)
    {
        string from = Lane(scene.Find("Ninja").transform), to = Lane(Above(scene)[0]);
        string key = from == "middle" ? to : (to == "middle") == (from == "left") ? "right" : "left";
        return reaches ? key : key == "left" ? "right" : "left";
    }

    public static string Move(Scene scene) => scene.Run(Key(scene));

    public static string Fall(Scene scene) => scene.Run(Key(scene, false));

    public static string Clip(Scene scene) =>
        scene.Find("Ninja").GetComponent<Animator>().GetCurrentAnimatorClipInfo(0)[0].clip.name;
}
