/*
 * Plain property bag for one member entry, the element type of WxContact.MemberList. It has only
 * settable properties and no behaviour, and shares several property names with WxContact.
 */
namespace MiriRen
{
    public class WxMember
    {
        public long AttrStatus { get; set; }
        public string DisplayName { get; set; }
        public string KeyWord { get; set; }
        public long MemberStatus { get; set; }
        public string NickName { get; set; }
        public string PYInitial { get; set; }
        public string PYQuanPin { get; set; }
        public string RemarkPYInitial { get; set; }
        public string RemarkPYQuanPin { get; set; }
        public long Uin { get; set; }
        public string UserName { get; set; }
    }
}
