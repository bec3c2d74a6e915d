/*
 * Builder of the tanker road (7): the tanker drives in, rides with the camera towards the factory
 * and changes lanes while the cars come in theirs.
 */
using UnityEngine;

public static partial class Scenes
{
    static void Scene7()
    {
        TankerCarScene road = Script<TankerCarScene>("s6");
        // The tanker drives in to x -33.9, then rides with the camera; the lane taps set it at x
        // -4.7 from the camera, so the camera starts there.
        GameObject camera = Obj("Main Camera");
        camera.transform.localPosition = new Vector3(-29.2f, 0f, -10f);
        camera.AddComponent<Camera>();

        // Its box stands at its wheels, below its middle: in the upper lane (y -1.18) it meets the
        // "car_" cars (y -1.71), in the lower lane (y -2.18) the "car" cars (y -2.55).
        GameObject tanker = Obj("tanker", -40f, -1.18f);
        tanker.AddComponent<TankerCarCollider>();
        Box(tanker, true, 3f, 0.6f).center = new Vector3(0f, -0.45f, 0f);
        // The road's end, past the tanker's start, where the cars end their drive.
        GameObject end = Obj("carsCollider", -49f, -2.1f);
        end.AddComponent<TankerCarCollider>();
        Box(end, true, 1f, 2f);

        // The cars start at the factory in their lanes: car1 and car2 in the lower, car3 and car4
        // in the upper.
        road.car1 = Car("car1", -2.55f);
        road.car2 = Car("car2", -2.55f);
        road.car3 = Car("car3", -1.71f);
        road.car4 = Car("car4", -1.71f);
        Obj("cars");

        Button("DownBtn", road.gameObject, "DownBtn", null, null, -4f, -2.6f);
        Button("UpBtn", road.gameObject, "UpBtn", null, null, -4f, -1.4f);
        // Both pop in from nothing.
        Button("replay", road.gameObject, null, null, "tapReplay", 0f, 0f).transform.localScale = Vector3.zero;
        Button("next", road.gameObject, null, null, "next", 3.5f, -2.5f).transform.localScale = Vector3.zero;
    }

    /// <summary>A car kept out of the scene, tagged cars, with its two wheels as children.</summary>
    static GameObject Car(string name, float lane)
    {
        GameObject car = Engine.Prefab(name);
        car.transform.localPosition = new Vector3(30f, lane, 0f);
        car.tag = "cars";
        Box(car, false, 2f, 0.4f);
        Engine.Prefab("wheel1", car.transform);
        Engine.Prefab("wheel2", car.transform);
        return car;
    }
}
