/*
 * Builder of the crane site (3): the driller and the digger, the hole's trigger where the digger's
 * crusher reaches down, the pipes and their trigger, and the crane buttons.
 */
using UnityEngine;

public static partial class Scenes
{
    static void Scene3()
    {
        CraneSiteController site = Script<CraneSiteController>("s2");
        GameObject s2 = site.gameObject;
        // Both cranes drive in from the right; the digger waits inactive until the driller leaves.
        site.drillCrane = Obj("drillCrane");
        Obj("driller", 10f, 2.32f, site.drillCrane);
        site.digCrane = Obj("digCrane");
        GameObject digger = Obj("digger", 10f, 2.32f, site.digCrane);
        // The rod rests up at local y 4.69 (where the code lifts it back) and sinks to -1.57;
        // crusheCol rides at its tip.
        GameObject rod = Obj("extension rod", 0f, 4.69f, digger);
        Box(Obj("crusheCol", 0f, 0f, rod), false);
        site.digCrane.SetActive(false);

        // The hole's trigger stands where crusheCol gets to with the rod down at the work spot (x 0.49).
        GameObject col = Obj("col", 0.49f, 2.32f - 1.57f);
        Box(col, true);
        col.AddComponent<CollisionScript>();
        // The pipes' trigger stands where the code sets a pipe down; showPipes switches it on.
        GameObject pipeCol = Obj("pipeCol", -0.04f, 1.28f);
        Box(pipeCol, true).enabled = false;
        pipeCol.AddComponent<CollisionScript>();
        // The holes and the concrete grow from nothing in y.
        foreach (string name in new[] { "hole", "bighole", "cementhole", "concrete" })
            Obj(name, 0.49f, 0.75f).transform.localScale = new Vector3(1f, 0f, 1f);
        // The pipes pop in from nothing; s2_drag lifts each one's child with it.
        for (int i = 1; i < 3; i++)
        {
            GameObject pipe = Obj("pipe" + i, -5f + 1.5f * i, 1.5f);
            pipe.transform.localScale = Vector3.zero;
            Obj("pipe" + i + " end", 0f, 0.4f, pipe);
        }

        Button("LeftBtn", s2, "LeftBtn", "LeftUp", null, 2.6f, -2.6f);
        Button("RightBtn", s2, "RightBtn", "RightUp", null, 3.8f, -2.6f);
        Button("UpBtn", s2, "UpBtn", "UpUp", null, -2.6f, -2f);
        Button("DownBtn", s2, "DownBtn", "DownUp", null, -2.6f, -3f);
        Button("Btn", s2, "BtnDown", "BtnUp", null, -3.9f, -2.6f);
        Button("next", s2, null, null, "next", 3.8f, 2.5f).transform.localScale = Vector3.zero;
    }
}
