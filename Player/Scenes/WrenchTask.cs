/*
 * Builder of the wrench task (13).
 */
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    static void Scene13()
    {
        GameObject task = Script<WrenchTaskScene>("s13").gameObject;
        // The wrench comes in from the right, where it leaves to.
        Obj("wrench", 6.13f, -0.33f);

        // The bolts stand where the wrench is put on them, and the new screws go where the bolts
        // were; their triggers stay off until their turn.
        Vector2[] spots = { new Vector2(-2.87f, 1.13f), new Vector2(1.6f, 1.14f), new Vector2(0.02f, -0.17f) };
        for (int i = 1; i <= 3; i++)
        {
            GameObject bolt = Script<WrenchTaskCollider>("part" + i).gameObject;
            bolt.transform.position = spots[i - 1];
            Box(bolt, false).enabled = false;
            GameObject col = Script<WrenchTaskCollider>("col" + i).gameObject;
            col.transform.position = spots[i - 1];
            Box(col, false).enabled = false;
            // The screws wait off screen until they are brought in.
            Obj("part_" + i, 6.5f, -0.85f).tag = "screws";
        }

        // The parts to take off, and the new parts (waiting off screen) with their outlines where
        // the old ones were.
        Obj("parts");
        for (int i = 4; i <= 8; i++)
        {
            float x = -3f + (i - 4) * 1.2f;
            Button("part" + i, task, null, null, "tapParts", x, -1.2f, argument: i);
            string part = "part" + (i - 3) + (i - 3);
            Obj(part, 6.5f, -1.16f).tag = "parts";
            Obj(part + "a", x, -1.2f);
        }

        // next pops in from nothing.
        Button("next", task, null, null, "next", 3.8f, -2.3f).transform.localScale = Vector3.zero;

        // The promotion image waits off screen on the left.
        GameObject canvas = Script<ShowImage>("Canvas").gameObject;
        GameObject promo = Obj("promo", -11112.95f, -1.66f, canvas);
        canvas.GetComponent<ShowImage>().imageToDisplay = promo;
        Obj("image", 0f, 0f, promo).AddComponent<Image>();
    }
}
