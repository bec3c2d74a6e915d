/*
 * Builders of the sea chain's tanker fill (15) and valve task (16).
 */
using UnityEngine;

public static partial class Scenes
{
    static void Scene15()
    {
        GameObject station = Script<TankerScene>("s9").gameObject;
        // The tanker drives in from off screen on the left, under s9 as it is left again.
        Obj("tanker", -12f, -1.7f, station);
        Button("lid", station, null, null, "tapLid", -6.07f, -1.4f);
        Button("valve", station, null, null, "tapValve", 3.2f, -1.5f);
        // The pipe and next pop in from nothing.
        Obj("pipe", 4.13f, -0.5f).transform.localScale = Vector3.zero;
        Button("next", station, null, null, "next", 3.8f, -2.3f).transform.localScale = Vector3.zero;
    }

    static void Scene16()
    {
        GameObject task = Script<ValveTaskScene>("ValveTaskScene").gameObject;
        Button("valve", task, null, null, "valveBtn", 0f, -1f);
        // next pops in from nothing.
        Button("next", task, null, null, "next", 3.8f, -2.3f).transform.localScale = Vector3.zero;
    }
}
