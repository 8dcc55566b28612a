// Stand-in for UniRx: Subject and IObservable hand on to System.Reactive.
using System;

namespace UniRx
{
    public interface IObservable<T> : System.IObservable<T> { }

    /// <summary>
    /// Unlike UniRx's Subject, this one has no HasObservers or Dispose.
    /// </summary>
    public class Subject<T> : IObservable<T>, IObserver<T>
    {
        readonly System.Reactive.Subjects.Subject<T> inner = new System.Reactive.Subjects.Subject<T>();
        public void OnNext(T value) { inner.OnNext(value); }
        public void OnError(Exception error) { inner.OnError(error); }
        public void OnCompleted() { inner.OnCompleted(); }
        public IDisposable Subscribe(IObserver<T> observer) { return inner.Subscribe(observer); }
    }
}

namespace UniRx.Triggers { internal class NamespaceMarker { } }
