/*
 * Builder of the nail site (2): the drill digs six holes, a nail is hammered into each, and six
 * wires are laid before the signal runs.
 */
using UnityEngine;

public static partial class Scenes
{
    static void Scene2()
    {
        NailSceneController s1 = Script<NailSceneController>("s1");
        s1.landFreq = Obj("landFreq");
        s1.vanFreqCheck = Obj("vanFreqCheck");
        s1.vanFreqCheck.SetActive(false);

        // The drill drops in from above; its child "col" is the bit that meets the armed hole.
        GameObject drill = Obj("drill", -8.71f, 7.67f);
        Box(Obj("col", 0f, 0f, drill), false);

        for (int i = 1; i <= 6; i++)
        {
            // The drill snaps to x -8.17 plus 2.45 a hole, the nails to -8.17 plus 2.4491 a nail.
            // The hole targets lie under the drill's resting height, so the drill must be dragged
            // down onto them; the hammer targets sit at the head of the placed nail.
            float hole = -8.17f + 2.45f * (i - 1);
            Obj("hole" + i, hole, 0f).transform.localScale = new Vector3(1f, 0f, 1f);
            Obj("col" + i, hole, 0f);
            Obj("nailcol" + i, -8.17f + 2.4491f * (i - 1), 2f);
        }

        // Wires 1 to 4 are laid on the left, 5 and 6 after the camera pans right; each is dragged
        // down onto its slot.
        float[] wireX = { -8.6f, -6.6f, -4.6f, -2.6f, 2f, 4f };
        for (int i = 1; i <= 6; i++)
        {
            GameObject wire = Obj("wire" + i, wireX[i - 1], 5f);
            wire.tag = "wires";
            wire.transform.localScale = Vector3.zero;
            Obj("wire" + i + "a", wireX[i - 1], 3.8f);
        }
        Obj("wires");

        Button("on", s1.gameObject, null, null, "onBtn", -2.02f, 0.5f);
        Button("next", s1.gameObject, null, null, "next", 3f, -2f).transform.localScale = Vector3.zero;
    }
}
