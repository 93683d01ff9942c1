// Stand-in for PowerPoint: the members still to be written (animation timeline). They throw until their parts replace this file.
using System;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;

namespace PowerPointStandIn
{
    public partial class PpShape
    {
        public void PickupAnimation() => throw new NotImplementedException("stand-in: animation timeline");
        public void ApplyAnimation() => throw new NotImplementedException("stand-in: animation timeline");
    }

    public partial class PpSlide
    {
        public TimeLine TimeLine => throw new NotImplementedException("stand-in: animation timeline");
    }
}
