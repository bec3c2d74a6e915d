/*
 * Builder of the pipe repair (12).
 */
using UnityEngine;

public static partial class Scenes
{
    static void Scene12()
    {
        PipeRepairGame game = Script<PipeRepairGame>("s12");
        // The ship sails in from the right to x -4.9; the spot where the pipes go in (x -5.08) and
        // the drill rod ride on it.
        GameObject ship = Obj("ship", 1f, 2.6f);
        Obj("shipsound").GetComponent<AudioSource>().Play();
        GameObject shipCol = Obj("shipCol", -0.18f, -1.38f, ship);
        shipCol.AddComponent<PipeCollision>();
        Box(shipCol, true);
        // The rod waits above the ship and goes down to y -4.45 under it; its crushing end meets
        // holeCol on the sea bed for the last unit of the way down.
        GameObject rod = Obj("extension rod", -0.18f, 4.38f, ship);
        Box(Obj("crusheCol", 0f, -4f, rod), false, 0.4f, 0.4f);
        GameObject holeCol = Obj("holeCol", -5.08f, -5.6f);
        holeCol.AddComponent<PipeCollision>();
        Box(holeCol, true);
        Obj("hole", -5.08f, -6.2f).transform.localScale = new Vector3(1f, 0f, 1f);

        // The pipes pop in on the deck beside the ship, each with its top as a child.
        string[] pipes = { "ironpipe", "pipe1", "pipe2" };
        for (int i = 0; i < pipes.Length; i++)
        {
            GameObject pipe = Obj(pipes[i], -1.5f - i * 1.2f, 0.5f);
            pipe.transform.localScale = Vector3.zero;
            Obj("top", 0f, 0.5f, pipe);
        }

        Button("Btn", game.gameObject, "BtnDown", "BtnUp", null, 4f, -2.5f);
        Button("next", game.gameObject, null, null, "next", 4f, 0f).transform.localScale = Vector3.zero;
    }
}
