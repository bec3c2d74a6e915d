/*
 * Wraps iTween and tk2dSprite calls behind helpers that look objects up by name with
 * GameObject.Find, so callers can animate or restyle scene objects without holding references.
 * Each tween helper copies its arguments into an iTween.Hash, and when the tween ends iTween sends
 * the method named CompleteFunc to Obj. The plain variants take a duration, the Speed variants
 * take a rate so their duration scales with distance, and the Loop variants add a loop type.
 * GameObject.Find sees only active objects, and a name that matches none makes the transform and
 * sprite helpers throw.
 */
using UnityEngine;

public class iTweens : MonoBehaviour
{
    void Start()
    {

    }
    #region 旋转相关
    /// <summary>
    /// Rotates to the absolute Z angle RotationZ over time seconds in world space, because islocal
    /// is not set.
    /// </summary>
    public void Rotations(string name, float RotationZ, float time, float delay, iTween.EaseType EasingEffect, string CompleteFunc, GameObject Obj)
    {
        iTween.RotateTo(GameObject.Find(name), iTween.Hash(
            "z", RotationZ,
            "time", time,
            "delay", delay,
            "easetype", EasingEffect,
            "oncomplete", CompleteFunc,
            "oncompletetarget", Obj));
    }
    /// <summary>
    /// Speed is in degrees per second and islocal is true, so the angle is measured against the
    /// parent: turning from 0 to 90 at speed 45 takes 2 s.
    /// </summary>
    public void RotationsSpeed(string name, float RotationZ, float speed, float delay, iTween.EaseType EasingEffect, string CompleteFunc, GameObject Obj)
    {
        iTween.RotateTo(GameObject.Find(name), iTween.Hash(
            "z", RotationZ,
            "speed", speed,
            "islocal", true,
            "delay", delay,
            "easetype", EasingEffect,
            "oncomplete", CompleteFunc,
            "oncompletetarget", Obj));
    }
    /// <summary>
    /// Works like RotationsSpeed but repeats according to loopEffect: loop restarts from the first
    /// angle, and pingPong swings back and forth.
    /// </summary>
    public void RotationsLoop(string name, float RotationZ, float speed, float delay, iTween.EaseType EasingEffect, iTween.LoopType loopEffect, string CompleteFunc, GameObject Obj)
    {
        iTween.RotateTo(GameObject.Find(name), iTween.Hash(
            "z", RotationZ,
            "speed", speed,
            "islocal", true,
            "delay", delay,
            "easetype", EasingEffect,
            "looptype", loopEffect,
            "oncomplete", CompleteFunc,
            "oncompletetarget", Obj));
    }
    /// <summary>
    /// Sets the rotation relative to the parent at once, with no tween.
    /// </summary>
    public void LocalRotation(string Name, float XRot, float YRot, float ZRot)
    {
        GameObject.Find(Name).transform.localRotation = Quaternion.Euler(XRot, YRot, ZRot);
    }
    /// <summary>
    /// Sets the world-space Euler angles at once.
    /// </summary>
    public void EulerAngleRotation(string Name, float XRot, float YRot, float ZRot)
    {
        GameObject.Find(Name).transform.eulerAngles = new Vector3(XRot, YRot, ZRot);
    }
    #endregion
    #region 位置相关
    /// <summary>
    /// Moves in parent space to PosX, PosY over time seconds, and z is not targeted.
    /// </summary>
    public void Moves(string name, float PosX, float PosY, float time, float delay, iTween.EaseType EasingEffect, string CompleteFunc, GameObject Obj)
    {
        iTween.MoveTo(GameObject.Find(name), iTween.Hash(
            "x", PosX,
            "y", PosY,
            "time", time,
            "islocal", true,
            "delay", delay,
            "easetype", EasingEffect,
            "oncomplete", CompleteFunc,
            "oncompletetarget", Obj));
    }
    /// <summary>
    /// Unlike Moves, this targets world coordinates and moves at a rate: 4 units at speed 2 takes 2
    /// s.
    /// </summary>
    public void MovesSpeed(string name, float PosX, float PosY, float speed, float delay, iTween.EaseType EasingEffect, string CompleteFunc, GameObject Obj)
    {
        iTween.MoveTo(GameObject.Find(name), iTween.Hash(
            "x", PosX,
            "y", PosY,
            "speed", speed,
            "delay", delay,
            "easetype", EasingEffect,
            "oncomplete", CompleteFunc,
            "oncompletetarget", Obj));
    }
    /// <summary>
    /// Makes a world-space move of fixed duration that repeats according to loopEffect.
    /// </summary>
    public void MovesLoop(string name, float PosX, float PosY, float time, float delay, iTween.EaseType EasingEffect, iTween.LoopType loopEffect, string CompleteFunc, GameObject Obj)
    {
        iTween.MoveTo(GameObject.Find(name), iTween.Hash(
            "x", PosX,
            "y", PosY,
            "time", time,
            "delay", delay,
            "easetype", EasingEffect,
            "looptype", loopEffect,
            "oncomplete", CompleteFunc,
            "oncompletetarget", Obj));
    }
    #endregion
    #region 缩放相关
    public void LocalPosition(string Name, float XPos, float YPos)
    {
        // The two-argument Vector3 sets local z to 0.
        GameObject.Find(Name).transform.localPosition = new Vector3(XPos, YPos);
    }
    /// <summary>
    /// ScaleTo targets local scale, so PosX and PosY are scale factors, not positions.
    /// </summary>
    public void Scales(string name, float PosX, float PosY, float time, float delay, iTween.EaseType EasingEffect, string CompleteFunc, GameObject Obj)
    {
        iTween.ScaleTo(GameObject.Find(name), iTween.Hash(
            "x", PosX,
            "y", PosY,
            "time", time,
            "delay", delay,
            "easetype", EasingEffect,
            "oncomplete", CompleteFunc,
            "oncompletetarget", Obj));
    }
    public void ScalesSpeed(string name, float PosX, float PosY, float speed, float delay, iTween.EaseType EasingEffect, string CompleteFunc, GameObject Obj)
    {
        iTween.ScaleTo(GameObject.Find(name), iTween.Hash(
            "x", PosX,
            "y", PosY,
            "speed", speed,
            "delay", delay,
            "easetype", EasingEffect,
            "oncomplete", CompleteFunc,
            "oncompletetarget", Obj));
    }
    public void ScalesLoop(string name, float PosX, float PosY, float time, float delay, iTween.EaseType EasingEffect, iTween.LoopType loopEffect, string CompleteFunc, GameObject Obj)
    {
        iTween.ScaleTo(GameObject.Find(name), iTween.Hash(
            "x", PosX,
            "y", PosY,
            "time", time,
            "delay", delay,
            "easetype", EasingEffect,
            "looptype", loopEffect,
            "oncomplete", CompleteFunc,
            "oncompletetarget", Obj));
    }
    public void LocalScale(string Name, float XScale, float YScale)
    {
        // Sets local scale at once, and the two-argument Vector3 also makes the z scale 0.
        GameObject.Find(Name).transform.localScale = new Vector3(XScale, YScale);
    }
    #endregion

    #region 改变精灵图片
    public void ChangeSprite(string Name, string ChangeName)
    {
        // Looks the new sprite up by name in the sprite's current collection and switches to that
        // id.
        GameObject.Find(Name).GetComponent<tk2dSprite>().SetSprite(GameObject.Find(Name).GetComponent<tk2dSprite>().Collection.GetSpriteIdByName(ChangeName));
    }
    #endregion

    #region 调整透明度
    public void Clr(string Name, float Oppacity)
    {
        // Resets RGB to white, so any tint is lost, and sets alpha to Oppacity on a 0–1 scale.
        GameObject.Find(Name).GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, Oppacity);
    }
    #endregion

    #region 调整颜色
    public void ClrIngredients(string Name, float Clr1, float Clr2, float Clr3, float Oppacity)
    {
        // Every channel, alpha included, takes a value from 0 to 255: 255, 128, 0, 255 becomes (1,
        // about 0.502, 0, 1).
        GameObject.Find(Name).GetComponent<tk2dSprite>().color = new Color(Clr1 / 255, Clr2 / 255, Clr3 / 255, Oppacity / 255);
    }
    #endregion

    #region 调整图层顺序
    public void SortingOrders(string Name, int OrderLayer)
    {
        // Higher orders draw in front of lower ones within the same sorting layer.
        GameObject.Find(Name).GetComponent<tk2dSprite>().SortingOrder = OrderLayer;
    }

    #endregion
    void Update()
    {

    }
}
