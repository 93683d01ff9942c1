// Stand-in for PowerPoint: the behaviours of an animation effect (motion, property with its points,
// rotation, scale, colour, filter, set, command) as stored values.
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;
using Newtonsoft.Json;

namespace PowerPointStandIn
{
    /// <summary>The behaviours of an effect; 1-based.</summary>
    public partial class PpAnimationBehaviors : AnimationBehaviors
    {
        readonly PpEffect effect;
        internal PpAnimationBehaviors(PpEffect effect) { this.effect = effect; }

        public int Count => effect.behaviors.Count;
        public AnimationBehavior this[int Index] => Deck.Find(effect.behaviors, Index, b => null, "AnimationBehaviors");
        public IEnumerator GetEnumerator() => effect.behaviors.ToList().GetEnumerator();

        /// <summary>A new behaviour at Index (1-based; -1: at the end), lasting as long as the effect.</summary>
        public AnimationBehavior Add(MsoAnimType Type, int Index = -1)
        {
            var list = effect.behaviors;
            if (Index != -1 && (Index < 1 || Index > list.Count + 1)) throw Deck.Error("AnimationBehaviors.Add : Index out of range.");
            var b = PpAnimationBehavior.New(Type, effect);
            list.Insert(Index == -1 ? list.Count : Index - 1, b);
            return b;
        }
    }

    /// <summary>A behaviour; the part of its type (MotionEffect, PropertyEffect, ...) is stored, the
    /// others are empty. Setting another Type empties it.</summary>
    [JsonObject(MemberSerialization.OptIn)]
    public partial class PpAnimationBehavior : AnimationBehavior
    {
        [JsonProperty("Type")] internal MsoAnimType type;
        [JsonProperty, DefaultValue(MsoAnimAccumulate.msoAnimAccumulateNone)] public MsoAnimAccumulate Accumulate { get; set; } = MsoAnimAccumulate.msoAnimAccumulateNone;
        [JsonProperty, DefaultValue(MsoAnimAdditive.msoAnimAdditiveAddBase)] public MsoAnimAdditive Additive { get; set; } = MsoAnimAdditive.msoAnimAdditiveAddBase;
        [JsonProperty("Timing")] internal PpTiming timing = new PpTiming();
        [JsonProperty("Motion")] PpMotionEffect motion;
        [JsonProperty("Property")] internal PpPropertyEffect property;
        [JsonProperty("Rotation")] PpRotationEffect rotation;
        [JsonProperty("Scale")] PpScaleEffect scale;
        [JsonProperty("Color")] PpColorEffect color;
        [JsonProperty("Filter")] PpFilterEffect filter;
        [JsonProperty("Set")] PpSetEffect set;
        [JsonProperty("Command")] PpCommandEffect command;

        internal PpEffect effect;

        internal PpAnimationBehavior() { }

        internal static PpAnimationBehavior New(MsoAnimType type, PpEffect effect)
        {
            var b = new PpAnimationBehavior { type = type };
            b.timing.SetDurationOnly(effect.timing.Duration);
            b.Bind(effect);
            return b;
        }

        internal void Bind(PpEffect e)
        {
            effect = e;
            timing.Bind(e, false);
        }

        public MsoAnimType Type
        {
            get => type;
            set
            {
                if (value == type) return;
                type = value;
                motion = null; property = null; rotation = null; scale = null; color = null; filter = null; set = null; command = null;
            }
        }

        public Timing Timing => timing;
        public MotionEffect MotionEffect => motion ?? (motion = new PpMotionEffect());
        public PropertyEffect PropertyEffect => property ?? (property = new PpPropertyEffect());
        public RotationEffect RotationEffect => rotation ?? (rotation = new PpRotationEffect());
        public ScaleEffect ScaleEffect => scale ?? (scale = new PpScaleEffect());
        public ColorEffect ColorEffect => color ?? (color = new PpColorEffect());
        public FilterEffect FilterEffect => filter ?? (filter = new PpFilterEffect());
        public SetEffect SetEffect => set ?? (set = new PpSetEffect());
        public CommandEffect CommandEffect => command ?? (command = new PpCommandEffect());

        public void Delete() => effect?.behaviors.Remove(this);

        /// <summary>A property behaviour from a start value to an end value (points at times 0 and 1).</summary>
        internal void Property(MsoAnimProperty p, object from, object to)
        {
            var pe = (PpPropertyEffect)PropertyEffect;
            pe.Property = p;
            pe.Points.Add(0f).Value = from;
            pe.Points.Add(1f).Value = to;
        }

        /// <summary>Entrance or exit: a visibility set shows or hides, a filter reveals or not.</summary>
        internal void ShowOrHide(bool show)
        {
            if (type == MsoAnimType.msoAnimTypeSet && set?.Property == MsoAnimProperty.msoAnimVisibility) set.To = show ? "visible" : "hidden";
            if (type == MsoAnimType.msoAnimTypeFilter && filter != null) filter.Reveal = show ? MsoTriState.msoTrue : MsoTriState.msoFalse;
        }

        /// <summary>The element of the slide XML (p:timing) for this behaviour.</summary>
        internal string XmlName
        {
            get
            {
                switch (type)
                {
                    case MsoAnimType.msoAnimTypeMotion: return "animMotion";
                    case MsoAnimType.msoAnimTypeColor: return "animClr";
                    case MsoAnimType.msoAnimTypeScale: return "animScale";
                    case MsoAnimType.msoAnimTypeRotation: return "animRot";
                    case MsoAnimType.msoAnimTypeCommand: return "cmd";
                    case MsoAnimType.msoAnimTypeFilter: return "animEffect";
                    case MsoAnimType.msoAnimTypeSet: return "set";
                    default: return "anim";
                }
            }
        }
    }

    /// <summary>Values of the VARIANT members (point values, From/To) as the deck gives them back: ints and strings.</summary>
    internal static class AnimValue
    {
        internal static object Plain(object v)
        {
            if (v is long l && l >= int.MinValue && l <= int.MaxValue) return (int)l;
            if (v is double d) return (float)d;
            return v;
        }
    }

    [JsonObject(MemberSerialization.OptIn)]
    public partial class PpMotionEffect : MotionEffect
    {
        [JsonProperty] public string Path { get; set; }
        [JsonProperty] public float FromX { get; set; }
        [JsonProperty] public float FromY { get; set; }
        [JsonProperty] public float ToX { get; set; }
        [JsonProperty] public float ToY { get; set; }
        [JsonProperty] public float ByX { get; set; }
        [JsonProperty] public float ByY { get; set; }
        internal PpMotionEffect() { }
    }

    [JsonObject(MemberSerialization.OptIn)]
    public partial class PpScaleEffect : ScaleEffect
    {
        [JsonProperty] public float FromX { get; set; }
        [JsonProperty] public float FromY { get; set; }
        [JsonProperty] public float ToX { get; set; }
        [JsonProperty] public float ToY { get; set; }
        [JsonProperty] public float ByX { get; set; }
        [JsonProperty] public float ByY { get; set; }
        internal PpScaleEffect() { }
    }

    [JsonObject(MemberSerialization.OptIn)]
    public partial class PpRotationEffect : RotationEffect
    {
        [JsonProperty] public float By { get; set; }
        [JsonProperty] public float From { get; set; }
        [JsonProperty] public float To { get; set; }
        internal PpRotationEffect() { }
    }

    [JsonObject(MemberSerialization.OptIn)]
    public partial class PpColorEffect : ColorEffect
    {
        [JsonProperty("From")] PpColorFormat from = new PpColorFormat();
        [JsonProperty("To")] PpColorFormat to = new PpColorFormat();
        [JsonProperty("By")] PpColorFormat by = new PpColorFormat();
        internal PpColorEffect() { }
        public ColorFormat From => from;
        public ColorFormat To => to;
        public ColorFormat By => by;
    }

    [JsonObject(MemberSerialization.OptIn)]
    public partial class PpPropertyEffect : PropertyEffect
    {
        [JsonProperty] public MsoAnimProperty Property { get; set; }
        [JsonProperty("Points")] internal List<PpAnimationPoint> points = new List<PpAnimationPoint>();
        object from, to;
        [JsonProperty("From")] object JsonFrom { get => from; set => from = AnimValue.Plain(value); }
        [JsonProperty("To")] object JsonTo { get => to; set => to = AnimValue.Plain(value); }
        internal PpPropertyEffect() { }

        public AnimationPoints Points => new PpAnimationPoints(this);
        public object From { get => from; set => from = AnimValue.Plain(value); }
        public object To { get => to; set => to = AnimValue.Plain(value); }
    }

    /// <summary>The points of a property behaviour; 1-based, in the order they were added.</summary>
    public partial class PpAnimationPoints : AnimationPoints
    {
        readonly PpPropertyEffect pe;
        internal PpAnimationPoints(PpPropertyEffect pe) { this.pe = pe; }

        public int Count => pe.points.Count;
        public AnimationPoint this[int Index] => Deck.Find(pe.points, Index, p => null, "AnimationPoints");

        /// <summary>A new point at the end; a negative Time puts it at time 0.</summary>
        public AnimationPoint Add(float Time = -1f)
        {
            // Time is taken as the new point's time, and the point always goes at the end.
            // PowerPoint's AnimationPoints.Add takes a position among the points instead, with -1
            // meaning the end.
            var p = new PpAnimationPoint { Time = Time < 0 ? 0f : Time };
            pe.points.Add(p);
            return p;
        }
    }

    [JsonObject(MemberSerialization.OptIn)]
    public partial class PpAnimationPoint : AnimationPoint
    {
        [JsonProperty] public float Time { get; set; }
        object value;
        [JsonProperty("Value")] object JsonValue { get => value; set => this.value = AnimValue.Plain(value); }
        [JsonProperty] public string Formula { get; set; }
        internal PpAnimationPoint() { }

        public dynamic Value { get => value; set => this.value = AnimValue.Plain(value); }
    }

    [JsonObject(MemberSerialization.OptIn)]
    public partial class PpFilterEffect : FilterEffect
    {
        [JsonProperty] public MsoAnimFilterEffectType Type { get; set; }
        [JsonProperty] public MsoAnimFilterEffectSubtype Subtype { get; set; }
        [JsonProperty] public MsoTriState Reveal { get; set; } = MsoTriState.msoFalse;
        internal PpFilterEffect() { }
    }

    [JsonObject(MemberSerialization.OptIn)]
    public partial class PpSetEffect : SetEffect
    {
        [JsonProperty] public MsoAnimProperty Property { get; set; }
        object to;
        [JsonProperty("To")] object JsonTo { get => to; set => to = AnimValue.Plain(value); }
        internal PpSetEffect() { }
        public object To { get => to; set => to = AnimValue.Plain(value); }
    }

    [JsonObject(MemberSerialization.OptIn)]
    public partial class PpCommandEffect : CommandEffect
    {
        [JsonProperty] public MsoAnimCommandType Type { get; set; }
        [JsonProperty] public string Command { get; set; }
        [JsonProperty] public string bookmark { get; set; }
        internal PpCommandEffect() { }
    }
}
