/*
 * Builder of the signal check (14).
 */
using UnityEngine;

public static partial class Scenes
{
    static void Scene14()
    {
        SignalSceneController signal = Script<SignalSceneController>("SignalSceneController");
        Obj("shipsound").GetComponent<AudioSource>().Play();
        // The weak signal shows until the third round of bars; the strong one replaces it.
        signal.signal1 = Obj("signal1");
        signal.signal2 = Obj("signal2");
        signal.signal2.SetActive(false);
        Button("on", signal.gameObject, null, null, "onBtn", 0f, -2f);
        Button("next", signal.gameObject, null, null, "next", 4f, 0f).transform.localScale = Vector3.zero;
    }
}
