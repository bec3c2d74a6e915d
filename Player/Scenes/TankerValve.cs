/*
 * Builder of the tanker valve (5): the valve turned twice, the text and the next button that pop in.
 */
using UnityEngine;

public static partial class Scenes
{
    static void Scene5()
    {
        TankerSceneController scene = Script<TankerSceneController>("TankerSceneController");
        Button("valve", scene.gameObject, null, null, "tapValve", -5.4f, 0.5f);
        // The text and the next button pop in from nothing.
        Obj("txt", 0f, 2f).transform.localScale = Vector3.zero;
        Button("next", scene.gameObject, null, null, "next", 4f, -2.5f).transform.localScale = Vector3.zero;
    }
}
