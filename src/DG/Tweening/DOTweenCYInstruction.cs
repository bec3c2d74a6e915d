/*
 * Wraps a DOTween Tween in Unity CustomYieldInstruction classes, so a coroutine can yield until
 * the tween completes, rewinds, is killed, finishes a set number of loops, reaches a position, or
 * starts. Unity reads keepWaiting each frame and resumes the coroutine once it returns false. Each
 * check first tests t.active, so a killed tween always ends the wait.
 */
using UnityEngine;

namespace DG.Tweening
{
    /// <summary>Coroutine instructions as seen in <see href="https://docs.unity3d.com/ScriptReference/CustomYieldInstruction.html">CustomYieldInstruction</see></summary>
    public static class DOTweenCYInstruction
    {
        public class WaitForCompletion : CustomYieldInstruction
        {
            private readonly Tween t;

            public WaitForCompletion(Tween tween) { t = tween; }

            public override bool keepWaiting { get { return t.active && !t.IsComplete(); } }
        }

        public class WaitForRewind : CustomYieldInstruction
        {
            private readonly Tween t;

            public WaitForRewind(Tween tween) { t = tween; }

            /// <summary>
            /// Waits until the tween has played at least once and its position, scaled by completed
            /// loops plus one, is back at zero.
            /// </summary>
            public override bool keepWaiting { get { return t.active && (!t.playedOnce || t.position * (t.CompletedLoops() + 1) > 0); } }
        }

        public class WaitForKill : CustomYieldInstruction
        {
            private readonly Tween t;

            public WaitForKill(Tween tween) { t = tween; }

            public override bool keepWaiting { get { return t.active; } }
        }

        public class WaitForElapsedLoops : CustomYieldInstruction
        {
            private readonly Tween t;
            private readonly int elapsedLoops;

            public WaitForElapsedLoops(Tween tween, int elapsedLoops)
            {
                t = tween;
                this.elapsedLoops = elapsedLoops;
            }

            /// <summary>
            /// Ends once CompletedLoops reaches elapsedLoops; an elapsedLoops of 3 waits through
            /// three full loops.
            /// </summary>
            public override bool keepWaiting { get { return t.active && t.CompletedLoops() < elapsedLoops; } }
        }

        public class WaitForPosition : CustomYieldInstruction
        {
            private readonly float position;
            private readonly Tween t;

            public WaitForPosition(Tween tween, float position)
            {
                t = tween;
                this.position = position;
            }

            /// <summary>
            /// Compares against position times completed loops plus one: with two loops done and
            /// the tween at 0.5, the product is 1.5, so a target of 1.2 ends the wait.
            /// </summary>
            public override bool keepWaiting { get { return t.active && t.position * (t.CompletedLoops() + 1) < position; } }
        }

        public class WaitForStart : CustomYieldInstruction
        {
            private readonly Tween t;

            public WaitForStart(Tween tween) { t = tween; }

            public override bool keepWaiting { get { return t.active && !t.playedOnce; } }
        }
    }
}
