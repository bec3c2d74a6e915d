/*
 * Builder of the repair scene (4): the sixteen parts and their outlines, the wrench and the bolts
 * it turns.
 */
using UnityEngine;

public static partial class Scenes
{
    static void Scene4()
    {
        RepairSceneController repair = Script<RepairSceneController>("s3");
        // The parts pop in from nothing in two rows along the bottom; their outlines, hidden until
        // a part is held, stand together in the middle, more than 1.4 above them.
        for (int i = 1; i <= 16; i++)
        {
            int column = (i - 1) % 8;
            Obj("part" + i, -4.2f + 1.2f * column, i <= 8 ? -2.1f : -2.9f).transform.localScale = Vector3.zero;
            Obj("part" + i + "a", -2.1f + 0.6f * column, i <= 8 ? 1.4f : 0.6f).AddComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0f);
        }
        Obj("part15a (1)", 2.7f, 0.6f).AddComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0f);

        // The wrench waits off the left edge, where it leaves to at the end.
        Obj("wrench", -6.27f, -0.93f);
        // The bolts stand where the code sets the wrench for each; dragWrench switches them on in turn.
        Vector2[] bolts = { new Vector2(1.85f, -0.96f), new Vector2(2.45f, -0.29f), new Vector2(2.04f, 1.38f), new Vector2(-0.06f, 1.46f), new Vector2(-2.33f, 0.94f) };
        for (int i = 0; i < bolts.Length; i++)
            Box(Obj("col" + (i + 1), bolts[i].x, bolts[i].y), true).enabled = false;

        Button("next", repair.gameObject, null, null, "next", 3.8f, 2.5f).transform.localScale = Vector3.zero;
    }
}
