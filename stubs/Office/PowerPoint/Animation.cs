// Stand-in for PowerPoint: the animation timeline of a slide (TimeLine.MainSequence), its effects with
// their timing and parameters, Shape.PickupAnimation/ApplyAnimation, and the p:timing element of the
// slide package. Values are stored plainly; the deck file keeps them. Nothing is played.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Xml.Linq;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;
using Newtonsoft.Json;

namespace PowerPointStandIn
{
    public partial class PpSlide
    {
        internal PpTimeLine timeLine = new PpTimeLine();
        /// <summary>The deck holds the timeline only when it has effects.</summary>
        [JsonProperty("TimeLine")] PpTimeLine JsonTimeLine
        {
            get => timeLine.effects.Count > 0 ? timeLine : null;
            set => timeLine = value ?? new PpTimeLine();
        }

        public TimeLine TimeLine => BoundTimeLine();

        /// <summary>The timeline, linked to this slide (after loading or cloning).</summary>
        internal PpTimeLine BoundTimeLine() => timeLine.Bind(this);

        /// <summary>The slide's shapes and the items of its groups.</summary>
        internal IEnumerable<PpShape> AllShapes() => shapeList.SelectMany(s => new[] { s }.Concat(s.AllMembers()));
    }

    public partial class PpApplication
    {
        /// <summary>What Shape.PickupAnimation picked up (copies of the effects), for ApplyAnimation.</summary>
        internal List<PpEffect> pickedUpAnimation;
    }

    public partial class PpShape
    {
        PpSlide OwnSlide => TopLevel.host as PpSlide;

        /// <summary>Picks up copies of the shape's effects, in their order in the main sequence.</summary>
        public void PickupAnimation()
        {
            var slide = OwnSlide ?? throw Deck.Error("Shape.PickupAnimation : Invalid request.");
            App.pickedUpAnimation = slide.BoundTimeLine().CopiesOf(this);
        }

        /// <summary>As Office's animation painter: the shape's own effects go, the picked-up ones are added
        /// for it at the end of the main sequence.</summary>
        public void ApplyAnimation()
        {
            var picked = App?.pickedUpAnimation ?? throw Deck.Error("Shape.ApplyAnimation : Invalid request.  Nothing has been picked up.");
            var tl = (OwnSlide ?? throw Deck.Error("Shape.ApplyAnimation : Invalid request.")).BoundTimeLine();
            tl.RemoveEffectsOf(this);
            tl.Append(picked, this);
        }

        /// <summary>Deleting a shape deletes its effects and those of its items, as Office does.</summary>
        internal void DeleteEffects()
        {
            OwnSlide?.BoundTimeLine().RemoveEffectsOf(this);
        }
    }

    /// <summary>The timeline of a slide: its main sequence of effects.</summary>
    [JsonObject(MemberSerialization.OptIn)]
    public partial class PpTimeLine : TimeLine
    {
        [JsonProperty("MainSequence")] internal List<PpEffect> effects = new List<PpEffect>();
        internal PpSlide slide;

        internal PpTimeLine() { }

        public Sequence MainSequence => new PpSequence(this);

        internal PpTimeLine Bind(PpSlide s)
        {
            slide = s;
            foreach (var e in effects) e.Bind(this);
            return this;
        }

        /// <summary>A deep copy of the timeline (effects keep their shape ids), for a copied or pasted
        /// slide: assign it to the new slide's timeLine; it is linked to that slide on first use.</summary>
        internal PpTimeLine Clone() => Deck.Clone(this);

        /// <summary>Copies of the effects of a shape (and of its items), in sequence order.</summary>
        internal List<PpEffect> CopiesOf(PpShape shape)
        {
            var ids = new HashSet<int>(new[] { shape }.Concat(shape.AllMembers()).Select(s => s.Id));
            return Deck.Clone(effects.Where(e => ids.Contains(e.shapeId)).ToList());
        }

        /// <summary>Adds copies of the given effects for a shape of this slide at the end of the sequence
        /// (for ApplyAnimation, and for shapes pasted with their effects).</summary>
        internal void Append(IEnumerable<PpEffect> source, PpShape target)
        {
            foreach (var e in Deck.Clone(source.ToList()))
            {
                e.shapeId = target.Id;
                effects.Add(e);
                e.Bind(this);
            }
        }

        internal void RemoveEffectsOf(PpShape shape)
        {
            var ids = new HashSet<int>(new[] { shape }.Concat(shape.AllMembers()).Select(s => s.Id));
            foreach (var e in effects.Where(e => ids.Contains(e.shapeId)).ToList()) e.Delete();
        }

        // ---- the slide package (p:timing) --------------------------------------------------------

        static readonly XNamespace P = "http://schemas.openxmlformats.org/presentationml/2006/main";

        /// <summary>The p:timing element of slide XML, nested as Office nests it (tmRoot, mainSeq, a par
        /// per click, a par per after-previous step, a par per effect), with what the add-in reads: the
        /// effect's cTn carries presetID (here the MsoAnimEffect value) and nodeType, and each behaviour
        /// (set, anim, animMotion, animEffect, animScale, animRot, animClr, cmd) a cBhvr/tgtEl/spTgt
        /// whose spid is the effect's shape id. Null without effects. Nothing else of the values.</summary>
        internal XElement TimingXml()
        {
            if (effects.Count == 0) return null;
            int id = 1;
            XElement CTn(params object[] content) => new XElement(P + "cTn", new XAttribute("id", id++), content);
            XElement Delay(string d) => new XElement(P + "stCondLst", new XElement(P + "cond", new XAttribute("delay", d)));
            var mainSeq = new XElement(P + "childTnLst");
            var root = new XElement(P + "timing", new XElement(P + "tnLst", new XElement(P + "par",
                CTn(new XAttribute("dur", "indefinite"), new XAttribute("restart", "never"), new XAttribute("nodeType", "tmRoot"),
                    new XElement(P + "childTnLst", new XElement(P + "seq", new XAttribute("concurrent", "1"), new XAttribute("nextAc", "seek"),
                        CTn(new XAttribute("dur", "indefinite"), new XAttribute("nodeType", "mainSeq"), mainSeq)))))));
            XElement click = null, step = null;
            foreach (var e in effects)
            {
                var trigger = e.timing.TriggerType;
                if (click == null || trigger == MsoAnimTriggerType.msoAnimTriggerOnPageClick)
                {
                    click = new XElement(P + "childTnLst");
                    mainSeq.Add(new XElement(P + "par", CTn(new XAttribute("fill", "hold"), Delay("indefinite"), click)));
                    step = null;
                }
                if (step == null || trigger == MsoAnimTriggerType.msoAnimTriggerAfterPrevious)
                {
                    step = new XElement(P + "childTnLst");
                    click.Add(new XElement(P + "par", CTn(new XAttribute("fill", "hold"), Delay("0"), step)));
                }
                string nodeType = trigger == MsoAnimTriggerType.msoAnimTriggerWithPrevious ? "withEffect"
                    : trigger == MsoAnimTriggerType.msoAnimTriggerAfterPrevious ? "afterEffect" : "clickEffect";
                var behaviours = new XElement(P + "childTnLst");
                step.Add(new XElement(P + "par", CTn(new XAttribute("presetID", (int)e.effectType), new XAttribute("fill", "hold"),
                    new XAttribute("nodeType", nodeType), behaviours)));
                foreach (var b in e.behaviors)
                    behaviours.Add(new XElement(P + b.XmlName, new XElement(P + "cBhvr", CTn(),
                        new XElement(P + "tgtEl", new XElement(P + "spTgt", new XAttribute("spid", e.shapeId))))));
            }
            return root;
        }

        /// <summary>Takes the effects' shapes from a p:timing element (as TimingXml wrote it, perhaps with
        /// spTgt spids rewritten): the first spTgt of the n-th par with a presetID is the n-th effect's shape.</summary>
        internal void RetargetFrom(XElement timing)
        {
            if (timing == null) return;
            var pars = timing.Descendants(P + "par").Where(p => p.Element(P + "cTn")?.Attribute("presetID") != null).ToList();
            for (int i = 0; i < Math.Min(pars.Count, effects.Count); i++)
            {
                var spid = (string)pars[i].Descendants(P + "spTgt").FirstOrDefault()?.Attribute("spid");
                if (int.TryParse(spid, out int shapeId)) effects[i].shapeId = shapeId;
            }
        }
    }

    /// <summary>The main sequence; 1-based.</summary>
    public partial class PpSequence : Sequence
    {
        readonly PpTimeLine tl;
        internal PpSequence(PpTimeLine tl) { this.tl = tl; }

        public int Count => tl.effects.Count;
        public Effect this[int Index] => Deck.Find(tl.effects, Index, e => null, "Sequence");
        public IEnumerator GetEnumerator() => tl.effects.ToList().GetEnumerator();

        /// <summary>A new effect for a shape of the slide, at Index (1-based; -1: at the end), with the
        /// behaviours and direction Office gives that effect type; duration 2 s for a path, else 0.5 s.</summary>
        public Effect AddEffect(Shape Shape, MsoAnimEffect effectId, MsoAnimateByLevel Level = MsoAnimateByLevel.msoAnimateLevelNone, MsoAnimTriggerType trigger = MsoAnimTriggerType.msoAnimTriggerOnPageClick, int Index = -1)
        {
            var s = Shape as PpShape;
            if (s == null || tl.slide == null || !tl.slide.AllShapes().Contains(s)) throw Deck.Error("Sequence.AddEffect : Invalid request.  The shape is not on this slide.");
            if (Index != -1 && (Index < 1 || Index > tl.effects.Count + 1)) throw Deck.Error("Sequence.AddEffect : Index out of range.");
            var e = new PpEffect { shapeId = s.Id };
            e.timing.TriggerType = trigger;
            e.timing.SetDurationOnly(PpEffect.KindOf(effectId) == "path" ? 2f : 0.5f);
            e.Bind(tl);
            e.Reset(effectId);
            tl.effects.Insert(Index == -1 ? tl.effects.Count : Index - 1, e);
            return e;
        }
    }

    [JsonObject(MemberSerialization.OptIn)]
    public partial class PpEffect : Effect
    {
        [JsonProperty("ShapeId")] internal int shapeId;
        [JsonProperty("EffectType")] internal MsoAnimEffect effectType;
        [JsonProperty("Exit")] internal MsoTriState exit = MsoTriState.msoFalse;
        [JsonProperty("Direction")] internal MsoAnimDirection direction;
        [JsonProperty("Timing")] internal PpTiming timing = new PpTiming();
        [JsonProperty("Behaviors")] internal List<PpAnimationBehavior> behaviors = new List<PpAnimationBehavior>();

        /// <summary>The timeline holding the effect (null once deleted).</summary>
        internal PpTimeLine timeLine;

        internal PpEffect() { }

        internal void Bind(PpTimeLine tl)
        {
            timeLine = tl;
            timing.Bind(this, true);
            foreach (var b in behaviors) b.Bind(this);
        }

        /// <summary>The effect's shape (the same object the slide's Shapes give).</summary>
        public Shape Shape
        {
            get => timeLine?.slide?.AllShapes().FirstOrDefault(s => s.Id == shapeId)
                ?? throw Deck.Error("Effect.Shape : Invalid request.  The effect has no shape.");
            set
            {
                var s = value as PpShape;
                if (s == null || timeLine?.slide == null || !timeLine.slide.AllShapes().Contains(s)) throw Deck.Error("Effect.Shape : Invalid request.");
                shapeId = s.Id;
            }
        }

        /// <summary>Setting another type gives the effect that type's behaviours and direction, as Office does;
        /// the timing stays.</summary>
        public MsoAnimEffect EffectType
        {
            get => effectType;
            set { if (value != effectType) Reset(value); }
        }

        /// <summary>Entrance (msoFalse) or exit (msoTrue); only entrance types can be made exits.</summary>
        public MsoTriState Exit
        {
            get => exit;
            set
            {
                bool isExit = value == MsoTriState.msoTrue;
                if (isExit && Kind != "entr" && Kind != "custom") throw Deck.Error("Effect.Exit : Invalid request.  This effect cannot be an exit effect.");
                exit = isExit ? MsoTriState.msoTrue : MsoTriState.msoFalse;
                foreach (var b in behaviors) b.ShowOrHide(!isExit);
            }
        }

        public Timing Timing => timing;
        public AnimationBehaviors Behaviors => new PpAnimationBehaviors(this);
        public EffectParameters EffectParameters => new PpEffectParameters(this);
        public EffectInformation EffectInformation => new PpEffectInformation();

        /// <summary>The name the animation pane shows: the shape's name.</summary>
        public string DisplayName => timeLine?.slide?.AllShapes().FirstOrDefault(s => s.Id == shapeId)?.Name ?? "";

        List<PpEffect> List => timeLine?.effects ?? throw Deck.Error("Effect : The effect has been deleted.");

        public void MoveTo(int toPos)
        {
            var list = List;
            if (toPos < 1 || toPos > list.Count) throw Deck.Error("Effect.MoveTo : Index out of range.");
            list.Remove(this);
            list.Insert(toPos - 1, this);
        }

        public void MoveBefore(Effect Effect) => MoveNextTo(Effect, 0, "MoveBefore");
        public void MoveAfter(Effect Effect) => MoveNextTo(Effect, 1, "MoveAfter");

        void MoveNextTo(Effect other, int offset, string member)
        {
            var list = List;
            if (!(other is PpEffect o) || !list.Contains(o)) throw Deck.Error("Effect." + member + " : Invalid request.  The effect is not in this sequence.");
            if (o == this) return;
            list.Remove(this);
            list.Insert(list.IndexOf(o) + offset, this);
        }

        public void Delete()
        {
            timeLine?.effects.Remove(this);
            timeLine = null;
        }

        // ---- what Office gives an effect type -----------------------------------------------------

        /// <summary>Office's preset class of the type: entr, emph, path, mediacall or custom.</summary>
        internal string Kind => KindOf(effectType);

        internal static string KindOf(MsoAnimEffect t)
        {
            int v = (int)t;
            if (t == MsoAnimEffect.msoAnimEffectCustom) return "custom";
            if (v >= 86 && v <= 149) return "path";
            if ((v >= 83 && v <= 85) || v == 150) return "mediacall";
            if (v == 52 || (v >= 54 && v <= 82)) return "emph";
            return "entr";
        }

        static readonly MsoAnimEffect[] FilterEntrances =
        {
            MsoAnimEffect.msoAnimEffectBlinds, MsoAnimEffect.msoAnimEffectBox, MsoAnimEffect.msoAnimEffectCheckerboard,
            MsoAnimEffect.msoAnimEffectCircle, MsoAnimEffect.msoAnimEffectDiamond, MsoAnimEffect.msoAnimEffectDissolve,
            MsoAnimEffect.msoAnimEffectFade, MsoAnimEffect.msoAnimEffectPlus, MsoAnimEffect.msoAnimEffectRandomBars,
            MsoAnimEffect.msoAnimEffectSplit, MsoAnimEffect.msoAnimEffectStrips, MsoAnimEffect.msoAnimEffectWedge,
            MsoAnimEffect.msoAnimEffectWheel, MsoAnimEffect.msoAnimEffectWipe
        };

        static readonly MsoAnimFilterEffectType[] FilterTypes =
        {
            MsoAnimFilterEffectType.msoAnimFilterEffectTypeBlinds, MsoAnimFilterEffectType.msoAnimFilterEffectTypeBox, MsoAnimFilterEffectType.msoAnimFilterEffectTypeCheckerboard,
            MsoAnimFilterEffectType.msoAnimFilterEffectTypeCircle, MsoAnimFilterEffectType.msoAnimFilterEffectTypeDiamond, MsoAnimFilterEffectType.msoAnimFilterEffectTypeDissolve,
            MsoAnimFilterEffectType.msoAnimFilterEffectTypeFade, MsoAnimFilterEffectType.msoAnimFilterEffectTypePlus, MsoAnimFilterEffectType.msoAnimFilterEffectTypeRandomBar,
            MsoAnimFilterEffectType.msoAnimFilterEffectTypeBarn, MsoAnimFilterEffectType.msoAnimFilterEffectTypeStrips, MsoAnimFilterEffectType.msoAnimFilterEffectTypeWedge,
            MsoAnimFilterEffectType.msoAnimFilterEffectTypeWheel, MsoAnimFilterEffectType.msoAnimFilterEffectTypeWipe
        };

        /// <summary>Office's default straight paths (slide fractions); other path types get a plain one.</summary>
        static string DefaultPath(MsoAnimEffect t)
        {
            switch (t)
            {
                case MsoAnimEffect.msoAnimEffectPathLeft: return "M 0 0 L -0.25 0 E";
                case MsoAnimEffect.msoAnimEffectPathUp: return "M 0 0 L 0 -0.25 E";
                case MsoAnimEffect.msoAnimEffectPathDown: return "M 0 0 L 0 0.25 E";
                case MsoAnimEffect.msoAnimEffectPathDiagonalDownRight: return "M 0 0 L 0.25 0.25 E";
                case MsoAnimEffect.msoAnimEffectPathDiagonalUpRight: return "M 0 0 L 0.25 -0.25 E";
                default: return "M 0 0 L 0.25 0 E";
            }
        }

        /// <summary>The type's behaviours (entrances: visibility set, then fly x/y, filter or zoom size;
        /// they last as long as the effect) and default direction (fly, wipe, peek: from the bottom).</summary>
        internal void Reset(MsoAnimEffect t)
        {
            effectType = t;
            direction = MsoAnimDirection.msoAnimDirectionNone;
            behaviors = new List<PpAnimationBehavior>();
            PpAnimationBehavior Add(MsoAnimType type) { var b = PpAnimationBehavior.New(type, this); behaviors.Add(b); return b; }
            switch (Kind)
            {
                case "custom":
                case "entr":
                    var set = Add(MsoAnimType.msoAnimTypeSet);
                    set.SetEffect.Property = MsoAnimProperty.msoAnimVisibility;
                    set.timing.SetDurationOnly(0.001f);
                    if (t == MsoAnimEffect.msoAnimEffectFly)
                    {
                        Add(MsoAnimType.msoAnimTypeProperty).Property(MsoAnimProperty.msoAnimX, "#ppt_x", "#ppt_x");
                        Add(MsoAnimType.msoAnimTypeProperty).Property(MsoAnimProperty.msoAnimY, "1+#ppt_h/2", "#ppt_y");
                    }
                    else if (t == MsoAnimEffect.msoAnimEffectZoom || t == MsoAnimEffect.msoAnimEffectFadedZoom)
                    {
                        Add(MsoAnimType.msoAnimTypeProperty).Property(MsoAnimProperty.msoAnimWidth, 0, "#ppt_w");
                        Add(MsoAnimType.msoAnimTypeProperty).Property(MsoAnimProperty.msoAnimHeight, 0, "#ppt_h");
                    }
                    else if (Array.IndexOf(FilterEntrances, t) >= 0)
                    {
                        var f = Add(MsoAnimType.msoAnimTypeFilter).FilterEffect;
                        f.Type = FilterTypes[Array.IndexOf(FilterEntrances, t)];
                        f.Reveal = MsoTriState.msoTrue;
                    }
                    if (t == MsoAnimEffect.msoAnimEffectFly || t == MsoAnimEffect.msoAnimEffectWipe || t == MsoAnimEffect.msoAnimEffectPeek)
                        SetDirection(MsoAnimDirection.msoAnimDirectionDown);
                    break;
                case "emph":
                    if (t == MsoAnimEffect.msoAnimEffectSpin) Add(MsoAnimType.msoAnimTypeRotation).RotationEffect.By = 360f;
                    else if (t == MsoAnimEffect.msoAnimEffectGrowShrink) { var sc = Add(MsoAnimType.msoAnimTypeScale).ScaleEffect; sc.ByX = 150f; sc.ByY = 150f; }
                    else if (t == MsoAnimEffect.msoAnimEffectChangeFillColor || t == MsoAnimEffect.msoAnimEffectChangeLineColor || t == MsoAnimEffect.msoAnimEffectChangeFontColor)
                        Add(MsoAnimType.msoAnimTypeColor);
                    else Add(MsoAnimType.msoAnimTypeProperty);
                    break;
                case "path":
                    Add(MsoAnimType.msoAnimTypeMotion).MotionEffect.Path = DefaultPath(t);
                    break;
                default:
                    var cmd = Add(MsoAnimType.msoAnimTypeCommand).CommandEffect;
                    cmd.Type = MsoAnimCommandType.msoAnimCommandTypeVerb;
                    cmd.Command = t == MsoAnimEffect.msoAnimEffectMediaPause ? "togglePause" : t == MsoAnimEffect.msoAnimEffectMediaStop ? "stop" : "playFrom(0.0)";
                    break;
            }
            if (exit == MsoTriState.msoTrue && Kind != "entr" && Kind != "custom") exit = MsoTriState.msoFalse;
            foreach (var b in behaviors) b.ShowOrHide(exit != MsoTriState.msoTrue);
        }

        /// <summary>Stores the direction; a fly's start position and a wipe's filter follow it.</summary>
        internal void SetDirection(MsoAnimDirection d)
        {
            direction = d;
            if (effectType == MsoAnimEffect.msoAnimEffectFly)
            {
                string n = d.ToString().Substring("msoAnimDirection".Length);
                bool top = n.StartsWith("Up") || n.StartsWith("Top"), bottom = n.StartsWith("Down") || n.StartsWith("Bottom");
                bool left = n.EndsWith("Left"), right = n.EndsWith("Right");
                foreach (var b in behaviors.Where(b => b.type == MsoAnimType.msoAnimTypeProperty && b.property?.points.Count > 0))
                {
                    if (b.property.Property == MsoAnimProperty.msoAnimX)
                        b.property.points[0].Value = left ? "0-#ppt_w/2" : right ? "1+#ppt_w/2" : "#ppt_x";
                    if (b.property.Property == MsoAnimProperty.msoAnimY)
                        b.property.points[0].Value = top ? "0-#ppt_h/2" : bottom ? "1+#ppt_h/2" : "#ppt_y";
                }
            }
            else if (effectType == MsoAnimEffect.msoAnimEffectWipe)
            {
                var sub = d == MsoAnimDirection.msoAnimDirectionUp ? MsoAnimFilterEffectSubtype.msoAnimFilterEffectSubtypeFromTop
                    : d == MsoAnimDirection.msoAnimDirectionLeft ? MsoAnimFilterEffectSubtype.msoAnimFilterEffectSubtypeFromLeft
                    : d == MsoAnimDirection.msoAnimDirectionRight ? MsoAnimFilterEffectSubtype.msoAnimFilterEffectSubtypeFromRight
                    : MsoAnimFilterEffectSubtype.msoAnimFilterEffectSubtypeFromBottom;
                foreach (var b in behaviors.Where(b => b.type == MsoAnimType.msoAnimTypeFilter)) b.FilterEffect.Subtype = sub;
            }
        }

        /// <summary>The effect's duration changed: its behaviours' start and length scale with it
        /// (an instant set keeps its length).</summary>
        internal void ScaleBehaviors(float factor)
        {
            foreach (var b in behaviors)
            {
                b.timing.TriggerDelayTime *= factor;
                if (b.type != MsoAnimType.msoAnimTypeSet) b.timing.SetDurationOnly(b.timing.Duration * factor);
            }
        }
    }

    public partial class PpEffectParameters : EffectParameters
    {
        readonly PpEffect effect;
        internal PpEffectParameters(PpEffect effect) { this.effect = effect; }

        public MsoAnimDirection Direction
        {
            get => effect.direction;
            set => effect.SetDirection(value);
        }
    }

    public partial class PpEffectInformation : EffectInformation
    {
        internal PpEffectInformation() { }
    }

    /// <summary>Timing of an effect or of a behaviour. Setting an effect's Duration scales its behaviours.</summary>
    [JsonObject(MemberSerialization.OptIn)]
    public partial class PpTiming : Timing
    {
        [JsonProperty] public MsoAnimTriggerType TriggerType { get; set; }
        [JsonProperty("TriggerShapeId")] int triggerShapeId;
        [JsonProperty] public string TriggerBookmark { get; set; }
        [JsonProperty] public float TriggerDelayTime { get; set; }
        [JsonProperty("Duration"), DefaultValue(0.5f)] float duration = 0.5f;
        [JsonProperty, DefaultValue(1f)] public float Speed { get; set; } = 1f;
        [JsonProperty] public MsoTriState SmoothStart { get; set; } = MsoTriState.msoFalse;
        [JsonProperty] public MsoTriState SmoothEnd { get; set; } = MsoTriState.msoFalse;
        [JsonProperty] public float Accelerate { get; set; }
        [JsonProperty] public float Decelerate { get; set; }
        [JsonProperty] public MsoTriState BounceEnd { get; set; } = MsoTriState.msoFalse;
        [JsonProperty] public float BounceEndIntensity { get; set; }
        [JsonProperty] public MsoTriState AutoReverse { get; set; } = MsoTriState.msoFalse;
        [JsonProperty, DefaultValue(1)] public int RepeatCount { get; set; } = 1;
        [JsonProperty] public float RepeatDuration { get; set; }
        [JsonProperty, DefaultValue(MsoAnimEffectRestart.msoAnimEffectRestartAlways)] public MsoAnimEffectRestart Restart { get; set; } = MsoAnimEffectRestart.msoAnimEffectRestartAlways;
        [JsonProperty] public MsoTriState RewindAtEnd { get; set; } = MsoTriState.msoFalse;

        PpEffect effect;
        bool ofEffect;

        internal PpTiming() { }

        internal void Bind(PpEffect e, bool isEffectTiming) { effect = e; ofEffect = isEffectTiming; }

        public float Duration
        {
            get => duration;
            set
            {
                if (ofEffect && effect != null && duration > 0) effect.ScaleBehaviors(value / duration);
                duration = value;
            }
        }

        internal void SetDurationOnly(float d) => duration = d;

        /// <summary>The shape whose click starts the effect (kept as its id).</summary>
        public Shape TriggerShape
        {
            get => triggerShapeId == 0 ? null : effect?.timeLine?.slide?.AllShapes().FirstOrDefault(s => s.Id == triggerShapeId);
            set => triggerShapeId = (value as PpShape)?.Id ?? 0;
        }
    }
}
