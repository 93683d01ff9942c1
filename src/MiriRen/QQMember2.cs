/*
 * Plain property bag with five settable fields and no behaviour.
 */
namespace MiriRen
{
    public class QQMember2
    {
        public int iscreator { get; set; }
        public int ismanager { get; set; }
        public long uin { get; set; }
        public string qq { get; set; }
        public string nick { get; set; }
    }
}
