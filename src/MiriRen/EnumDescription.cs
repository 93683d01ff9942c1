using System;

namespace MiriRen
{
    /// <summary>
    /// 枚举成员的说明文字。
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class EnumDescription : Attribute
    {
        public string Description { get; }

        public EnumDescription(string description)
        {
            Description = description;
        }
    }
}
