// Stand-in for PowerPoint: the members still to be written (clipboard, merge, export). They throw until their parts replace this file.
using System;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;

namespace PowerPointStandIn
{
    public partial class PpShape
    {
        public void Copy() => throw new NotImplementedException("stand-in: clipboard/merge/export");
        public void Export(string PathName, PpShapeFormat Filter, int ScaleWidth = 0, int ScaleHeight = 0, PpExportMode ExportMode = PpExportMode.ppRelativeToSlide) => throw new NotImplementedException("stand-in: clipboard/merge/export");
    }

    public partial class PpShapeRange
    {
        public void Copy() => throw new NotImplementedException("stand-in: clipboard/merge/export");
        public void Export(string PathName, PpShapeFormat Filter, int ScaleWidth = 0, int ScaleHeight = 0, PpExportMode ExportMode = PpExportMode.ppRelativeToSlide) => throw new NotImplementedException("stand-in: clipboard/merge/export");
        public void MergeShapes(MsoMergeCmd MergeCmd, Shape PrimaryShape = null) => throw new NotImplementedException("stand-in: clipboard/merge/export");
    }

    public partial class PpSelection
    {
        public void Copy() => throw new NotImplementedException("stand-in: clipboard/merge/export");
    }

    public partial class PpShapes
    {
        public ShapeRange Paste() => throw new NotImplementedException("stand-in: clipboard/merge/export");
        public ShapeRange PasteSpecial(PpPasteDataType DataType = PpPasteDataType.ppPasteDefault, MsoTriState DisplayAsIcon = MsoTriState.msoFalse, string IconFileName = "", int IconIndex = 0, string IconLabel = "", MsoTriState Link = MsoTriState.msoFalse) => throw new NotImplementedException("stand-in: clipboard/merge/export");
    }

    public partial class PpSlide
    {
        public void Copy() => throw new NotImplementedException("stand-in: clipboard/merge/export");
        public void Export(string FileName, string FilterName, int ScaleWidth = 0, int ScaleHeight = 0) => throw new NotImplementedException("stand-in: clipboard/merge/export");
    }

    public partial class PpSlideRange
    {
        public void Copy() => throw new NotImplementedException("stand-in: clipboard/merge/export");
    }

    public partial class PpSlides
    {
        public SlideRange Paste(int Index = -1) => throw new NotImplementedException("stand-in: clipboard/merge/export");
    }
}
