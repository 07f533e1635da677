using System;
using System.Threading;

namespace MetaVideoEditorEvolved.Helper
{
    /// <summary>
    /// Made on the UI thread: its Dispatcher runs an action on that thread and waits for it.
    /// </summary>
    public class Dispatcher : UiThread
    {
    }

    /// <summary>
    /// Keeps the synchronization context that WPF sets on the UI thread, so that it needs none of
    /// WPF's own types.
    /// </summary>
    public class UiThread
    {
        private readonly SynchronizationContext context = SynchronizationContext.Current;

        public UiThread Dispatcher
        {
            get { return this; }
        }

        public void Invoke(Action action)
        {
            context.Send(state => action(), null);
        }
    }
}
