/*
 * Plain data holders. MyRibbonControl records a ribbon control's label, its Base64 image and where
 * it sits by tab, group, menu, split-button and item indexes, with flags saying which containers
 * apply; HLine has no members.
 */
namespace MiriRen
{
    public class MyRibbonControl
    {
        public string Label
        {
            get;set;
        }
        /// <summary>
        /// 在PPT中的页签索引
        /// </summary>
       
        public int TabIndex { get;set; }

        public int GroupIndex { get; set; }

        public bool IsInGroup
        {
            get;set;
        }
        public bool IsInMenu
        {
            get;set;
        }
        public int MenuIndex
        {
            get;set;
        }
        /// <summary>
        /// The flags and their matching indexes are independent properties; nothing here keeps them
        /// consistent.
        /// </summary>
        public bool IsInSplitButton
        {
            get;set;
        }

        public int SplitButtonIndex
        {
            get;set;
        }
        /// <summary>
        /// 排序
        /// </summary>
        public int ItemIndex
        {
            get;set;
        }

        /// <summary>
        /// 图片的Base64编码
        /// </summary>
        public  string ImageBase64
        {
            get;set;
        }

        
    }

    /// <summary>
    /// 虚拟水平线
    /// </summary>
    public class HLine
    {

    }
}
