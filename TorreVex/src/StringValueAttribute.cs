/*
 * Attribute for enum fields that carries a display string plus extra arguments. Every public
 * constructor forwards to the private one, which stores the extra arguments in Values in the order
 * they were passed.
 */
using System;

namespace TorreVex
{
    /// <summary>
    /// 열거형 항목에 표시명과 부가값(코드, 권한, 숫자)을 붙인다.
    /// Value는 첫 번째 문자열, Values는 그 뒤의 인자들(선언 순서)이다.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class StringValueAttribute : Attribute
    {
        public string Value { get; private set; }
        public object[] Values { get; private set; }

        /// <summary>
        /// Without extra arguments Values is an empty array, not null.
        /// </summary>
        public StringValueAttribute(string value) : this(value, new object[0]) { }
        public StringValueAttribute(string value, string value2) : this(value, new object[] { value2 }) { }
        public StringValueAttribute(string value, string value2, string value3) : this(value, new object[] { value2, value3 }) { }
        /// <summary>
        /// Strings, ints and Authority values are boxed together in one object array, so readers
        /// must cast each element back to the type passed here.
        /// </summary>
        public StringValueAttribute(string value, string value2, int value3) : this(value, new object[] { value2, value3 }) { }
        public StringValueAttribute(string value, string value2, Authority value3) : this(value, new object[] { value2, value3 }) { }
        public StringValueAttribute(string value, int value2, int value3) : this(value, new object[] { value2, value3 }) { }

        private StringValueAttribute(string value, object[] values)
        {
            Value = value;
            Values = values;
        }
    }
}
