/*
 * Builders of the oil filling (8), the single valve (9) and the final scene (10).
 */
using UnityEngine;

public static partial class Scenes
{
    static void Scene8()
    {
        OilFillingScene filling = Script<OilFillingScene>("OilFillingScene");
        for (int i = 1; i < 4; i++) Button("valve" + i, filling.gameObject, null, null, "valveBtn", 3f * i - 4f, 1f, argument: i);
        Obj("crude_oil", -1f, 0f).AddComponent<tk2dTiledSprite>();
        // The light flashes only once the second valve is open.
        Obj("light", 5f, 2f).AddComponent<Animator>().enabled = false;
        // It pops in from nothing.
        Button("next", filling.gameObject, null, null, "next", 8f, -2.5f).transform.localScale = Vector3.zero;
    }

    static void Scene9()
    {
        SingleValveScene valve = Script<SingleValveScene>("SingleValveScene");
        Button("valve", valve.gameObject, null, null, "tapValve", 1f, 1f);
        // It pops in from nothing.
        Button("next", valve.gameObject, null, null, "next", 3.5f, -2.5f).transform.localScale = Vector3.zero;
    }

    static void Scene10()
    {
        s15_final final = Script<s15_final>("s15_final");
        // Both slide in from the right to x 8.66.
        Button("home", final.gameObject, null, null, "home", 12.66f, 1.27f);
        Button("replay", final.gameObject, null, null, "replay", 12.66f, 0.21f);
    }
}
