/*
 * WxContact is a plain property bag for one contact entry, with MemberList holding WxMember items.
 * ObjectPropertyCompare sorts any objects by a chosen property name in either direction. It reads
 * the property by reflection on each object's runtime type, so it can be passed to List.Sort with
 * a PropertyDescriptor taken from a binding or grid column.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.ComponentModel;

namespace MiriRen
{
    /// <summary>
    /// 微信联系人
    /// </summary>
    public class WxContact
    {
        /// <summary>
        /// 微信号
        /// </summary>
        public String Alias { get; set; }
        public int AppAccountFlag { get; set; }
        public long AttrStatus { get; set; }
        public int ChatRoomId { get; set; }
        /// <summary>
        /// 省份
        /// </summary>
        public string Province { get; set; }
        /// <summary>
        /// 城市
        /// </summary>
        public string City { get; set; }
        public int ContactFlag { get; set; }

        public string DisplayName { get; set; }

        public string EncryChatRoomId { get; set; }
        /// <summary>
        /// 头像URL地址
        /// </summary>
        public string HeadImgUrl { get; set; }
        public int HideInputBarFlag { get; set; }
        public string KeyWord { get; set; }
        public int MemberCount { get; set; }
        public List<WxMember> MemberList { get; set; }
        /// <summary>
        /// 昵称
        /// </summary>
        public string NickName { get; set; }
        /// <summary>
        /// 群所有者微信号
        /// </summary>
        public string OwnerUin { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string RemarkName { get; set; }
        /// <summary>
        /// 昵称拼音
        /// </summary>
        public string PYInitial { get; set; }
        /// <summary>
        /// 全拼
        /// </summary>
        public string PYQuanPin { get; set; }
        /// <summary>
        /// 备注拼音
        /// </summary>
        public string RemarkPYInitial { get; set; }
        /// <summary>
        /// 备注全拼
        /// </summary>
        public string RemarkPYQuanPin { get; set; }
        /// <summary>
        /// 性别
        /// </summary>
        public int Sex { get; set; }
        public string Signature { get; set; }
        public int SnsFlag { get; set; }
        public int StarFriend { get; set; }
        public int Statues { get; set; }
        public int Uin { get; set; }
        public int UniFriend { get; set; }
        public String UserName { get; set; }
        public int VerifyFlag { get; set; }


    }

    /// <summary>
    /// 适用于普通Object对象的比较器，传入属性名称即可指定按该属性比较；并支持按该属性正序、降序
    /// </summary>
    public class ObjectPropertyCompare<T> : IComparer<T>
    {
        /// <summary>
        /// Only property.Name is used; the descriptor itself is never asked for values.
        /// </summary>
        PropertyDescriptor property;
        ListSortDirection direction;
        /// <summary>
        /// 构造
        /// </summary>
        public ObjectPropertyCompare(PropertyDescriptor property, ListSortDirection direction)
        {
            this.property = property;
            this.direction = direction;
        }

        /// <summary>
        /// 比较
        /// </summary>
        public int Compare(T x, T y)
        {
            // The property is looked up on each object's runtime type, so x and y may be different
            // types as long as both have a public property with that name.
            object xValue = x.GetType().GetProperty(property.Name).GetValue(x, null);
            object yValue = y.GetType().GetProperty(property.Name).GetValue(y, null);
            int result;
            // Three-way choice based on x's value only: IComparable.CompareTo if available, else 0
            // when Equals holds, else an ordinal-culture string comparison of ToString results. A
            // null value on x reaches xValue.Equals and throws NullReferenceException.
            if (xValue is IComparable)
            {
                result = ((IComparable)xValue).CompareTo(yValue);
            }
            else if (xValue.Equals(yValue))
            {
                result = 0;
            }
            else
            {
                result = xValue.ToString().CompareTo(yValue.ToString());
            }
            if (direction == ListSortDirection.Ascending)
            {
                return result;
            }
            else
            {
                // Descending order simply negates the result; for ints 3 and 5, ascending gives -1
                // and descending gives 1.
                return result * -1;
            }
        }
    }
}
