// Stand-in for UniRx: Observable.Timer / TimerFrame counted on EngineHost.FrameTick (scaled time, main thread).
using System;
using System.Collections.Generic;
using UnityEngine;

namespace UniRx
{
    public static class Observable
    {
        public static IObservable<long> Timer(TimeSpan dueTime) { return new TimerSource((float)dueTime.TotalSeconds, false); }
        public static IObservable<long> TimerFrame(int dueTimeFrameCount) { return new TimerSource(dueTimeFrameCount, true); }
    }

    public static class ObservableExtensions
    {
        public static IDisposable Subscribe<T>(this IObservable<T> source, Action<T> onNext)
        {
            return source.Subscribe(new ActionObserver<T>(onNext));
        }
    }

    public static class Disposable
    {
        public static readonly IDisposable Empty = new EmptyDisposable();

        class EmptyDisposable : IDisposable { public void Dispose() { } }
    }

    class ActionObserver<T> : IObserver<T>
    {
        readonly Action<T> onNext;
        public ActionObserver(Action<T> onNext) { this.onNext = onNext; }
        public void OnNext(T value) { onNext(value); }
        public void OnError(Exception error) { throw error; }
        public void OnCompleted() { }
    }

    // One-shot timer: each subscription counts on its own and fires OnNext(0) once.
    class TimerSource : IObservable<long>
    {
        readonly float due;
        readonly bool frames;
        public TimerSource(float due, bool frames) { this.due = due; this.frames = frames; }
        public IDisposable Subscribe(IObserver<long> observer) { return new TimerEntry(due, frames, observer); }
    }

    class TimerEntry : IDisposable
    {
        static readonly List<TimerEntry> all = new List<TimerEntry>();

        float left;
        readonly bool frames;
        IObserver<long> observer;

        public TimerEntry(float due, bool frames, IObserver<long> observer)
        {
            left = due;
            this.frames = frames;
            this.observer = observer;
            all.Add(this);
        }

        static TimerEntry()
        {
            EngineHost.FrameTick += TickAll;
            EngineHost.Resetting += all.Clear;
        }

        public void Dispose() { observer = null; }

        static void TickAll()
        {
            // Timers made inside a callback start counting on the next tick.
            foreach (TimerEntry t in all.ToArray())
            {
                if (t.observer == null) continue;
                t.left -= t.frames ? 1f : Time.deltaTime;
                if (t.left > 0) continue;
                IObserver<long> o = t.observer;
                t.observer = null;
                // Only OnNext(0) is ever sent, so a subscriber's OnCompleted never runs here,
                // whereas UniRx's one-shot Timer follows the single OnNext(0) with OnCompleted.
                try { o.OnNext(0); }
                catch (Exception e) { EngineHost.Report(e); }
            }
            all.RemoveAll(t => t.observer == null);
        }
    }
}
