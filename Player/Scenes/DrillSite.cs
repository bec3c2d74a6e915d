/*
 * Builder of the drill site (6): the rig whose crusher drills down through col1 and sideways
 * through col2, the pop-up's ten buttons, the pump's on button, the tanker's valve and the end.
 */
using UnityEngine;

public static partial class Scenes
{
    static void Scene6()
    {
        DrillSiteController scene = Script<DrillSiteController>("DrillSiteController");
        GameObject site = scene.gameObject;
        Button("DownBtn", site, "DownBtn", "DownUp", null, -7f, 1f);
        Button("LeftBtn", site, "LeftBtn", "LeftUp", null, -8f, 1f);

        // The rig drives in from where it leaves to; the rod drops 5 units to local y -1.42 and
        // the crusher hangs 4.37 below it, so crusheCol goes from y 1.53 down to -3.47 at x 5.92,
        // then sideways to (4.05, -4.81).
        GameObject digger = Obj("digger", 14f, 2.32f);
        GameObject rod = Obj("extension rod", 0f, 3.58f, digger);
        GameObject crusher = Obj("crusher", 0f, -4.37f, rod);
        Box(Obj("crusheCol", 0f, 0f, crusher), false, 0.5f, 0.5f);
        // col1 meets it half a second into the drop; col2 lies on the sideways run.
        GameObject col1 = Obj("col1", 5.92f, -1.5f);
        Box(col1, true, 1f, 4.5f);
        col1.AddComponent<CollisionScript>();
        GameObject col2 = Obj("col2", 4.6f, -4.4f);
        Box(col2, false, 1.6f, 1.2f).enabled = false;
        col2.AddComponent<CollisionScript>();
        // The holes grow from nothing in y.
        Obj("hole1", 5.92f, -1.5f).transform.localScale = new Vector3(1f, 0f, 1f);
        Obj("hole2", 4.6f, -4.4f).transform.localScale = new Vector3(1f, 0f, 1f);

        for (int i = 1; i < 11; i++)
            Button("btn" + i, site, null, null, "tapBtn", 2.5f + (i - 1) % 5, i < 6 ? 3.5f : 2.5f, argument: i);
        // The pump pops in from nothing.
        Obj("machine1", -3f, 0f).transform.localScale = Vector3.zero;
        Button("on", site, null, null, "onBtn", -3f, -1f);
        Button("valve", site, null, null, "tapValve", -5.4f, 0.5f);

        tk2dButton next = Button("next", site, null, null, "next", 4f, -2.5f);
        next.enabled = false;
        next.transform.localScale = Vector3.zero;
        scene.nextButton = next.gameObject;
        // The rate-us box holds the button that goes on to the next scene.
        scene.rateUsBox = Obj("rateUsBox");
        Button("later", site, null, null, "next", 0f, -1f, scene.rateUsBox);
        scene.rateUsBox.SetActive(false);
    }
}
