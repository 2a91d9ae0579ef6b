// Stand-in for the Silverlight plug-in's UI thread: System.Windows.Threading (Dispatcher, DispatcherTimer) and
// System.Windows.Media.CompositionTarget, driven by the loop that the host runs on its dispatcher thread.
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace System.Windows.Threading
{
    /// <summary>
    /// The plug-in's one dispatcher: a queue of work run on its UI thread, with its timers, storyboards and frames.
    /// </summary>
    public sealed class Dispatcher
    {
        private static readonly TimeSpan Frame = TimeSpan.FromTicks(TimeSpan.TicksPerSecond / 60);
        private static readonly Stopwatch Clock = Stopwatch.StartNew();

        private readonly Queue<Action> queue = new Queue<Action>();
        private readonly AutoResetEvent wake = new AutoResetEvent(false);
        private Thread thread;
        private bool quit;
        private TimeSpan nextFrame;
        private int run;

        internal readonly List<DispatcherTimer> Timers = new List<DispatcherTimer>();

        /// <summary>
        /// Gets the dispatcher of the plug-in's UI thread.
        /// </summary>
        public static Dispatcher Main { get; } = new Dispatcher();

        internal static TimeSpan Now => Clock.Elapsed;

        /// <summary>
        /// Tells whether the calling thread is the dispatcher's thread.
        /// </summary>
        public bool CheckAccess()
        {
            return Thread.CurrentThread == this.thread;
        }

        /// <summary>
        /// Queues an action to run on the dispatcher's thread.
        /// </summary>
        public void BeginInvoke(Action a)
        {
            lock (this.queue)
            {
                this.queue.Enqueue(a);
            }
            this.wake.Set();
        }

        /// <summary>
        /// Queues a delegate to run with the given arguments on the dispatcher's thread.
        /// </summary>
        public void BeginInvoke(Delegate d, params object[] args)
        {
            BeginInvoke(() => d.DynamicInvoke(args));
        }

        /// <summary>
        /// Runs the loop on the calling thread, which becomes the UI thread, until <see cref="Quit"/>.
        /// </summary>
        internal void Run()
        {
            this.thread = Thread.CurrentThread;
            SynchronizationContext.SetSynchronizationContext(new Context(this.run));
            while (!this.quit)
            {
                RunOnce();
                TimeSpan next = this.nextFrame;
                foreach (DispatcherTimer t in this.Timers)
                {
                    if (t.Due < next)
                        next = t.Due;
                }
                TimeSpan wait = next - Now;
                if (wait > TimeSpan.Zero)
                    this.wake.WaitOne(wait);
            }
        }

        /// <summary>
        /// Runs the queued actions, the due timers and timelines, and a frame when one is due.
        /// </summary>
        internal void RunOnce()
        {
            Action[] actions;
            lock (this.queue)
            {
                actions = this.queue.ToArray();
                this.queue.Clear();
            }
            foreach (Action a in actions)
                Call(a);
            foreach (DispatcherTimer t in this.Timers.ToArray())
            {
                if (t.IsEnabled && t.Due <= Now)
                {
                    t.Due = Now + t.Interval;
                    Call(t.RaiseTick);
                }
            }
            Storyboard.Advance();
            if (Now >= this.nextFrame)
            {
                this.nextFrame = (Now - this.nextFrame > Frame ? Now : this.nextFrame) + Frame;
                Call(CompositionTarget.RaiseRendering);
            }
        }

        /// <summary>
        /// Ends the loop; called from any thread.
        /// </summary>
        internal void Quit()
        {
            this.quit = true;
            this.wake.Set();
        }

        /// <summary>
        /// Forgets the ended loop's thread, queue, timers, storyboards and frame handlers.
        /// </summary>
        internal void Reset()
        {
            lock (this.queue)
            {
                this.queue.Clear();
            }
            this.Timers.Clear();
            Storyboard.Running.Clear();
            CompositionTarget.Clear();
            this.thread = null;
            this.quit = false;
            this.run++;
        }

        private static void Call(Action a)
        {
            try
            {
                a();
            }
            catch (Exception e)
            {
                Console.Error.WriteLine(e);
            }
        }

        /// <summary>
        /// Posts asynchronous completions (the service client's) to the UI thread, as the plug-in does; those that
        /// arrive after their loop ended are dropped, as a closed page's are, and don't reach the next application.
        /// </summary>
        private sealed class Context : SynchronizationContext
        {
            private readonly int run;

            public Context(int run)
            {
                this.run = run;
            }

            public override void Post(SendOrPostCallback d, object state)
            {
                Main.BeginInvoke(() =>
                {
                    if (Main.run == this.run)
                        d(state);
                });
            }

            public override SynchronizationContext CreateCopy()
            {
                return this;
            }
        }
    }

    /// <summary>
    /// A timer that raises Tick on the dispatcher's thread.
    /// </summary>
    public class DispatcherTimer
    {
        internal TimeSpan Due;

        /// <summary>
        /// Gets or sets the time between ticks.
        /// </summary>
        public TimeSpan Interval { get; set; }

        /// <summary>
        /// Gets whether the timer runs.
        /// </summary>
        public bool IsEnabled { get; private set; }

        /// <summary>
        /// Raised once each interval while the timer runs.
        /// </summary>
        public event EventHandler Tick;

        /// <summary>
        /// Starts the timer; the first tick comes one interval later.
        /// </summary>
        public void Start()
        {
            this.Due = Dispatcher.Now + this.Interval;
            if (!this.IsEnabled)
                Dispatcher.Main.Timers.Add(this);
            this.IsEnabled = true;
        }

        /// <summary>
        /// Stops the timer.
        /// </summary>
        public void Stop()
        {
            Dispatcher.Main.Timers.Remove(this);
            this.IsEnabled = false;
        }

        internal void RaiseTick()
        {
            Tick?.Invoke(this, EventArgs.Empty);
        }
    }
}

namespace System.Windows.Media
{
    /// <summary>
    /// The plug-in's frame clock.
    /// </summary>
    public static class CompositionTarget
    {
        /// <summary>
        /// Raised once a frame, about 60 times a second.
        /// </summary>
        public static event EventHandler Rendering;

        internal static void RaiseRendering()
        {
            Rendering?.Invoke(null, EventArgs.Empty);
        }

        internal static void Clear()
        {
            Rendering = null;
        }
    }
}
