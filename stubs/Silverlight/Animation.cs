// Stand-in for Silverlight's System.Windows.Media.Animation (storyboards, animations and key frames, timed by the
// dispatcher's loop; they draw nothing and leave only their final values, save that a key-frame double also takes each
// key frame's value as it is reached), with Duration, KeyTime and PropertyPath.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Markup;
using System.Windows.Threading;

namespace System.Windows
{
    /// <summary>
    /// The length of a timeline: a time span, Automatic or Forever.
    /// </summary>
    public struct Duration
    {
        private readonly int kind;
        private readonly TimeSpan time;

        /// <summary>
        /// Creates a duration of the given length.
        /// </summary>
        public Duration(TimeSpan timeSpan)
        {
            this.kind = 1;
            this.time = timeSpan;
        }

        private Duration(int kind)
        {
            this.kind = kind;
            this.time = TimeSpan.Zero;
        }

        /// <summary>
        /// Gets the duration that the timeline works out itself.
        /// </summary>
        public static Duration Automatic => new Duration(0);

        /// <summary>
        /// Gets the endless duration.
        /// </summary>
        public static Duration Forever => new Duration(2);

        /// <summary>
        /// Gets whether the duration is a time span.
        /// </summary>
        public bool HasTimeSpan => this.kind == 1;

        /// <summary>
        /// Gets the time span.
        /// </summary>
        public TimeSpan TimeSpan => this.time;

        internal bool IsForever => this.kind == 2;

        /// <summary>
        /// Makes a duration of a time span.
        /// </summary>
        public static implicit operator Duration(TimeSpan timeSpan)
        {
            return new Duration(timeSpan);
        }
    }

    /// <summary>
    /// The path of an animated property, such as "Opacity" or "(Canvas.Left)".
    /// </summary>
    public sealed class PropertyPath
    {
        /// <summary>
        /// Creates a property path.
        /// </summary>
        public PropertyPath(string path)
        {
            this.Path = path;
        }

        /// <summary>
        /// Gets the path.
        /// </summary>
        public string Path { get; }
    }
}

namespace System.Windows.Media.Animation
{
    /// <summary>
    /// The time of a key frame from its animation's start.
    /// </summary>
    public struct KeyTime
    {
        /// <summary>
        /// Gets the time span.
        /// </summary>
        public TimeSpan TimeSpan { get; private set; }

        /// <summary>
        /// Creates a key time of the given time span.
        /// </summary>
        public static KeyTime FromTimeSpan(TimeSpan timeSpan)
        {
            return new KeyTime { TimeSpan = timeSpan };
        }
    }

    /// <summary>
    /// A span of time in a storyboard.
    /// </summary>
    public abstract class Timeline : DependencyObject
    {
        /// <summary>
        /// The element in whose name scope Storyboard.TargetName is looked up; set by the XAML reader.
        /// </summary>
        internal FrameworkElement NameScopeOwner;
        internal DependencyObject Target;
        internal string TargetName;
        internal PropertyPath TargetProperty;

        /// <summary>
        /// Gets or sets when the timeline starts after its parent; null never starts it.
        /// </summary>
        public TimeSpan? BeginTime { get; set; } = TimeSpan.Zero;

        /// <summary>
        /// Gets or sets how long the timeline runs.
        /// </summary>
        public Duration Duration { get; set; }

        /// <summary>
        /// Raised on the dispatcher once the timeline has run.
        /// </summary>
        public event EventHandler Completed;

        /// <summary>
        /// The time from the parent's start to the timeline's end; null when it never ends.
        /// </summary>
        internal TimeSpan? End => this.BeginTime
            + (this.Duration.HasTimeSpan ? this.Duration.TimeSpan : this.Duration.IsForever ? null : this.Natural);

        /// <summary>
        /// The length of an Automatic duration.
        /// </summary>
        internal virtual TimeSpan? Natural => TimeSpan.FromSeconds(1);

        /// <summary>
        /// Leaves the final value on the target.
        /// </summary>
        internal virtual void Finish(object target, string path)
        {
        }

        /// <summary>
        /// Sets the target as the timeline stands at the given time from its start, while it runs.
        /// </summary>
        internal virtual void Seek(object target, string path, TimeSpan? time)
        {
        }

        internal void RaiseCompleted()
        {
            Completed?.Invoke(this, EventArgs.Empty);
        }
    }

    /// <summary>
    /// A group of timelines begun together, which targets them at properties.
    /// </summary>
    [ContentProperty("Children")]
    public sealed class Storyboard : Timeline
    {
        /// <summary>
        /// The begun storyboards not yet completed or stopped.
        /// </summary>
        internal static readonly List<Storyboard> Running = new List<Storyboard>();

        private TimeSpan start;
        private List<Timeline> pending;
        private int run;

        /// <summary>
        /// Gets the child timelines.
        /// </summary>
        public List<Timeline> Children { get; } = new List<Timeline>();

        internal override TimeSpan? Natural
        {
            get
            {
                TimeSpan? last = TimeSpan.Zero;
                foreach (Timeline child in this.Children)
                {
                    TimeSpan? end = child.End;
                    if (end == null)
                        return null;
                    if (end > last)
                        last = end;
                }
                return last;
            }
        }

        /// <summary>
        /// Sets the object that a timeline animates.
        /// </summary>
        public static void SetTarget(Timeline timeline, DependencyObject target)
        {
            timeline.Target = target;
        }

        /// <summary>
        /// Sets the name of the element that a timeline animates.
        /// </summary>
        public static void SetTargetName(Timeline element, string name)
        {
            element.TargetName = name;
        }

        /// <summary>
        /// Gets the name of the element that a timeline animates.
        /// </summary>
        public static string GetTargetName(Timeline element)
        {
            return element.TargetName;
        }

        /// <summary>
        /// Sets the property that a timeline animates.
        /// </summary>
        public static void SetTargetProperty(Timeline element, PropertyPath path)
        {
            element.TargetProperty = path;
        }

        /// <summary>
        /// Gets the property that a timeline animates.
        /// </summary>
        public static PropertyPath GetTargetProperty(Timeline element)
        {
            return element.TargetProperty;
        }

        /// <summary>
        /// Starts the storyboard, or starts it over; it completes later on the dispatcher.
        /// </summary>
        public void Begin()
        {
            this.start = Dispatcher.Now;
            this.pending = new List<Timeline>(this.Children);
            this.run++;
            if (!Running.Contains(this))
                Running.Add(this);
        }

        /// <summary>
        /// Stops the storyboard; nothing more of it completes.
        /// </summary>
        public void Stop()
        {
            this.run++;
            Running.Remove(this);
        }

        /// <summary>
        /// Completes the timelines of the running storyboards that are due.
        /// </summary>
        internal static void Advance()
        {
            foreach (Storyboard sb in Running.ToArray())
            {
                if (Running.Contains(sb))
                    sb.Step();
            }
        }

        private void Step()
        {
            int run = this.run;
            TimeSpan t = Dispatcher.Now - this.start;
            foreach (Timeline child in this.pending.ToArray())
            {
                string name = child.TargetName ?? this.TargetName;
                FrameworkElement owner = child.NameScopeOwner ?? this.NameScopeOwner;
                object target = name != null && owner != null ? owner.FindName(name) : child.Target ?? this.Target;
                PropertyPath path = child.TargetProperty ?? this.TargetProperty;
                if (child.End + this.BeginTime <= t)
                {
                    this.pending.Remove(child);
                    if (target != null && path != null)
                        child.Finish(target, path.Path);
                    child.RaiseCompleted();
                    if (run != this.run)
                        return;
                }
                else if (target != null && path != null)
                    child.Seek(target, path.Path, t - this.BeginTime - child.BeginTime);
            }
            if (this.End <= t)
            {
                Running.Remove(this);
                RaiseCompleted();
            }
        }

        /// <summary>
        /// Reads (value null) or writes a property given by a simple path: "Prop" or "(Owner.Prop)", the latter
        /// through Owner's static Get/Set methods when it has them.
        /// </summary>
        internal static object Access(object target, string path, object value)
        {
            string name = path.Trim('(', ')');
            int dot = name.LastIndexOf('.');
            if (dot >= 0)
            {
                string owner = name.Substring(0, dot);
                name = name.Substring(dot + 1);
                MethodInfo m = typeof(Storyboard).Assembly.GetTypes().FirstOrDefault(t => t.Name == owner)
                    ?.GetMethod((value == null ? "Get" : "Set") + name, BindingFlags.Public | BindingFlags.Static);
                if (m != null)
                    return m.Invoke(null, value == null ? new[] { target } : new[] { target, value });
            }
            PropertyInfo p = target.GetType().GetProperty(name);
            if (value == null)
                return p?.GetValue(target);
            p?.SetValue(target, value);
            return null;
        }
    }

    /// <summary>
    /// Animates a double from From, or the current value, to To or by By.
    /// </summary>
    public sealed class DoubleAnimation : Timeline
    {
        /// <summary>
        /// Gets or sets the start value.
        /// </summary>
        public double? From { get; set; }

        /// <summary>
        /// Gets or sets the end value.
        /// </summary>
        public double? To { get; set; }

        /// <summary>
        /// Gets or sets the change from the start value.
        /// </summary>
        public double? By { get; set; }

        internal override void Finish(object target, string path)
        {
            double? value = this.To ?? (this.From ?? Convert.ToDouble(Storyboard.Access(target, path, null))) + this.By;
            if (value != null)
                Storyboard.Access(target, path, value.Value);
        }
    }

    /// <summary>
    /// Animates a double through key frames.
    /// </summary>
    [ContentProperty("KeyFrames")]
    public sealed class DoubleAnimationUsingKeyFrames : Timeline
    {
        /// <summary>
        /// Gets the key frames.
        /// </summary>
        public List<DoubleKeyFrame> KeyFrames { get; } = new List<DoubleKeyFrame>();

        internal override TimeSpan? Natural => this.KeyFrames.Select(k => k.KeyTime.TimeSpan).DefaultIfEmpty().Max();

        internal override void Finish(object target, string path)
        {
            Seek(target, path, TimeSpan.MaxValue);
        }

        /// <summary>
        /// Sets the target to the value of the latest key frame reached; the stand-in doesn't ease between frames.
        /// </summary>
        internal override void Seek(object target, string path, TimeSpan? time)
        {
            DoubleKeyFrame reached = this.KeyFrames.Where(k => k.KeyTime.TimeSpan <= time)
                .OrderBy(k => k.KeyTime.TimeSpan).LastOrDefault();
            if (reached != null)
                Storyboard.Access(target, path, reached.Value);
        }
    }

    /// <summary>
    /// Animates a colour; it only takes its time.
    /// </summary>
    public sealed class ColorAnimation : Timeline
    {
        /// <summary>
        /// Gets or sets the start colour.
        /// </summary>
        public Color? From { get; set; }

        /// <summary>
        /// Gets or sets the end colour.
        /// </summary>
        public Color? To { get; set; }
    }

    /// <summary>
    /// Animates a colour through key frames; it only takes its time.
    /// </summary>
    [ContentProperty("KeyFrames")]
    public sealed class ColorAnimationUsingKeyFrames : Timeline
    {
        /// <summary>
        /// Gets the key frames.
        /// </summary>
        public List<ColorKeyFrame> KeyFrames { get; } = new List<ColorKeyFrame>();

        internal override TimeSpan? Natural => this.KeyFrames.Select(k => k.KeyTime.TimeSpan).DefaultIfEmpty().Max();
    }

    /// <summary>
    /// A double value at a key time.
    /// </summary>
    public abstract class DoubleKeyFrame : DependencyObject
    {
        /// <summary>
        /// Gets or sets when the value is reached.
        /// </summary>
        public KeyTime KeyTime { get; set; }

        /// <summary>
        /// Gets or sets the value.
        /// </summary>
        public double Value { get; set; }
    }

    /// <summary>
    /// A double key frame reached linearly.
    /// </summary>
    public sealed class LinearDoubleKeyFrame : DoubleKeyFrame
    {
    }

    /// <summary>
    /// A double key frame reached at once.
    /// </summary>
    public sealed class DiscreteDoubleKeyFrame : DoubleKeyFrame
    {
    }

    /// <summary>
    /// A double key frame reached along an easing curve.
    /// </summary>
    public sealed class EasingDoubleKeyFrame : DoubleKeyFrame
    {
    }

    /// <summary>
    /// A double key frame reached along a spline.
    /// </summary>
    public sealed class SplineDoubleKeyFrame : DoubleKeyFrame
    {
    }

    /// <summary>
    /// A colour at a key time.
    /// </summary>
    public abstract class ColorKeyFrame : DependencyObject
    {
        /// <summary>
        /// Gets or sets when the colour is reached.
        /// </summary>
        public KeyTime KeyTime { get; set; }

        /// <summary>
        /// Gets or sets the colour.
        /// </summary>
        public Color Value { get; set; }
    }

    /// <summary>
    /// A colour key frame reached linearly.
    /// </summary>
    public sealed class LinearColorKeyFrame : ColorKeyFrame
    {
    }

    /// <summary>
    /// A colour key frame reached at once.
    /// </summary>
    public sealed class DiscreteColorKeyFrame : ColorKeyFrame
    {
    }
}
