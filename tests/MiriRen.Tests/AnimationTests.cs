using System.Collections.Generic;
using System.Linq;
using Microsoft.Office.Interop.PowerPoint;
using MiriRen._02BLL;
using MiriRen._03DAL;
using PowerPointStandIn;
using Xunit;
using Office = Microsoft.Office.Core;

namespace MiriRen.Tests
{
    public class AnimationTests
    {
        private readonly PpApplication app = new PpApplication();
        private readonly Slide slide;

        public AnimationTests()
        {
            new ThisAddIn(new Microsoft.Office.Tools.PowerPoint.ApplicationFactory(), app).OnStartup();
            slide = app.ActiveWindow.View.Slide;
            // AnimMethod keeps the Application of the first add-in started in the process; each test has its own.
            typeof(AnimMethod).GetField("app", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, app);
        }

        private Shape Line(string name, float x1, float y1, float x2, float y2)
        {
            FreeformBuilder b = slide.Shapes.BuildFreeform(Office.MsoEditingType.msoEditingCorner, x1, y1);
            b.AddNodes(Office.MsoSegmentType.msoSegmentLine, Office.MsoEditingType.msoEditingCorner, x2, y2);
            Shape s = b.ConvertToShape();
            s.Name = name;
            return s;
        }

        private Shape Box(string name, float left, float top)
        {
            Shape s = slide.Shapes.AddShape(Office.MsoAutoShapeType.msoShapeRectangle, left, top, 80, 80);
            s.Name = name;
            return s;
        }

        private List<Effect> Effects() => slide.TimeLine.MainSequence.Cast<Effect>().ToList();

        [Theory]
        [InlineData(false, MsoAnimDirection.msoAnimDirectionUp, MsoAnimDirection.msoAnimDirectionRight)]
        [InlineData(true, MsoAnimDirection.msoAnimDirectionDown, MsoAnimDirection.msoAnimDirectionLeft)]
        public void WipeShapeWipesEachFreeformFromItsFirstNode(bool exit, MsoAnimDirection first, MsoAnimDirection second)
        {
            // entrance: A drawn downwards, B drawn leftwards; exit: the same lines drawn the other way
            if (exit) { Line("A", 100, 300, 100, 100); Line("B", 200, 50, 400, 50); }
            else { Line("A", 100, 100, 100, 300); Line("B", 400, 50, 200, 50); }
            app.Select("A", "B");

            AnimMethod.WipeShape(exit);

            List<Effect> effects = Effects();
            Assert.Equal(new[] { "A", "B" }, effects.Select(e => e.Shape.Name));
            Assert.All(effects, e => Assert.Equal(MsoAnimEffect.msoAnimEffectWipe, e.EffectType));
            Assert.All(effects, e => Assert.Equal(exit ? Office.MsoTriState.msoTrue : Office.MsoTriState.msoFalse, e.Exit));
            Assert.All(effects, e => Assert.Equal(MsoAnimTriggerType.msoAnimTriggerWithPrevious, e.Timing.TriggerType));
            Assert.All(effects, e => Assert.Equal(1f, e.Timing.Duration));
            Assert.Equal(new[] { first, second }, effects.Select(e => e.EffectParameters.Direction).ToArray());
        }

        [Fact]
        public void FlyFromAllAroundFliesEachShapeInFromTheSideAwayFromTheCentre()
        {
            Box("Top", 440, 40); Box("Right", 740, 230); Box("Bottom", 440, 420); Box("Left", 140, 230); Box("Centre", 440, 230);
            app.Select("Top", "Right", "Bottom", "Left", "Centre");

            AnimMethod.FlyFromAllAround(false);

            List<Effect> effects = Effects();
            Assert.Equal(new[] { "Top", "Right", "Bottom", "Left", "Centre" }, effects.Select(e => e.Shape.Name));
            Assert.All(effects.Take(4), e => Assert.Equal(MsoAnimEffect.msoAnimEffectFly, e.EffectType));
            Assert.Equal(new[] { MsoAnimDirection.msoAnimDirectionUp, MsoAnimDirection.msoAnimDirectionRight, MsoAnimDirection.msoAnimDirectionDown, MsoAnimDirection.msoAnimDirectionLeft },
                effects.Take(4).Select(e => e.EffectParameters.Direction).ToArray());
            Assert.Equal(MsoAnimEffect.msoAnimEffectZoom, effects[4].EffectType);
            Assert.All(effects, e => Assert.Equal(MsoAnimTriggerType.msoAnimTriggerWithPrevious, e.Timing.TriggerType));
            Assert.All(effects, e => Assert.Equal(1f, e.Timing.Duration));
        }

        [Fact]
        public void MsoAnimTablesNameTheKindOfAnEffect()
        {
            Assert.Equal("Enter", MsoAnim.AnimEffectDescDict[MsoAnimEffect.msoAnimEffectFly].Kind);
            Assert.Equal("Emphasis", MsoAnim.AnimEffectDescDict[MsoAnimEffect.msoAnimEffectSpin].Kind);
            Assert.Equal("Path", MsoAnim.AnimEffectDescDict[MsoAnimEffect.msoAnimEffectPathRight].Kind);
            Assert.Equal("Custom", MsoAnim.AnimEffectDescDict[MsoAnimEffect.msoAnimEffectCustom].Kind);

            MsoAnim.InitDictAnimEffkindEffect();
            Dictionary<AnimEffectKind, List<string>> lists = MsoAnim._dictAnimEffkindEffect;
            Assert.Contains("擦除", lists[AnimEffectKind.Enter]);
            Assert.Contains("擦除", lists[AnimEffectKind.Exit]);
            Assert.Contains("陀螺旋", lists[AnimEffectKind.Emphasis]);
            Assert.DoesNotContain("陀螺旋", lists[AnimEffectKind.Enter]);
            Assert.Contains("路径:向右", lists[AnimEffectKind.Path]);
        }
    }
}
