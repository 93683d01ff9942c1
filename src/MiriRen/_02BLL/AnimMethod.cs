/*
 * Builds and rewrites PowerPoint slide animations through the Office interop object model, mostly
 * on the active window's slide and its main sequence. One group copies an effect, its timing and
 * each of its behaviors onto another effect. The loop routines use those copies to unroll repeats,
 * pad a group of effects with empty Property behaviors so they share one cycle length, and then
 * set them to repeat 9999 times. The other routines add effects to the current selection: chained
 * wipes along line segments, fly-ins that start from the slide edge in each shape's direction from
 * the group centre, motion paths taken from a rotated outline, and frame-by-frame show-and-hide
 * sequences. Those selection routines read the window, slide and page setup through the static app
 * field, and all behavior and node indices are 1-based COM indices.
 */
namespace MiriRen._02BLL
{
    using Microsoft.Office.Interop.PowerPoint;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Forms;

    internal static class AnimMethod
    {
        /// <summary>
        /// Read once, when the class is first initialised, so every later call works through the
        /// same Application object.
        /// </summary>
        private static Microsoft.Office.Interop.PowerPoint.Application app = Globals.ThisAddIn.Application;

        /// <summary>
        /// Makes eff2 match eff1. It copies the effect type, timing, Exit flag and, for some types,
        /// Direction. It then replaces all of eff2's behaviors with copies of eff1's behaviors, in
        /// the same order, using EnSameBehavior.
        /// </summary>
        public static void EnSameEffect(Microsoft.Office.Interop.PowerPoint.Effect eff1, Microsoft.Office.Interop.PowerPoint.Effect eff2)
        {
            // The type is assigned first, so the direction copy and the behavior rebuild below act
            // on eff2 after its type has changed.
            eff2.EffectType = eff1.EffectType;
            EnSameEffectTiming(eff1.Timing, eff2.Timing);
            // Exit is set inside a try with an empty catch. If eff2 rejects the assignment, it
            // keeps its own Exit value and the copy goes on.
            try
            {
                eff2.Exit = eff1.Exit;
            }
            catch (Exception)
            {
            }
            // Only the types in the first group of cases copy Direction. The other listed types,
            // and any type not listed, leave eff2's effect parameters as they are.
            switch (eff1.EffectType)
            {
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectFly:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectBlinds:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectBox:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectCheckerboard:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectCircle:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectDiamond:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectPeek:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectPlus:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectRandomBars:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectSplit:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectStretch:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectStrips:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectSwivel:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectWipe:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectZoom:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectFadedZoom:
                    eff2.EffectParameters.Direction = eff1.EffectParameters.Direction;
                    break;

                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectCrawl:
                    break;

                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectDissolve:
                    break;

                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectFade:
                    break;

                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectFlashOnce:
                    break;

                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectSpiral:
                    break;

                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectWedge:
                    break;

                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectWheel:
                    break;
            }
            // Deletes eff2's behaviors from the last one down to index 2. Going backwards means a
            // deletion never shifts an index that is still to be visited. Behavior 1 stays until
            // its replacement has been added.
            for (int i = eff2.Behaviors.Count; i >= 2; i--)
            {
                eff2.Behaviors[i].Delete();
            }
            Microsoft.Office.Interop.PowerPoint.AnimationBehavior bhv = eff1.Behaviors[1];
            // Add with index -1 appends, so the copy of eff1's first behavior lands after the old
            // behavior 1. Deleting behavior 1 then moves the copy to position 1, so eff2 holds
            // just that one behavior before the rest are appended.
            Microsoft.Office.Interop.PowerPoint.AnimationBehavior behavior2 = eff2.Behaviors.Add(bhv.Type, -1);
            eff2.Behaviors[1].Delete();
            EnSameBehavior(bhv, behavior2);
            // Appends copies of eff1's behaviors 2..Count in order. Afterwards eff2 has the same
            // behavior count and order as eff1.
            for (int j = 2; j <= eff1.Behaviors.Count; j++)
            {
                bhv = eff1.Behaviors[j];
                behavior2 = eff2.Behaviors.Add(bhv.Type, -1);
                EnSameBehavior(bhv, behavior2);
            }
        }
        /// <summary>
        /// Copies effect-level timing field by field. The trigger bookmark and trigger shape are
        /// copied only for the trigger type that uses them. Accelerate, Decelerate and
        /// BounceEndIntensity are copied only when the matching switch is on in timing1. When that
        /// switch is off, timing2's switch is set false and its amount is left as it was.
        /// </summary>
        public static void EnSameEffectTiming(Microsoft.Office.Interop.PowerPoint.Timing timing1, Microsoft.Office.Interop.PowerPoint.Timing timing2)
        {
            timing2.TriggerType = timing1.TriggerType;
            if (timing1.TriggerType == Microsoft.Office.Interop.PowerPoint.MsoAnimTriggerType.msoAnimTriggerOnMediaBookmark)
            {
                timing2.TriggerBookmark = timing1.TriggerBookmark;
            }
            else if (timing1.TriggerType == Microsoft.Office.Interop.PowerPoint.MsoAnimTriggerType.msoAnimTriggerOnShapeClick)
            {
                timing2.TriggerShape = timing1.TriggerShape;
            }
            timing2.TriggerDelayTime = timing1.TriggerDelayTime;
            timing2.Duration = timing1.Duration;
            timing2.Speed = timing1.Speed;
            if (timing1.SmoothStart == Microsoft.Office.Core.MsoTriState.msoTrue)
            {
                timing2.SmoothStart = Microsoft.Office.Core.MsoTriState.msoTrue;
                timing2.Accelerate = timing1.Accelerate;
            }
            else
            {
                timing2.SmoothStart = Microsoft.Office.Core.MsoTriState.msoFalse;
            }
            if (timing1.SmoothEnd == Microsoft.Office.Core.MsoTriState.msoTrue)
            {
                timing2.SmoothEnd = Microsoft.Office.Core.MsoTriState.msoTrue;
                timing2.Decelerate = timing1.Decelerate;
            }
            else
            {
                timing2.SmoothEnd = Microsoft.Office.Core.MsoTriState.msoFalse;
            }
            if (timing1.BounceEnd == Microsoft.Office.Core.MsoTriState.msoTrue)
            {
                timing2.BounceEnd = Microsoft.Office.Core.MsoTriState.msoTrue;
                timing2.BounceEndIntensity = timing1.BounceEndIntensity;
            }
            else
            {
                timing2.BounceEnd = Microsoft.Office.Core.MsoTriState.msoFalse;
            }
            timing2.AutoReverse = timing1.AutoReverse;
            // A negative RepeatCount on the source is stored as 9999, which the loop code
            // also uses as its "repeat indefinitely" count.
            timing2.RepeatCount = (timing1.RepeatCount < 0) ? 9999 : timing1.RepeatCount;
            timing2.RepeatDuration = timing1.RepeatDuration;
            timing2.Restart = timing1.Restart;
            timing2.RewindAtEnd = timing1.RewindAtEnd;
        }
        /// <summary>
        /// Copies one behavior onto another. EnSameBehaviorType copies the type-specific values
        /// first, then the behavior's delay, duration, smoothing, bounce and AutoReverse switches,
        /// and finally its Accumulate and Additive flags. Each switch is written explicitly, so a
        /// switch that is on in bhv2 is turned off when it is off in bhv1. Trigger type, speed and
        /// repeat are not touched. EnSameEffect and EnAnimLoop both use this routine to build
        /// behavior copies.
        /// </summary>
        public static void EnSameBehavior(Microsoft.Office.Interop.PowerPoint.AnimationBehavior bhv1, Microsoft.Office.Interop.PowerPoint.AnimationBehavior bhv2)
        {
            EnSameBehaviorType(bhv1, bhv2);
            bhv2.Timing.TriggerDelayTime = bhv1.Timing.TriggerDelayTime;
            bhv2.Timing.Duration = bhv1.Timing.Duration;
            if (bhv1.Timing.SmoothStart == Microsoft.Office.Core.MsoTriState.msoTrue)
            {
                bhv2.Timing.SmoothStart = Microsoft.Office.Core.MsoTriState.msoTrue;
                bhv2.Timing.Accelerate = bhv1.Timing.Accelerate;
            }
            else
            {
                bhv2.Timing.SmoothStart = Microsoft.Office.Core.MsoTriState.msoFalse;
            }
            if (bhv1.Timing.SmoothEnd == Microsoft.Office.Core.MsoTriState.msoTrue)
            {
                bhv2.Timing.SmoothEnd = Microsoft.Office.Core.MsoTriState.msoTrue;
                bhv2.Timing.Decelerate = bhv1.Timing.Decelerate;
            }
            else
            {
                bhv2.Timing.SmoothEnd = Microsoft.Office.Core.MsoTriState.msoFalse;
            }
            if (bhv1.Timing.BounceEnd == Microsoft.Office.Core.MsoTriState.msoTrue)
            {
                bhv2.Timing.BounceEnd = Microsoft.Office.Core.MsoTriState.msoTrue;
                bhv2.Timing.BounceEndIntensity = bhv1.Timing.BounceEndIntensity;
            }
            else
            {
                bhv2.Timing.BounceEnd = Microsoft.Office.Core.MsoTriState.msoFalse;
            }
            if (bhv1.Timing.AutoReverse == Microsoft.Office.Core.MsoTriState.msoTrue)
            {
                bhv2.Timing.AutoReverse = Microsoft.Office.Core.MsoTriState.msoTrue;
            }
            else
            {
                bhv2.Timing.AutoReverse = Microsoft.Office.Core.MsoTriState.msoFalse;
            }
            bhv2.Accumulate = bhv1.Accumulate;
            bhv2.Additive = bhv1.Additive;
        }
        /// <summary>
        /// Copies like EnSameBehavior but shifts the start: bhv2's delay is delayTime plus bhv1's
        /// delay, so delayTime 2 and a source delay of 0.5 give 2.5. SmoothStart and SmoothEnd are
        /// only ever switched on, never off. Bounce and AutoReverse are not copied, so bhv2 keeps
        /// its own values for those.
        /// </summary>
        public static void EnSameAppendBehavior(Microsoft.Office.Interop.PowerPoint.AnimationBehavior bhv1, Microsoft.Office.Interop.PowerPoint.AnimationBehavior bhv2, float delayTime)
        {
            EnSameBehaviorType(bhv1, bhv2);
            bhv2.Timing.TriggerDelayTime = delayTime + bhv1.Timing.TriggerDelayTime;
            bhv2.Timing.Duration = bhv1.Timing.Duration;
            if (bhv1.Timing.SmoothStart == Microsoft.Office.Core.MsoTriState.msoTrue)
            {
                bhv2.Timing.SmoothStart = Microsoft.Office.Core.MsoTriState.msoTrue;
                bhv2.Timing.Accelerate = bhv1.Timing.Accelerate;
            }
            if (bhv1.Timing.SmoothEnd == Microsoft.Office.Core.MsoTriState.msoTrue)
            {
                bhv2.Timing.SmoothEnd = Microsoft.Office.Core.MsoTriState.msoTrue;
                bhv2.Timing.Decelerate = bhv1.Timing.Decelerate;
            }
            bhv2.Accumulate = bhv1.Accumulate;
            bhv2.Additive = bhv1.Additive;
        }
        /// <summary>
        /// Sets bhv2's Type to bhv1's, then copies the sub-object that matches that type. None and
        /// Mixed copy nothing more, and a type not listed in the switch gets only the Type
        /// assignment.
        /// </summary>
        private static void EnSameBehaviorType(Microsoft.Office.Interop.PowerPoint.AnimationBehavior bhv1, Microsoft.Office.Interop.PowerPoint.AnimationBehavior bhv2)
        {
            bhv2.Type = bhv1.Type;
            switch (bhv1.Type)
            {
                case Microsoft.Office.Interop.PowerPoint.MsoAnimType.msoAnimTypeNone:
                    break;

                case Microsoft.Office.Interop.PowerPoint.MsoAnimType.msoAnimTypeMixed:
                    break;

                case Microsoft.Office.Interop.PowerPoint.MsoAnimType.msoAnimTypeMotion:
                    bhv2.MotionEffect.FromX = bhv1.MotionEffect.FromX;
                    bhv2.MotionEffect.FromY = bhv1.MotionEffect.FromY;
                    bhv2.MotionEffect.ToX = bhv1.MotionEffect.ToX;
                    bhv2.MotionEffect.ToY = bhv1.MotionEffect.ToY;
                    bhv2.MotionEffect.ByX = bhv1.MotionEffect.ByX;
                    bhv2.MotionEffect.ByY = bhv1.MotionEffect.ByY;
                    bhv2.MotionEffect.Path = bhv1.MotionEffect.Path;
                    break;

                case Microsoft.Office.Interop.PowerPoint.MsoAnimType.msoAnimTypeScale:
                    // A non-zero By on an axis is copied on its own; From and To are copied only
                    // when By is 0. Each axis is decided separately. For example, ByX 150 with ByY
                    // 0 copies ByX, then FromY and ToY.
                    if (bhv1.ScaleEffect.ByX != 0f)
                    {
                        bhv2.ScaleEffect.ByX = bhv1.ScaleEffect.ByX;
                    }
                    else
                    {
                        bhv2.ScaleEffect.FromX = bhv1.ScaleEffect.FromX;
                        bhv2.ScaleEffect.ToX = bhv1.ScaleEffect.ToX;
                    }
                    if (bhv1.ScaleEffect.ByY != 0f)
                    {
                        bhv2.ScaleEffect.ByY = bhv1.ScaleEffect.ByY;
                    }
                    else
                    {
                        bhv2.ScaleEffect.FromY = bhv1.ScaleEffect.FromY;
                        bhv2.ScaleEffect.ToY = bhv1.ScaleEffect.ToY;
                    }
                    break;

                case Microsoft.Office.Interop.PowerPoint.MsoAnimType.msoAnimTypeRotation:
                    // Uses the same rule as scale: a By of 360 is copied as By, while a By of 0
                    // copies From and To instead.
                    if (bhv1.RotationEffect.By != 0f)
                    {
                        bhv2.RotationEffect.By = bhv1.RotationEffect.By;
                    }
                    else
                    {
                        bhv2.RotationEffect.From = bhv1.RotationEffect.From;
                        bhv2.RotationEffect.To = bhv1.RotationEffect.To;
                    }
                    break;

                case Microsoft.Office.Interop.PowerPoint.MsoAnimType.msoAnimTypeColor:
                    bhv2.ColorEffect.From.RGB = bhv1.ColorEffect.From.RGB;
                    bhv2.ColorEffect.From.Brightness = bhv1.ColorEffect.From.Brightness;
                    bhv2.ColorEffect.From.ObjectThemeColor = bhv1.ColorEffect.From.ObjectThemeColor;
                    bhv2.ColorEffect.From.SchemeColor = bhv1.ColorEffect.From.SchemeColor;
                    bhv2.ColorEffect.From.TintAndShade = bhv1.ColorEffect.From.TintAndShade;
                    bhv2.ColorEffect.To.RGB = bhv1.ColorEffect.To.RGB;
                    bhv2.ColorEffect.To.Brightness = bhv1.ColorEffect.To.Brightness;
                    bhv2.ColorEffect.To.ObjectThemeColor = bhv1.ColorEffect.To.ObjectThemeColor;
                    bhv2.ColorEffect.To.SchemeColor = bhv1.ColorEffect.To.SchemeColor;
                    bhv2.ColorEffect.To.TintAndShade = bhv1.ColorEffect.To.TintAndShade;
                    bhv2.ColorEffect.By.RGB = bhv1.ColorEffect.By.RGB;
                    bhv2.ColorEffect.By.Brightness = bhv1.ColorEffect.By.Brightness;
                    bhv2.ColorEffect.By.ObjectThemeColor = bhv1.ColorEffect.By.ObjectThemeColor;
                    bhv2.ColorEffect.By.SchemeColor = bhv1.ColorEffect.By.SchemeColor;
                    bhv2.ColorEffect.By.TintAndShade = bhv1.ColorEffect.By.TintAndShade;
                    break;

                case Microsoft.Office.Interop.PowerPoint.MsoAnimType.msoAnimTypeFilter:
                    // Type and Subtype are set inside a try with an empty catch. A rejected pair
                    // leaves bhv2's filter type unchanged, and Reveal is still copied.
                    try
                    {
                        bhv2.FilterEffect.Type = bhv1.FilterEffect.Type;
                        bhv2.FilterEffect.Subtype = bhv1.FilterEffect.Subtype;
                    }
                    catch
                    {
                    }
                    bhv2.FilterEffect.Reveal = bhv1.FilterEffect.Reveal;
                    break;

                case Microsoft.Office.Interop.PowerPoint.MsoAnimType.msoAnimTypeProperty:
                    // When the source animates no property, no From, To or points are copied.
                    // Instead, bhv2's type is switched to Set and then back to Property before the
                    // switch is left.
                    if (bhv1.PropertyEffect.Property == Microsoft.Office.Interop.PowerPoint.MsoAnimProperty.msoAnimNone)
                    {
                        bhv2.Type = Microsoft.Office.Interop.PowerPoint.MsoAnimType.msoAnimTypeSet;
                        bhv2.Type = Microsoft.Office.Interop.PowerPoint.MsoAnimType.msoAnimTypeProperty;
                        break;
                    }
                    bhv2.PropertyEffect.Property = bhv1.PropertyEffect.Property;
                    bhv2.PropertyEffect.From = bhv1.PropertyEffect.From;
                    bhv2.PropertyEffect.To = bhv1.PropertyEffect.To;
                    // Walks the source points by 1-based index and appends a point to bhv2
                    // whenever bhv2 has fewer than i. A source with 3 points and a target with 1
                    // gets points appended at i=2 and i=3. Extra points already on bhv2 are never
                    // removed.
                    for (int i = 1; i <= bhv1.PropertyEffect.Points.Count; i++)
                    {
                        if (bhv2.PropertyEffect.Points.Count < i)
                        {
                            bhv2.PropertyEffect.Points.Add(-1);
                        }
                        bhv2.PropertyEffect.Points[i].Time = bhv1.PropertyEffect.Points[i].Time;
                        bhv2.PropertyEffect.Points[i].Value = bhv1.PropertyEffect.Points[i].Value;
                        bhv2.PropertyEffect.Points[i].Formula = bhv1.PropertyEffect.Points[i].Formula;
                    }
                    break;

                case Microsoft.Office.Interop.PowerPoint.MsoAnimType.msoAnimTypeSet:
                    // A Set behavior with a property copies only Property and To. With
                    // msoAnimNone, the type is switched to Property and back to Set, mirroring the
                    // Property case above.
                    if (bhv1.SetEffect.Property != Microsoft.Office.Interop.PowerPoint.MsoAnimProperty.msoAnimNone)
                    {
                        bhv2.SetEffect.Property = bhv1.SetEffect.Property;
                        bhv2.SetEffect.To = bhv1.SetEffect.To;
                        break;
                    }
                    bhv2.Type = Microsoft.Office.Interop.PowerPoint.MsoAnimType.msoAnimTypeProperty;
                    bhv2.Type = Microsoft.Office.Interop.PowerPoint.MsoAnimType.msoAnimTypeSet;
                    break;

                case Microsoft.Office.Interop.PowerPoint.MsoAnimType.msoAnimTypeCommand:
                    // Command behaviors copy the bookmark, the command text and the command type.
                    bhv2.CommandEffect.bookmark = bhv1.CommandEffect.bookmark;
                    bhv2.CommandEffect.Command = bhv1.CommandEffect.Command;
                    bhv2.CommandEffect.Type = bhv1.CommandEffect.Type;
                    break;
            }
        }
        /// <summary>
        /// Makes a group of effects loop together over one shared cycle. It records each effect's
        /// start and span, moves AutoReverse down to the behaviors and unrolls RepeatCount into
        /// copied behaviors. It then finds the earliest start and latest end over the group and
        /// pads each effect with EffAddPlaceHolder so it covers that whole range. Each effect
        /// finally starts at the earliest delay with RepeatCount 9999. An empty list throws
        /// IndexOutOfRangeException at the first read of [0, 0].
        /// </summary>
        public static void EnAnimLoop(List<Microsoft.Office.Interop.PowerPoint.Effect> listEff)
        {
            int effectCount = listEff.Count;
            // Row i holds effect i's delay in column 0 and its span in column 1. An AutoReverse
            // effect counts twice its Duration because it plays forward and then back, so delay
            // 0.5 with Duration 1 stores [0.5, 2].
            float[,] singleEffectTiming = new float[effectCount, 2];
            for (int i = 0; i < effectCount; i++)
            {
                float triggerDelayTime = listEff[i].Timing.TriggerDelayTime;
                float duration = listEff[i].Timing.Duration;
                if (listEff[i].Timing.AutoReverse == Microsoft.Office.Core.MsoTriState.msoTrue)
                {
                    duration *= 2f;
                }
                singleEffectTiming[i, 0] = triggerDelayTime;
                singleEffectTiming[i, 1] = duration;
            }
            for (int j = 0; j < effectCount; j++)
            {
                Microsoft.Office.Interop.PowerPoint.Effect effect = listEff[j];
                bool autoReverse = effect.Timing.AutoReverse == Microsoft.Office.Core.MsoTriState.msoTrue;
                // The behavior count and repeat count are read before any behavior is added. The
                // copy loop below therefore copies only the original behaviors, and its bounds do
                // not grow as copies are appended.
                int behaviorCount = effect.Behaviors.Count;
                int repeatCount = effect.Timing.RepeatCount;
                // AutoReverse is cleared on the effect and set on each behavior instead. The try
                // skips any behavior whose timing rejects the assignment.
                if (autoReverse)
                {
                    effect.Timing.AutoReverse = Microsoft.Office.Core.MsoTriState.msoFalse;
                    foreach (Microsoft.Office.Interop.PowerPoint.AnimationBehavior behavior in effect.Behaviors)
                    {
                        try
                        {
                            behavior.Timing.AutoReverse = Microsoft.Office.Core.MsoTriState.msoTrue;
                        }
                        catch
                        {
                        }
                    }
                }
                // A RepeatCount of 1 or less adds no copies and leaves the recorded span
                // unchanged.
                if (repeatCount > 1)
                {
                    // The span becomes the whole repeated length. Each pass k from 2 to
                    // repeatCount appends a copy of every original behavior, offset by (span /
                    // repeatCount) * (k - 1). For example, span 2 and repeatCount 3 make the span
                    // 6, with copies starting 2 s and 4 s after their originals.
                    singleEffectTiming[j, 1] = singleEffectTiming[j, 1] * repeatCount;
                    for (int k = 2; k <= repeatCount; k++)
                    {
                        for (int m = 1; m <= behaviorCount; m++)
                        {
                            Microsoft.Office.Interop.PowerPoint.AnimationBehavior behavior2 = effect.Behaviors[m];
                            Microsoft.Office.Interop.PowerPoint.AnimationBehavior behavior3 = effect.Behaviors.Add(behavior2.Type, -1);
                            EnSameBehavior(behavior2, behavior3);
                            behavior3.Timing.TriggerDelayTime = ((singleEffectTiming[j, 1] / ((float)repeatCount)) * (k - 1)) + behavior2.Timing.TriggerDelayTime;
                        }
                    }
                }
            }
            // Earliest start in the group; every effect is moved to begin here once it has been
            // padded.
            float minTriggerDelayTime = singleEffectTiming[0, 0];
            for (int n = 1; n < effectCount; n++)
            {
                if (singleEffectTiming[n, 0] < minTriggerDelayTime)
                {
                    minTriggerDelayTime = singleEffectTiming[n, 0];
                }
            }
            // Latest end time, delay plus span, over the group. With A at delay 0, span 1 and B at
            // delay 1, span 2, the earliest start is 0 and the latest end is 3.
            float maxEndTime = singleEffectTiming[0, 0] + singleEffectTiming[0, 1];
            for (int num = 1; num < effectCount; num++)
            {
                if (maxEndTime < (singleEffectTiming[num, 0] + singleEffectTiming[num, 1]))
                {
                    maxEndTime = singleEffectTiming[num, 0] + singleEffectTiming[num, 1];
                }
            }
            foreach (Microsoft.Office.Interop.PowerPoint.Effect effect2 in listEff)
            {
                // foreTime is the gap from the shared start to this effect's own start, and
                // backTime is the gap from its end to the shared end, using its current
                // Timing.Duration. In the example above, A gets fore 0 and back 2, while B gets
                // fore 1 and back 0, so each now spans 3 s from time 0.
                float foreTime = effect2.Timing.TriggerDelayTime - minTriggerDelayTime;
                float triggerDelayTime = effect2.Timing.TriggerDelayTime;
                float duration = effect2.Timing.Duration;
                float backTime = maxEndTime - (triggerDelayTime + duration);
                EffAddPlaceHolder(effect2, foreTime, backTime);
                // The padded effect moves to the shared start and repeats 9999 times, so every
                // effect in the group has the same start and the same length on each pass.
                effect2.Timing.TriggerDelayTime = minTriggerDelayTime;
                effect2.Timing.RepeatCount = 9999;
            }
        }
        /// <summary>
        /// Pads one effect with two Property behaviors that have no property assigned here. One
        /// covers foreTime before the original behaviors and one covers backTime after them, and
        /// the original behaviors are shifted later by foreTime. The caller then resets the
        /// effect's delay, so the effect spans fore + duration + back from the shared start.
        /// </summary>
        private static void EffAddPlaceHolder(Microsoft.Office.Interop.PowerPoint.Effect eff, float foreTime, float backTime)
        {
            float triggerDelayTime = eff.Timing.TriggerDelayTime;
            float duration = eff.Timing.Duration;
            // Effect-level Accelerate and Decelerate are fractions of the effect's length, and
            // padding lengthens it. Each fraction is therefore scaled by Duration / (fore +
            // Duration + back), written to the motion behaviors only, and cleared on the effect.
            // For example, Accelerate 0.5 with Duration 2, fore 1 and back 1 gives 0.5 * 2 / 4 =
            // 0.25.
            if ((eff.Timing.Accelerate != 0f) || (eff.Timing.Decelerate != 0f))
            {
                float accelerate = (eff.Timing.Accelerate * eff.Timing.Duration) / ((foreTime + eff.Timing.Duration) + backTime);
                float decelerate = (eff.Timing.Decelerate * eff.Timing.Duration) / ((foreTime + eff.Timing.Duration) + backTime);
                foreach (Microsoft.Office.Interop.PowerPoint.AnimationBehavior behavior in eff.Behaviors)
                {
                    if (behavior.Type == Microsoft.Office.Interop.PowerPoint.MsoAnimType.msoAnimTypeMotion)
                    {
                        behavior.Timing.Accelerate = accelerate;
                        behavior.Timing.Decelerate = decelerate;
                    }
                }
                eff.Timing.Accelerate = 0f;
                eff.Timing.Decelerate = 0f;
            }
            // The count is taken before the two placeholders are added, so the shift loop below
            // moves only the original behaviors.
            int behaviorCount = eff.Behaviors.Count;
            float[,] singleBehaviorTiming = new float[eff.Behaviors.Count, 2];
            for (int i = 0; i < behaviorCount; i++)
            {
                singleBehaviorTiming[i, 0] = eff.Behaviors[i + 1].Timing.TriggerDelayTime;
                singleBehaviorTiming[i, 1] = eff.Behaviors[i + 1].Timing.Duration;
            }
            // The first placeholder runs from 0 for foreTime. The second starts at foreTime +
            // duration, where duration was read before any change, and runs for backTime.
            Microsoft.Office.Interop.PowerPoint.AnimationBehavior behavior2 = eff.Behaviors.Add(Microsoft.Office.Interop.PowerPoint.MsoAnimType.msoAnimTypeProperty, -1);
            Microsoft.Office.Interop.PowerPoint.AnimationBehavior behavior3 = eff.Behaviors.Add(Microsoft.Office.Interop.PowerPoint.MsoAnimType.msoAnimTypeProperty, -1);
            behavior2.Timing.TriggerDelayTime = 0f;
            behavior2.Timing.Duration = foreTime;
            behavior3.Timing.TriggerDelayTime = foreTime + duration;
            behavior3.Timing.Duration = backTime;
            // Adding foreTime to each original behavior's delay places it right after the first
            // placeholder. With fore 1, a behavior at delay 0.2 moves to 1.2.
            for (int j = 1; j <= behaviorCount; j++)
            {
                eff.Behaviors[j].Timing.TriggerDelayTime += foreTime;
            }
        }
        /// <summary>
        /// Loops each effect over a fixed cycle length without moving its delay. Each effect gets
        /// one trailing placeholder that fills cyclyTime minus its Duration, and is set to repeat
        /// 9999 times. For example, cyclyTime 5 and Duration 2 give a backTime of 3.
        /// </summary>
        public static void EnAnimLoop(List<Microsoft.Office.Interop.PowerPoint.Effect> listEff, float cyclyTime)
        {
            int effectCount = listEff.Count;
            float[,] singleEffectTiming = new float[effectCount, 2];
            for (int i = 0; i < effectCount; i++)
            {
                singleEffectTiming[i, 0] = listEff[i].Timing.TriggerDelayTime;
                singleEffectTiming[i, 1] = listEff[i].Timing.Duration;
            }
            float maxDuration = singleEffectTiming[0, 1];
            for (int j = 1; j < effectCount; j++)
            {
                if (singleEffectTiming[j, 1] > maxDuration)
                {
                    maxDuration = singleEffectTiming[j, 1];
                }
            }
            foreach (Microsoft.Office.Interop.PowerPoint.Effect effect in listEff)
            {
                float backTime = cyclyTime - effect.Timing.Duration;
                EffAddPlaceHolder(effect, backTime);
                effect.Timing.RepeatCount = 9999;
            }
        }
        /// <summary>
        /// Single-sided version of the padding. Acceleration fractions are rescaled by Duration /
        /// (Duration + backTime) onto the motion behaviors. Then one Property placeholder is
        /// appended, starting at the original Duration and running for backTime; no behaviors are
        /// shifted. For example, Duration 2, backTime 3 and Accelerate 0.4 give 0.4 * 2 / 5 = 0.16,
        /// and the placeholder runs from 2 s for 3 s.
        /// </summary>
        private static void EffAddPlaceHolder(Microsoft.Office.Interop.PowerPoint.Effect eff, float backTime)
        {
            float triggerDelayTime = eff.Timing.TriggerDelayTime;
            float duration = eff.Timing.Duration;
            if ((eff.Timing.Accelerate != 0f) || (eff.Timing.Decelerate != 0f))
            {
                float accelerate = (eff.Timing.Accelerate * eff.Timing.Duration) / (eff.Timing.Duration + backTime);
                float decelerate = (eff.Timing.Decelerate * eff.Timing.Duration) / (eff.Timing.Duration + backTime);
                foreach (Microsoft.Office.Interop.PowerPoint.AnimationBehavior behavior in eff.Behaviors)
                {
                    if (behavior.Type == Microsoft.Office.Interop.PowerPoint.MsoAnimType.msoAnimTypeMotion)
                    {
                        behavior.Timing.Accelerate = accelerate;
                        behavior.Timing.Decelerate = decelerate;
                    }
                }
                eff.Timing.Accelerate = 0f;
                eff.Timing.Decelerate = 0f;
            }
            int behaviorCount = eff.Behaviors.Count;
            float[,] singleBehaviorTiming = new float[eff.Behaviors.Count, 2];
            for (int i = 0; i < behaviorCount; i++)
            {
                singleBehaviorTiming[i, 0] = eff.Behaviors[i + 1].Timing.TriggerDelayTime;
                singleBehaviorTiming[i, 1] = eff.Behaviors[i + 1].Timing.Duration;
            }
            Microsoft.Office.Interop.PowerPoint.AnimationBehavior behavior2 = eff.Behaviors.Add(Microsoft.Office.Interop.PowerPoint.MsoAnimType.msoAnimTypeProperty, -1);
            behavior2.Timing.TriggerDelayTime = duration;
            behavior2.Timing.Duration = backTime;
        }
        public static void ConvertTriggerType(List<Microsoft.Office.Interop.PowerPoint.Effect> listEff)
        {
        }
        /// <summary>
        /// Adds a chain of wipe effects, each starting with the previous one, that reveals the
        /// selected line shapes segment by segment on the active slide's main sequence. A
        /// one-segment shape is wiped directly. Other shapes are split into separate line shapes by
        /// MyMethod.GetLinesFromShapeline, and the original is renamed, hidden and deleted at the
        /// end. Afterwards the wiped segment shapes are selected. A null or empty selection list
        /// does nothing.
        /// </summary>
        public static void WipeLine(bool exit)
        {
            Microsoft.Office.Interop.PowerPoint.Slide slide = app.ActiveWindow.View.Slide;
            Microsoft.Office.Interop.PowerPoint.Sequence seq = slide.TimeLine.MainSequence;
            // triggerDelay is shared across all shapes, so the segments of the second shape
            // continue after those of the first instead of restarting at 0.
            float triggerDelay = 0f;
            float duration = 0f;
            double lineLength = 0.0;
            List<Microsoft.Office.Interop.PowerPoint.Shape> shapes = MyExtensions.SelectionVecShapeRange(app.ActiveWindow.Selection, true, true, true);
            List<Microsoft.Office.Interop.PowerPoint.Shape> oldShapes = new List<Microsoft.Office.Interop.PowerPoint.Shape>();
            if ((shapes != null) && (shapes.Count != 0))
            {
                for (int i = 0; i < shapes.Count; i++)
                {
                    Microsoft.Office.Interop.PowerPoint.Shape shape = shapes[i];
                    List<Microsoft.Office.Interop.PowerPoint.Shape> linesShapes = new List<Microsoft.Office.Interop.PowerPoint.Shape>();
                    if (IsOneSegment(shape))
                    {
                        linesShapes.Add(shape);
                        oldShapes.Add(shape);
                    }
                    else
                    {
                        linesShapes = MyMethod.GetLinesFromShapeline(slide, shape);
                        oldShapes.AddRange(linesShapes);
                        // The original gets a suffix appended to its name and is hidden. The
                        // deletion loop below removes every listed shape that is hidden.
                        shape.Name = shape.Name + " (分段擦除 备份)";
                        shape.Visible = Microsoft.Office.Core.MsoTriState.msoFalse;
                    }
                    if ((linesShapes == null) || (linesShapes.Count == 0))
                    {
                        continue;
                    }
                    for (int j = 0; j < linesShapes.Count; j++)
                    {
                        Microsoft.Office.Interop.PowerPoint.Effect wipeEff = AddWipeByNode(seq, linesShapes[j], exit);
                        wipeEff.Timing.TriggerDelayTime = triggerDelay;
                        lineLength = ShapeMethod.Length(linesShapes[j].Line);
                        // Duration is the segment length divided by 100. The next segment starts
                        // after 87.5% of it, so consecutive wipes overlap by an eighth. For
                        // example, a length of 200 gives 2 s and moves the next start 1.75 s
                        // later.
                        duration = (float)(lineLength / 100.0);
                        wipeEff.Timing.Duration = duration;
                        triggerDelay += duration * 0.875f;
                    }
                }
                // Walks the selection list backwards, deleting each shape whose Visible is false;
                // this includes the multi-segment originals hidden above.
                for (int k = shapes.Count - 1; k >= 0; k--)
                {
                    if (shapes[k].Visible == Microsoft.Office.Core.MsoTriState.msoFalse)
                    {
                        shapes[k].Delete();
                    }
                }
                // Selects the segment shapes that received wipes.
                PpExtensions.Select2(oldShapes, Microsoft.Office.Core.MsoTriState.msoTrue);
            }
        }
        /// <summary>
        /// Returns true for a line shape, and for a freeform that is one straight segment (2 nodes,
        /// the second a line segment) or one curve (4 nodes, the second a curve segment). The curve
        /// needs 4 nodes because a curve segment carries two control nodes before its end node.
        /// Every other shape type or node layout returns false.
        /// </summary>
        public static bool IsOneSegment(Microsoft.Office.Interop.PowerPoint.Shape shape)
        {
            if (shape.Type == Microsoft.Office.Core.MsoShapeType.msoLine)
            {
                return true;
            }
            if (shape.Type != Microsoft.Office.Core.MsoShapeType.msoFreeform)
            {
                return false;
            }
            if (((shape.Nodes.Count == 2) && (shape.Nodes[2].SegmentType == Microsoft.Office.Core.MsoSegmentType.msoSegmentLine)) || ((shape.Nodes.Count == 4) && (shape.Nodes[2].SegmentType == Microsoft.Office.Core.MsoSegmentType.msoSegmentCurve)))
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Adds one wipe effect per selected shape, or per selected child shape inside a group.
        /// Each gets a random delay in [x1, x2) and a random duration in [d1, d2) seconds, drawn in
        /// whole milliseconds. With the bounds fixed here, Random.Next(0, 0) returns 0 and
        /// Random.Next(1000, 1000) returns 1000, so each effect gets delay 0 s and duration 1 s. A
        /// selection that is not shapes shows a message and adds nothing.
        /// </summary>
        public static void WipeShape(bool exit)
        {
            float x1 = 0f;
            float x2 = 0f;
            float d1 = 1f;
            float d2 = 1f;
            if ((x1 > x2) || (d1 > d2))
            {
                MessageBox.Show("请设置正确的时间参数");
            }
            else
            {
                Random r = new Random();
                Microsoft.Office.Interop.PowerPoint.Selection selection = app.ActiveWindow.Selection;
                if (selection.Type != Microsoft.Office.Interop.PowerPoint.PpSelectionType.ppSelectionShapes)
                {
                    MessageBox.Show("请选择对象");
                }
                else
                {
                    List<Microsoft.Office.Interop.PowerPoint.Shape> shapes = new List<Microsoft.Office.Interop.PowerPoint.Shape>();
                    Microsoft.Office.Interop.PowerPoint.ShapeRange range = selection.ShapeRange;
                    // When shapes inside a group are selected, the child range replaces the
                    // top-level range so the inner shapes are the ones animated.
                    if (selection.HasChildShapeRange)
                    {
                        range = selection.ChildShapeRange;
                    }
                    foreach (Microsoft.Office.Interop.PowerPoint.Shape tempShape in range)
                    {
                        shapes.Add(tempShape);
                    }
                    Microsoft.Office.Interop.PowerPoint.Slide slide = app.ActiveWindow.View.Slide;
                    Microsoft.Office.Interop.PowerPoint.Sequence seq = slide.TimeLine.MainSequence;
                    for (int i = 0; i < shapes.Count; i++)
                    {
                        Microsoft.Office.Interop.PowerPoint.Shape shape = shapes[i];
                        Microsoft.Office.Interop.PowerPoint.Effect wipeEff = AddWipeByNode(seq, shape, exit);
                        int minTime = (int)(x1 * 1000f);
                        int maxTime = (int)(x2 * 1000f);
                        int randTime = r.Next(minTime, maxTime);
                        float triggerDelay = (float)(randTime / 1000.0);
                        wipeEff.Timing.TriggerDelayTime = triggerDelay;
                        minTime = (int)(d1 * 1000f);
                        maxTime = (int)(d2 * 1000f);
                        randTime = r.Next(minTime, maxTime);
                        float duration = (float)(randTime / 1000.0);
                        wipeEff.Timing.Duration = duration;
                    }
                }
            }
        }
        /// <summary>
        /// Appends a wipe effect for the shape that starts with the previous effect, marks it as an
        /// exit when asked, and picks its direction from the shape's geometry. Shapes other than
        /// lines and freeforms, and freeforms with more than one segment, use only the bounding
        /// box. A line or a one-segment freeform uses its start and end points, so reversing the
        /// endpoints flips the chosen direction.
        /// </summary>
        public static Microsoft.Office.Interop.PowerPoint.Effect AddWipeByNode(Microsoft.Office.Interop.PowerPoint.Sequence seq, Microsoft.Office.Interop.PowerPoint.Shape shape, bool exit)
        {
            Microsoft.Office.Interop.PowerPoint.MsoAnimateByLevel msoAnimateLevelNone = Microsoft.Office.Interop.PowerPoint.MsoAnimateByLevel.msoAnimateLevelNone;
            Microsoft.Office.Interop.PowerPoint.MsoAnimTriggerType msoAnimTriggerWithPrevious = Microsoft.Office.Interop.PowerPoint.MsoAnimTriggerType.msoAnimTriggerWithPrevious;
            Microsoft.Office.Interop.PowerPoint.MsoAnimDirection msoAnimDirectionUp = Microsoft.Office.Interop.PowerPoint.MsoAnimDirection.msoAnimDirectionUp;
            Microsoft.Office.Interop.PowerPoint.MsoAnimDirection msoAnimDirectionLeft = Microsoft.Office.Interop.PowerPoint.MsoAnimDirection.msoAnimDirectionLeft;
            Microsoft.Office.Interop.PowerPoint.MsoAnimDirection msoAnimDirectionDown = Microsoft.Office.Interop.PowerPoint.MsoAnimDirection.msoAnimDirectionDown;
            Microsoft.Office.Interop.PowerPoint.MsoAnimDirection msoAnimDirectionRight = Microsoft.Office.Interop.PowerPoint.MsoAnimDirection.msoAnimDirectionRight;
            Microsoft.Office.Interop.PowerPoint.Effect wipeEff = seq.AddEffect(shape, Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectWipe, msoAnimateLevelNone, msoAnimTriggerWithPrevious, -1);
            if (exit)
                wipeEff.Exit = Microsoft.Office.Core.MsoTriState.msoTrue;
            // Counts segments starting at 1, adding one per step from node 2 and stopping once the
            // count passes 2, so the result is 1, 2 or 3, and 2 means exactly one segment. A curve
            // skips its two extra nodes: with 4 nodes and a curve at node 2, i goes 2, 4, 5, the
            // loop ends and the count is 2. A freeform with one node keeps count 1 and gets no
            // direction set below. The try ignores any node whose SegmentType cannot be read.
            int lineSegmentsCount = 1;
            if (shape.Type == Microsoft.Office.Core.MsoShapeType.msoFreeform)
            {
                for (int i = 2; i <= shape.Nodes.Count; i++)
                {
                    lineSegmentsCount++;
                    if (lineSegmentsCount > 2)
                    {
                        break;
                    }
                    try
                    {
                        if (shape.Nodes[i].SegmentType == Microsoft.Office.Core.MsoSegmentType.msoSegmentCurve)
                        {
                            i += 2;
                        }
                    }
                    catch
                    {
                    }
                }
            }
            if (!((shape.Type == Microsoft.Office.Core.MsoShapeType.msoFreeform) || (shape.Type == Microsoft.Office.Core.MsoShapeType.msoLine)) || ((shape.Type == Microsoft.Office.Core.MsoShapeType.msoFreeform) && (lineSegmentsCount > 2)))
            {
                // Shapes taller than they are wide get Up; all others get Left.
                wipeEff.EffectParameters.Direction = (shape.Width < shape.Height) ? msoAnimDirectionUp : msoAnimDirectionLeft;
            }
            else if ((shape.Type == Microsoft.Office.Core.MsoShapeType.msoLine) || ((shape.Type == Microsoft.Office.Core.MsoShapeType.msoFreeform) && (lineSegmentsCount == 2)))
            {
                float x1;
                float y1;
                float x2;
                float y2;
                if (shape.Type == Microsoft.Office.Core.MsoShapeType.msoLine)
                {
                    float[,] point = ShapeMethod.GetMsoLinePoints(shape);
                    x1 = point[0, 0];
                    y1 = point[0, 1];
                    x2 = point[1, 0];
                    y2 = point[1, 1];
                }
                else
                {
                    // The start point is node 1. The end point is node 2 for a straight segment,
                    // or node 4 after a curve's two control nodes. If reading fails, the end point
                    // falls back to (0, 0).
                    x1 = shape.Nodes[1].Points[1, 1];
                    y1 = shape.Nodes[1].Points[1, 2];
                    try
                    {
                        if (shape.Nodes[2].SegmentType == Microsoft.Office.Core.MsoSegmentType.msoSegmentLine)
                        {
                            x2 = shape.Nodes[2].Points[1, 1];
                            y2 = shape.Nodes[2].Points[1, 2];
                        }
                        else
                        {
                            x2 = shape.Nodes[4].Points[1, 1];
                            y2 = shape.Nodes[4].Points[1, 2];
                        }
                    }
                    catch
                    {
                        x2 = 0f;
                        y2 = 0f;
                    }
                }
                // The longer side picks the axis. Tall shapes compare y: y1 10 and y2 200 give Up,
                // and swapped points give Down. Wide shapes compare x, where x2 > x1 gives Left
                // and anything else gives Right.
                if (shape.Width < shape.Height)
                {
                    wipeEff.EffectParameters.Direction = (y2 > y1) ? msoAnimDirectionUp : msoAnimDirectionDown;
                }
                else
                {
                    wipeEff.EffectParameters.Direction = (x2 > x1) ? msoAnimDirectionLeft : msoAnimDirectionRight;
                }
            }
            return wipeEff;
        }
        /// <summary>
        /// Adds a Fly effect to each selected shape (child shapes when inside a group), all playing
        /// together for 1 s. Each effect's start point is set so the shape comes in from the slide
        /// edge lying in its direction from the centre of the selection's bounding box. With has3D,
        /// each effect also gets a width animation driven by a sine formula and a full 360-degree
        /// rotation. A shape centred exactly on the reference centre is switched to Zoom instead.
        /// </summary>
        public static void FlyFromAllAround(bool has3D)
        {
            Microsoft.Office.Interop.PowerPoint.Selection selection = app.ActiveWindow.Selection;
            if (selection.Type != Microsoft.Office.Interop.PowerPoint.PpSelectionType.ppSelectionShapes)
            {
                MessageBox.Show("请选择要添加飞入动画的对象");
            }
            else
            {
                List<Microsoft.Office.Interop.PowerPoint.Shape> shapes = new List<Microsoft.Office.Interop.PowerPoint.Shape>();
                Microsoft.Office.Interop.PowerPoint.ShapeRange range = selection.ShapeRange;
                if (selection.HasChildShapeRange)
                {
                    range = selection.ChildShapeRange;
                }
                foreach (Microsoft.Office.Interop.PowerPoint.Shape tempShape in range)
                {
                    shapes.Add(tempShape);
                }
                List<Microsoft.Office.Interop.PowerPoint.Effect> flyEffects = new List<Microsoft.Office.Interop.PowerPoint.Effect>();
                Microsoft.Office.Interop.PowerPoint.Slide slide = app.ActiveWindow.View.Slide;
                Microsoft.Office.Interop.PowerPoint.Sequence seq = slide.TimeLine.MainSequence;
                for (int i = 0; i < shapes.Count; i++)
                {
                    // Each effect is created on page click and then switched to start with the
                    // previous one. Every behavior from index 2 on, including the has3D additions,
                    // starts at 0 and lasts 1 s, matching the effect's Duration.
                    Microsoft.Office.Interop.PowerPoint.Effect effect = seq.AddEffect(shapes[i], Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectFly, Microsoft.Office.Interop.PowerPoint.MsoAnimateByLevel.msoAnimateLevelNone, Microsoft.Office.Interop.PowerPoint.MsoAnimTriggerType.msoAnimTriggerOnPageClick, -1);
                    if (has3D)
                    {
                        // The width behavior gets two points. Point 1 sits at time 0 with its
                        // value given by the formula, and point 2 sits at time 1 with value 1. The
                        // rotation behavior turns by 360 degrees.
                        Microsoft.Office.Interop.PowerPoint.AnimationBehavior widthBhv = effect.Behaviors.Add(Microsoft.Office.Interop.PowerPoint.MsoAnimType.msoAnimTypeProperty, -1);
                        widthBhv.PropertyEffect.Property = Microsoft.Office.Interop.PowerPoint.MsoAnimProperty.msoAnimWidth;
                        widthBhv.PropertyEffect.Points.Add(-1);
                        widthBhv.PropertyEffect.Points.Add(-1);
                        widthBhv.PropertyEffect.Points[1].Time = 0f;
                        widthBhv.PropertyEffect.Points[1].Value = 0;
                        widthBhv.PropertyEffect.Points[1].Formula = "#ppt_w*sin(2.5*pi*$)";
                        widthBhv.PropertyEffect.Points[2].Time = 1f;
                        widthBhv.PropertyEffect.Points[2].Value = 1;
                        Microsoft.Office.Interop.PowerPoint.AnimationBehavior rotateBhv = effect.Behaviors.Add(Microsoft.Office.Interop.PowerPoint.MsoAnimType.msoAnimTypeRotation, -1);
                        rotateBhv.RotationEffect.By = 360f;
                    }
                    effect.Timing.TriggerType = Microsoft.Office.Interop.PowerPoint.MsoAnimTriggerType.msoAnimTriggerWithPrevious;
                    effect.Timing.Duration = 1f;
                    for (int j = 2; j <= effect.Behaviors.Count; j++)
                    {
                        effect.Behaviors[j].Timing.TriggerDelayTime = 0f;
                        effect.Behaviors[j].Timing.Duration = 1f;
                    }
                    flyEffects.Add(effect);
                }
                // The bounding box covers the whole selection; its centre is the reference point
                // from which every shape's direction is measured.
                float left = shapes[0].Left;
                float top = shapes[0].Top;
                float right = shapes[0].Left + shapes[0].Width;
                float bottom = shapes[0].Top + shapes[0].Height;
                for (int k = 1; k < shapes.Count; k++)
                {
                    if (shapes[k].Left < left)
                    {
                        left = shapes[k].Left;
                    }
                    if (shapes[k].Top < top)
                    {
                        top = shapes[k].Top;
                    }
                    if ((shapes[k].Left + shapes[k].Width) > right)
                    {
                        right = shapes[k].Left + shapes[k].Width;
                    }
                    if ((shapes[k].Top + shapes[k].Height) > bottom)
                    {
                        bottom = shapes[k].Top + shapes[k].Height;
                    }
                }
                float centerX = (left + right) / 2f;
                float centerY = (top + bottom) / 2f;
                float width = app.ActivePresentation.PageSetup.SlideWidth;
                float height = app.ActivePresentation.PageSetup.SlideHeight;
                float shapeCenter_x = 0f;
                float shapeCenter_y = 0f;
                int index = 0;
                // Each shape's centre is classified by GetCornerIndex. Code 0 is the reference
                // centre itself, and 3, 7, 11 and 15 lie straight above, right, below and left of
                // it. The other twelve codes name diagonal sectors and corners, which GetXY turns
                // into start formulas.
                for (int l = 0; l < shapes.Count; l++)
                {
                    shapeCenter_x = shapes[l].Left + (shapes[l].Width / 2f);
                    shapeCenter_y = shapes[l].Top + (shapes[l].Height / 2f);
                    index = GetCornerIndex(centerX, centerY, shapeCenter_x, shapeCenter_y);
                    switch (index)
                    {
                        case 0:
                            flyEffects[l].EffectType = Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectZoom;
                            break;

                        case 3:
                            flyEffects[l].EffectParameters.Direction = Microsoft.Office.Interop.PowerPoint.MsoAnimDirection.msoAnimDirectionUp;
                            break;

                        case 7:
                            flyEffects[l].EffectParameters.Direction = Microsoft.Office.Interop.PowerPoint.MsoAnimDirection.msoAnimDirectionRight;
                            break;

                        case 11:
                            flyEffects[l].EffectParameters.Direction = Microsoft.Office.Interop.PowerPoint.MsoAnimDirection.msoAnimDirectionDown;
                            break;

                        case 15:
                            flyEffects[l].EffectParameters.Direction = Microsoft.Office.Interop.PowerPoint.MsoAnimDirection.msoAnimDirectionLeft;
                            break;

                        case 1:
                        case 2:
                        case 4:
                        case 5:
                        case 6:
                        case 8:
                        case 9:
                        case 10:
                        case 12:
                        case 13:
                        case 14:
                        case 16:
                            // Diagonal and corner codes write the x formula into the first point
                            // of behavior 2 and the y formula into the first point of behavior 3.
                            string[] xy = GetXY(flyEffects[l], index, centerX, centerY, shapeCenter_x, shapeCenter_y);
                            flyEffects[l].Behaviors[2].PropertyEffect.Points[1].Value = xy[0];
                            flyEffects[l].Behaviors[3].PropertyEffect.Points[1].Value = xy[1];
                            break;
                    }
                }
            }
        }
        /// <summary>
        /// Sorts point (x, y) into one of 17 codes relative to the reference centre. Code 0 is the
        /// centre itself. On the vertical axis (within 0.001), 3 is above and 11 is below or level;
        /// exactly level gives 7 to the right and 15 to the left. Otherwise the ratio h1 / v1 is
        /// compared, with a tolerance of 0.001, to the centre-to-slide-corner ratio for that
        /// quadrant. Equal ratios give a corner code (1 top-left, 5 top-right, 9 bottom-right, 13
        /// bottom-left); the other two codes per quadrant tell which edge a ray from the centre
        /// would cross.
        /// </summary>
        private static int GetCornerIndex(float centerX, float centerY, float x, float y)
        {
            int num = 0;
            float width = app.ActivePresentation.PageSetup.SlideWidth;
            float height = app.ActivePresentation.PageSetup.SlideHeight;
            float h1 = Math.Abs(x - centerX);
            float v1 = Math.Abs(y - centerY);
            if ((h1 == 0f) && (v1 == 0f))
            {
                return 0;
            }
            if (Math.Abs(x - centerX) < 0.001)
            {
                return ((y >= centerY) ? 11 : 3);
            }
            if (x > centerX)
            {
                if (y < centerY)
                {
                    // Top-right quadrant: a ratio smaller than the centre-to-top-right-corner
                    // ratio gives 4 (the ray leaves through the top edge), and a larger one gives
                    // 6 (right edge). For example, on a 960×540 slide with centre (480, 270), the
                    // corner ratio is 480 / 270 ≈ 1.78. A point 120 right and 70 up has ratio ≈
                    // 1.71, so it gets 4.
                    float left = h1 / v1;
                    float right = (width - centerX) / centerY;
                    if (((double)(right - left)) > 0.001)
                    {
                        return 4;
                    }
                    if (((double)(left - right)) > 0.001)
                    {
                        return 6;
                    }
                    return 5;
                }
                if (y == centerY)
                {
                    return 7;
                }
                // Bottom-right quadrant: the limit is the distance to the right edge over the
                // distance to the bottom edge. A larger ratio gives 8 (right edge) and a smaller
                // one gives 10 (bottom edge).
                float rate = h1 / v1;
                float limit = (width - centerX) / (height - centerY);
                if (((double)(limit - rate)) > 0.001)
                {
                    return 10;
                }
                if (((double)(rate - limit)) > 0.001)
                {
                    return 8;
                }
                return 9;
            }
            if (y > centerY)
            {
                // Bottom-left quadrant: a ratio above centerX / (height - centerY) gives 14 (left
                // edge), and one below it gives 12 (bottom edge).
                float left = h1 / v1;
                float right = centerX / (height - centerY);
                if (((double)(left - right)) > 0.001)
                {
                    return 14;
                }
                if (((double)(right - left)) > 0.001)
                {
                    return 12;
                }
                return 13;
            }
            if (y == centerY)
            {
                return 15;
            }
            // Top-left quadrant: a ratio above centerX / centerY gives 16 (left edge), and one
            // below it gives 2 (top edge).
            float offsetRatio = h1 / v1;
            float cornerRatio = centerX / centerY;
            if (((double)(offsetRatio - cornerRatio)) > 0.001)
            {
                return 16;
            }
            if (((double)(cornerRatio - offsetRatio)) > 0.001)
            {
                return 2;
            }
            return 1;
        }
        /// <summary>
        /// Builds the start x and y formula strings for a fly-in that reaches the shape along the
        /// line from the reference centre through the shape's centre (cx, cy). The start lies just
        /// outside the slide edge that line crosses. Offsets are turned into fractions of the slide
        /// width or height and appended to #ppt_x or #ppt_y through MyExtensions.ToStr3. The edge
        /// coordinate itself is written as 0 or 1, plus or minus half the shape size. Codes outside
        /// the switch return two empty strings.
        /// </summary>
        private static string[] GetXY(Microsoft.Office.Interop.PowerPoint.Effect effect, int index, float centerX, float centerY, float cx, float cy)
        {
            string sx = string.Empty;
            string sy = string.Empty;
            Microsoft.Office.Interop.PowerPoint.Shape shape = effect.Shape;
            float width = app.ActivePresentation.PageSetup.SlideWidth;
            float height = app.ActivePresentation.PageSetup.SlideHeight;
            float h = Math.Abs(cx - centerX);
            float v = Math.Abs(cy - centerY);
            switch (index)
            {
                case 2:
                case 4:
                    {
                        string sign = (index == 2) ? "-" : "+";
                        // Top edge: the shape must rise cy + height/2 to be fully above the slide,
                        // and at slope h / v that rise shifts it newH sideways, left (minus) for
                        // code 2 and right (plus) for code 4. For example, h 120, v 70, cy 200 and
                        // height 40 give newH ≈ 1.714 × 220 ≈ 377, about 0.393 of a 960-wide
                        // slide.
                        float newH = (h / v) * (cy + (shape.Height / 2f));
                        sx = "#ppt_x" + sign + MyExtensions.ToStr3(newH / width);
                        sy = "0-#ppt_h/2";
                        break;
                    }
                case 6:
                case 8:
                    {
                        string sign = (index == 6) ? "-" : "+";
                        // Right edge: oldh is how far the shape must move right to clear the
                        // slide. newV is the matching vertical shift at slope v / h, upward
                        // (minus) for code 6 and downward for code 8.
                        float oldh = (width + (shape.Width / 2f)) - cx;
                        sx = "1+#ppt_w/2";
                        float newV = (v / h) * oldh;
                        sy = "#ppt_y" + sign + MyExtensions.ToStr3(newV / height);
                        break;
                    }
                case 10:
                case 12:
                    {
                        string sign = (index == 12) ? "-" : "+";
                        // Bottom edge: oldV is the drop needed to clear the bottom of the slide.
                        // The matching horizontal shift is to the left for code 12 and to the
                        // right for code 10.
                        float oldV = (height + (shape.Height / 2f)) - cy;
                        float newH = (h / v) * oldV;
                        sx = "#ppt_x" + sign + MyExtensions.ToStr3(newH / width);
                        sy = "1+#ppt_h/2";
                        break;
                    }
                case 14:
                case 16:
                    {
                        // Left edge: moving cx + width/2 to the left clears the slide. The
                        // vertical shift is upward for code 16 and downward for code 14.
                        string sign = (index == 16) ? "-" : "+";
                        sx = "0-#ppt_w/2";
                        float newV = (v / h) * (cx + (shape.Width / 2f));
                        sy = "#ppt_y" + sign + MyExtensions.ToStr3(newV / height);
                        break;
                    }
                // Corner codes place the start fully outside the matching slide corner, with no
                // offset term.
                case 1:
                    {
                        sx = "0-#ppt_w/2";
                        sy = "0-#ppt_h/2";
                        break;
                    }
                case 5:
                    {
                        sx = "1+#ppt_w/2";
                        sy = "0-#ppt_h/2";
                        break;
                    }
                case 9:
                    {
                        sx = "1+#ppt_w/2";
                        sy = "1+#ppt_h/2";
                        break;
                    }
                case 13:
                    {
                        sx = "0-#ppt_w/2";
                        sy = "1+#ppt_h/2";
                        break;
                    }
            }
            return new string[] { sx, sy };
        }
        /// <summary>
        /// Gives each selected shape except the last a right-path motion effect on click. The path
        /// is the last selected shape's outline, rotated in even steps between two angles. The
        /// angles come from text in the last shape. When that shape is a straight line, they come
        /// from text in the second-to-last shape, which is still animated, and a temporary freeform
        /// copy of the line serves as the path. Fewer than three shapes, unreadable angle text, or
        /// a path shape that is not a freeform shows a message and adds no effects.
        /// </summary>
        public static void ShpToPathAnimWithR()
        {
            Microsoft.Office.Interop.PowerPoint.Selection selection = app.ActiveWindow.Selection;
            if (selection.Type != Microsoft.Office.Interop.PowerPoint.PpSelectionType.ppSelectionShapes)
            {
                MessageBox.Show("1.请选择至少三个形状，最后一个为适量形状，且包含两个数字，中间用空格或逗号分隔，表示形状旋转角度的范围");
            }
            else
            {
                Microsoft.Office.Interop.PowerPoint.Slide slide = app.ActiveWindow.View.Slide;
                Microsoft.Office.Interop.PowerPoint.Sequence seq = slide.TimeLine.MainSequence;
                float rotation_old = 0f;
                float rotation_start = 0f;
                float rotation_end = 0f;
                List<Microsoft.Office.Interop.PowerPoint.Shape> shps = new List<Microsoft.Office.Interop.PowerPoint.Shape>();
                Microsoft.Office.Interop.PowerPoint.ShapeRange range = selection.ShapeRange;
                if (selection.HasChildShapeRange)
                {
                    range = selection.ChildShapeRange;
                }
                // Collects range items 1..Count-1 and leaves out the last selected shape, which
                // supplies the path. Fewer than 2 collected means fewer than 3 shapes were
                // selected.
                for (int i = 1; i < range.Count; i++)
                {
                    shps.Add(range[i]);
                }
                if (shps.Count < 2)
                {
                    MessageBox.Show("2.请选择至少三个形状，最后一个为适量形状，且包含两个数字，中间用空格或逗号分隔，表示形状旋转角度的范围");
                }
                else
                {
                    Microsoft.Office.Interop.PowerPoint.Shape baseShp = range[range.Count];
                    if (baseShp.Type == Microsoft.Office.Core.MsoShapeType.msoLine)
                    {
                        // A straight line is rebuilt as a two-node freeform between its endpoints
                        // on the slide. From here on, baseShp refers to that new shape, not the
                        // selected line.
                        float[,] bshpPoints = MyMethod.GetMsolinePoints(baseShp);
                        float oldX = bshpPoints[0, 0];
                        float oldY = bshpPoints[0, 1];
                        float newX = bshpPoints[1, 0];
                        float newY = bshpPoints[1, 1];
                        Microsoft.Office.Interop.PowerPoint.FreeformBuilder frmb = slide.Shapes.BuildFreeform(Microsoft.Office.Core.MsoEditingType.msoEditingCorner, oldX, oldY);
                        frmb.AddNodes(Microsoft.Office.Core.MsoSegmentType.msoSegmentLine, Microsoft.Office.Core.MsoEditingType.msoEditingCorner, newX, newY, 0f, 0f, 0f, 0f);
                        baseShp = frmb.ConvertToShape();
                        Microsoft.Office.Interop.PowerPoint.Shape shape = shps[shps.Count - 1];
                        if ((shape.HasTextFrame == Microsoft.Office.Core.MsoTriState.msoTrue) && (shape.TextFrame2.HasText == Microsoft.Office.Core.MsoTriState.msoTrue) && (shape.TextFrame2.TextRange.Text.Trim() != ""))
                        {
                            string rotation_string = shape.TextFrame2.TextRange.Text.Trim();
                            // The text is split on spaces and commas with empty parts dropped. The
                            // first two parts must parse as numbers with the current culture; for
                            // example, "-30, 30" gives start -30 and end 30. Any parts after the
                            // second are ignored.
                            string[] rotation_angels = rotation_string.Split(new char[] { ' ', ',' }, StringSplitOptions.RemoveEmptyEntries);
                            double rotation_startDouble;
                            double rotation_endDouble;
                            if ((rotation_angels.Length >= 2) && double.TryParse(rotation_angels[0], out rotation_startDouble) && double.TryParse(rotation_angels[1], out rotation_endDouble))
                            {
                                rotation_start = (float)rotation_startDouble;
                                rotation_end = (float)rotation_endDouble;
                            }
                            else
                            {
                                MessageBox.Show("3.因最后一个形状为线条，所以要在倒数第二个形状内输入旋转的角度范围（以空格或逗号分隔）");
                                return;
                            }
                        }
                        else
                        {
                            MessageBox.Show("3.因最后一个形状为线条，所以要在倒数第二个形状内输入旋转的角度范围（以空格或逗号分隔）");
                            return;
                        }
                    }
                    else if (baseShp.Type == Microsoft.Office.Core.MsoShapeType.msoAutoShape)
                    {
                        // An AutoShape gets a node inserted at position 1 and node 2 deleted. The
                        // type check that follows lets the shape through only if it is now a
                        // freeform.
                        baseShp.Nodes.Insert(1, Microsoft.Office.Core.MsoSegmentType.msoSegmentLine, Microsoft.Office.Core.MsoEditingType.msoEditingCorner, 0f, 0f, 0f, 0f, 0f, 0f);
                        baseShp.Nodes.Delete(2);
                    }
                    if (baseShp.Type != Microsoft.Office.Core.MsoShapeType.msoFreeform)
                    {
                        MessageBox.Show("请选择至少三个形状，最后一个为适量形状，且包含两个数字，中间用空格或逗号分隔，表示形状旋转角度的范围");
                    }
                    else
                    {
                        // Both angles still at 0 means the line branch did not set them, or parsed
                        // them as 0 and 0. In that case the angles are read from the path shape's
                        // own text.
                        if ((rotation_start == 0f) && (rotation_end == 0f))
                        {
                            if ((baseShp.HasTextFrame == Microsoft.Office.Core.MsoTriState.msoTrue) && (baseShp.TextFrame2.HasText == Microsoft.Office.Core.MsoTriState.msoTrue) && (baseShp.TextFrame2.TextRange.Text.Trim() != ""))
                            {
                                string rotation_string = baseShp.TextFrame2.TextRange.Text.Trim();
                                string[] rotation_angels = rotation_string.Split(new char[] { ' ', ',' }, StringSplitOptions.RemoveEmptyEntries);
                                double rotation_startDouble;
                                double rotation_endDouble;
                                if ((rotation_angels.Length >= 2) && double.TryParse(rotation_angels[0], out rotation_startDouble) && double.TryParse(rotation_angels[1], out rotation_endDouble))
                                {
                                    rotation_start = (float)rotation_startDouble;
                                    rotation_end = (float)rotation_endDouble;
                                }
                                else
                                {
                                    MessageBox.Show("4.请在最后一个形状里输入旋转角度的范围（以空格或逗号分隔）");
                                    return;
                                }
                            }
                            else if ((!(baseShp.HasTextFrame == Microsoft.Office.Core.MsoTriState.msoTrue) || !(baseShp.TextFrame2.HasText == Microsoft.Office.Core.MsoTriState.msoTrue)) || (baseShp.TextFrame2.TextRange.Text.Trim() == ""))
                            {
                                MessageBox.Show("4.请在最后一个形状里输入旋转角度的范围（以空格或逗号分隔）");
                                return;
                            }
                        }
                        rotation_old = baseShp.Rotation;
                        // The angles are spread evenly over the animated shapes from start to end
                        // inclusive and added to the path shape's own rotation. For example, start
                        // 0, end 90 and four shapes give a step of 30, so the path is rotated by
                        // 0, 30, 60 and 90 degrees for shapes 1 to 4.
                        float step = (rotation_end - rotation_start) / ((float)(shps.Count - 1));
                        for (int j = 0; j < shps.Count; j++)
                        {
                            Microsoft.Office.Interop.PowerPoint.Shape shape = shps[j];
                            baseShp.Rotation = (rotation_old + rotation_start) + (step * j);
                            // MyConvert.ConvertToAnimPath turns each rotated outline into a path
                            // string, which is written to the first behavior of the new effect.
                            string path = MyConvert.ConvertToAnimPath(baseShp);
                            Microsoft.Office.Interop.PowerPoint.Effect eff = seq.AddEffect(shape, Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectPathRight, Microsoft.Office.Interop.PowerPoint.MsoAnimateByLevel.msoAnimateLevelNone, Microsoft.Office.Interop.PowerPoint.MsoAnimTriggerType.msoAnimTriggerOnPageClick, -1);
                            eff.Behaviors[1].MotionEffect.Path = path;
                        }
                        // Restores the original rotation. A path shape whose Id differs from the
                        // last selected shape is the temporary freeform built from a line, and it
                        // is deleted.
                        baseShp.Rotation = rotation_old;
                        if (baseShp.Id != range[range.Count].Id)
                        {
                            baseShp.Delete();
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Plays the shapes as frames. Each shape gets a custom effect that starts with the
        /// previous one, shows for intervalTime seconds, and is then hidden by an appended Set
        /// behavior at the end of its interval. Starts are 90% of an interval apart, so
        /// neighbouring frames overlap by a tenth of an interval. With holding, the last shape gets
        /// no hide step and stays on screen. Negative arguments, or both arguments zero, throw.
        /// </summary>
        internal static void FrameAnimation(Microsoft.Office.Interop.PowerPoint.Slide slide, List<Microsoft.Office.Interop.PowerPoint.Shape> shapes, float delay, float intervalTime, float totalTime, bool holding)
        {
            if ((intervalTime < 0f) || (totalTime < 0f))
            {
                throw new Exception("参数不能为负数");
            }
            if ((intervalTime == 0f) && (totalTime == 0f))
            {
                throw new Exception("两个参数不能同时为零");
            }
            // A zero interval is derived from totalTime. With holding, the time is split over
            // Count - 1 gaps; otherwise it is split over Count. For example, totalTime 3 and four
            // shapes give 1 s with holding and 0.75 s without.
            if (intervalTime == 0f)
            {
                intervalTime = holding ? (totalTime / ((float)(shapes.Count - 1))) : (totalTime / ((float)shapes.Count));
            }
            Microsoft.Office.Interop.PowerPoint.Sequence seq = slide.TimeLine.MainSequence;
            List<Microsoft.Office.Interop.PowerPoint.Effect> effs = new List<Microsoft.Office.Interop.PowerPoint.Effect>();
            for (int i = 0; i < shapes.Count; i++)
            {
                Microsoft.Office.Interop.PowerPoint.Effect eff = seq.AddEffect(shapes[i], Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectCustom, Microsoft.Office.Interop.PowerPoint.MsoAnimateByLevel.msoAnimateLevelNone, Microsoft.Office.Interop.PowerPoint.MsoAnimTriggerType.msoAnimTriggerOnPageClick, -1);
                eff.Timing.TriggerType = Microsoft.Office.Interop.PowerPoint.MsoAnimTriggerType.msoAnimTriggerWithPrevious;
                // Frame i starts at delay + 0.9 × intervalTime × i. With delay 0.5 and interval 1,
                // frames start at 0.5, 1.4 and 2.3 s.
                eff.Timing.TriggerDelayTime = ((intervalTime * i) * 9f) / 10f + delay;
                eff.Timing.Duration = intervalTime;
                // Behavior 1 runs from time 0 and is 0.001 s shorter than the effect, so it ends
                // exactly when the hide step below begins.
                eff.Behaviors[1].Timing.Duration = intervalTime - 0.001f;
                eff.Behaviors[1].Timing.TriggerDelayTime = 0f;
                effs.Add(eff);
            }
            // With holding, the loop stops one short, so only the last frame is left without a
            // hide behavior.
            int effsCount = holding ? (shapes.Count - 1) : shapes.Count;
            for (int i = 0; i < effsCount; i++)
            {
                // The appended Set behavior is addressed as index 2. It switches visibility to
                // hidden over 0.001 s, starting at intervalTime - 0.001, the last moment of the
                // frame's interval.
                effs[i].Behaviors.Add(Microsoft.Office.Interop.PowerPoint.MsoAnimType.msoAnimTypeSet, -1);
                effs[i].Behaviors[2].SetEffect.Property = Microsoft.Office.Interop.PowerPoint.MsoAnimProperty.msoAnimVisibility;
                effs[i].Behaviors[2].SetEffect.To = "hidden";
                effs[i].Behaviors[2].Timing.Duration = 0.001f;
                effs[i].Behaviors[2].Timing.TriggerDelayTime = intervalTime - 0.001f;
            }
        }
    }
}
