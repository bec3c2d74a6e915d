/*
 * Builder of the ship run (11).
 */
using UnityEngine;

public static partial class Scenes
{
    static void Scene11()
    {
        ShipSceneController ship = Script<ShipSceneController>("s10");
        // The ship rides with the camera, which runs from x 0 to -47; it starts in the lower lane.
        GameObject cam = Obj("Main Camera");
        GameObject boat = Obj("ship", -0.33f, -1.47f, cam);
        boat.AddComponent<s10_col>();
        Box(boat, false);
        // The stones lie in turn in the lower (y -1.47) and the upper (y -0.1) lane on the way.
        float[] stones = { -8f, -18f, -28f, -38f };
        for (int i = 0; i < stones.Length; i++)
        {
            GameObject stone = Obj("stone" + (i + 1), stones[i], i % 2 == 0 ? -1.47f : -0.1f);
            stone.tag = "stones";
            Box(stone, true);
        }
        // The ship's engine sounds from the start.
        Obj("shipsound").GetComponent<AudioSource>().Play();

        Button("DownBtn", ship.gameObject, "DownBtn", null, null, 4f, -2.5f);
        Button("UpBtn", ship.gameObject, "UpBtn", null, null, 4f, -1f);
        Button("replay", ship.gameObject, null, null, "tapReplay").transform.localScale = Vector3.zero;
        GameObject next = Button("next", ship.gameObject, null, null, "next", 4f, 0f).gameObject;
        next.transform.localScale = Vector3.zero;
        next.AddComponent<LeftArrowEffect>().enabled = false;
    }
}
