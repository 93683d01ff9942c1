using System.Collections.Generic;

namespace MiriRen._02BLL
{
    // 自定义设置类
    public class CustomConfig
    {
        // 是否显示第二个标签
        public bool ShowTab2 { get; set; }

        // 是否自动检查更新
        public bool AutoUpdateAddin { get; set; }

        // 换一个内置标签
        public bool CustomTab { get; set; }

        // 内置标签文字
        public string CustomTabText { get; set; }

        // 切形状的备份选项
        public int CutShapeBackupOption { get; set; }

        // 分线的备份选项
        public int BreaklineBackupOption { get; set; }

        // 新建主题色的备份选项
        public int NewColorthemeBackupOption { get; set; }

        // 圆角矩形的圆角半径
        public float RoundCornerRadiusCM { get; set; }


        //字体组
        public List<string> FavouriteFontNames { get; set; }

        //行
        public int CutShapeRowsCount { get; set; }

        //列
        public int CutShapeColumnsCount { get; set; }

        //等比缩放
        public float ChangeSizeFactor { get; set; }
    }
}
