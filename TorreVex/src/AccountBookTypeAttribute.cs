/*
 * Attaches a display name and a debit/credit code to a field; both are fixed at construction and
 * AttributeUsage limits it to fields.
 */
using System;

namespace TorreVex
{
    /// <summary>
    /// 회계전표 종류의 표시명과 차/대변 구분(d, c)
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class AccountBookTypeAttribute : Attribute
    {
        public string Name { get; private set; }
        public string DrCr { get; private set; }

        public AccountBookTypeAttribute(string name, string drCr)
        {
            Name = name;
            DrCr = drCr;
        }
    }
}
