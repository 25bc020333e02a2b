// Stand-in for Microsoft.Maui.Dispatching (MAUI is not served here): there is no UI thread, so a dispatcher runs the action
// at once on the calling thread; timers tick on the thread pool.
namespace Microsoft.Maui.Dispatching
{
    public interface IDispatcher
    {
        bool IsDispatchRequired { get; }
        bool Dispatch(Action action);
        bool DispatchDelayed(TimeSpan delay, Action action);
        IDispatcherTimer CreateTimer();
    }

    public interface IDispatcherTimer
    {
        TimeSpan Interval { get; set; }
        bool IsRepeating { get; set; }
        bool IsRunning { get; }
        event EventHandler Tick;
        void Start();
        void Stop();
    }

    public interface IDispatcherProvider
    {
        IDispatcher GetForCurrentThread();
    }

    public class Dispatcher : IDispatcher
    {
        static readonly Dispatcher shared = new();

        /// <summary>
        /// Returns one shared dispatcher on every thread, whereas MAUI gives null on a thread that
        /// has no dispatcher.
        /// </summary>
        public static IDispatcher GetForCurrentThread() => shared;

        /// <summary>
        /// Always false here, while in MAUI it is true on any thread other than the dispatcher's.
        /// </summary>
        public bool IsDispatchRequired => false;

        public bool Dispatch(Action action)
        {
            if (action == null) throw new ArgumentNullException(nameof(action));
            // Runs the action inline before returning, where MAUI queues it to the UI thread.
            action();
            return true;
        }

        public bool DispatchDelayed(TimeSpan delay, Action action)
        {
            if (action == null) throw new ArgumentNullException(nameof(action));
            _ = Task.Delay(delay).ContinueWith(_ => action(), TaskScheduler.Default);
            return true;
        }

        public IDispatcherTimer CreateTimer() => new DispatcherTimer();
    }

    public class DispatcherProvider : IDispatcherProvider
    {
        public static IDispatcherProvider Current { get; } = new DispatcherProvider();
        public IDispatcher GetForCurrentThread() => Dispatcher.GetForCurrentThread();
    }

    internal sealed class DispatcherTimer : IDispatcherTimer
    {
        Timer timer;

        public TimeSpan Interval { get; set; }
        public bool IsRepeating { get; set; } = true;
        public bool IsRunning { get; private set; }
        public event EventHandler Tick;

        public void Start()
        {
            if (IsRunning) return;
            IsRunning = true;
            var period = Interval <= TimeSpan.Zero ? TimeSpan.FromMilliseconds(1) : Interval;
            timer = new Timer(_ => OnTick(), null, period, IsRepeating ? period : Timeout.InfiniteTimeSpan);
        }

        public void Stop()
        {
            if (!IsRunning) return;
            IsRunning = false;
            timer?.Dispose();
            timer = null;
        }

        void OnTick()
        {
            if (!IsRunning) return;
            if (!IsRepeating) Stop();
            // Tick is raised on a thread-pool thread, not on the dispatcher's thread as in MAUI.
            Tick?.Invoke(this, EventArgs.Empty);
        }
    }

    public static class DispatcherExtensions
    {
        public static Task<T> DispatchAsync<T>(this IDispatcher dispatcher, Func<T> func)
        {
            var tcs = new TaskCompletionSource<T>();
            dispatcher.Dispatch(() =>
            {
                try { tcs.SetResult(func()); }
                catch (Exception ex) { tcs.SetException(ex); }
            });
            return tcs.Task;
        }

        public static Task DispatchAsync(this IDispatcher dispatcher, Action action)
            => dispatcher.DispatchAsync(() => { action(); return true; });

        public static Task<T> DispatchAsync<T>(this IDispatcher dispatcher, Func<Task<T>> funcTask)
        {
            var tcs = new TaskCompletionSource<T>();
            dispatcher.Dispatch(async () =>
            {
                try { tcs.SetResult(await funcTask().ConfigureAwait(false)); }
                catch (Exception ex) { tcs.SetException(ex); }
            });
            return tcs.Task;
        }

        public static Task DispatchAsync(this IDispatcher dispatcher, Func<Task> funcTask)
            => dispatcher.DispatchAsync(async () => { await funcTask().ConfigureAwait(false); return true; });

        public static void StartTimer(this IDispatcher dispatcher, TimeSpan interval, Func<bool> callback)
        {
            var timer = dispatcher.CreateTimer();
            timer.Interval = interval;
            timer.IsRepeating = true;
            timer.Tick += (s, e) => { if (!callback()) timer.Stop(); };
            timer.Start();
        }
    }
}
