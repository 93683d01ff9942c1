using Xunit;

namespace MiriRen.Tests
{
    /// <summary>Jobs of tab 1, groups About, File, Font and Layout (JOBS.md J1-J23), raised as the host raises them.</summary>
    public class JobsLayoutTests
    {
        [Fact]
        public void AlignLeftGivesTheSelectedShapesTheFirstOnesLeft()
        {
            using (var host = new HostDriver())
            {
                host.Add("A", 100, 50, 120, 80);
                host.Add("B", 300, 200, 100, 60);
                host.Add("C", 500, 350, 80, 90);
                host.Check("cbAlignBySelection", true);

                host.Click("btnAlignLeft", null, "A", "C");

                Assert.Equal(100, host.Shape("C").Left, 3);
                Assert.Equal(300, host.Shape("B").Left, 3);
            }
        }
    }
}
