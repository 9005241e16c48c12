// Stand-in for DOTween (DG.Tweening): a tween advanced by scaled time on EngineHost.FrameTick.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public enum Ease { Linear, OutBack }
    public enum LoopType { Restart, Yoyo }
    public enum PathType { Linear, CatmullRom }
    public enum PathMode { Ignore, TopDown2D }

    public class Tweener
    {
        static readonly List<Tweener> all = new List<Tweener>();

        readonly Transform target;
        readonly bool hasTarget;
        readonly float duration;
        // Reads the start values (relative or not) and returns the setter taking the eased fraction.
        readonly Func<bool, Action<float>> startup;
        Action<float> apply;
        bool relative, killed;
        int loops = 1, steps;
        float elapsed;
        LoopType loopType;
        /// <summary>
        /// Left unset, this is Linear, the enum's first value, in this stub, unlike DOTween, whose
        /// default ease is OutQuad.
        /// </summary>
        Ease ease;
        Action onUpdate, onStep, onComplete;

        internal Tweener(Transform target, float duration, Func<bool, Action<float>> startup)
        {
            this.target = target;
            hasTarget = (object)target != null;
            this.duration = duration;
            this.startup = startup;
            all.Add(this);
        }

        static Tweener()
        {
            EngineHost.FrameTick += TickAll;
            EngineHost.Resetting += all.Clear;
        }

        public Tweener SetRelative() { relative = true; return this; }
        public Tweener SetLoops(int loops, LoopType loopType) { this.loops = loops; this.loopType = loopType; return this; }
        public Tweener SetEase(Ease ease) { this.ease = ease; return this; }
        public Tweener OnUpdate(Action a) { onUpdate = a; return this; }
        public Tweener OnStepComplete(Action a) { onStep = a; return this; }
        public Tweener OnComplete(Action a) { onComplete = a; return this; }
        public void Kill() { killed = true; }

        static void TickAll()
        {
            // Tweens made or killed inside callbacks take effect from the next tick. A callback
            // that throws kills its tween only.
            foreach (Tweener t in all.ToArray())
            {
                if (t.killed) continue;
                if (t.hasTarget && t.target == null) t.killed = true;
                else
                {
                    try { t.Tick(Time.deltaTime); }
                    catch (Exception e) { t.killed = true; EngineHost.Report(e); }
                }
            }
            all.RemoveAll(t => t.killed);
        }

        void Tick(float dt)
        {
            if (apply == null) apply = startup(relative);
            elapsed += dt;
            // A zero duration finishes one step per tick so endless loops can't hang.
            bool stepDone = elapsed >= duration;
            float x = stepDone || duration <= 0 ? 1f : elapsed / duration;
            bool back = loopType == LoopType.Yoyo && steps % 2 == 1;
            apply(back ? Eval(1f - x) : Eval(x));
            onUpdate?.Invoke();
            while (stepDone && !killed)
            {
                steps++;
                elapsed = duration > 0 ? elapsed - duration : 0;
                onStep?.Invoke();
                if (killed) return;
                if (loops >= 0 && steps >= Math.Max(loops, 1))
                {
                    killed = true;
                    onComplete?.Invoke();
                    return;
                }
                stepDone = duration > 0 && elapsed >= duration;
                back = loopType == LoopType.Yoyo && steps % 2 == 1;
                x = stepDone ? 1f : (duration > 0 ? elapsed / duration : 0f);
                apply(back ? Eval(1f - x) : Eval(x));
            }
        }

        float Eval(float x)
        {
            if (ease != Ease.OutBack) return x;
            const float s = 1.70158f;
            x -= 1f;
            return x * x * ((s + 1f) * x + s) + 1f;
        }
    }
}
