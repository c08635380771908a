using System;
using System.Collections.Generic;
using System.Globalization;

namespace MjLib.DB
{
    /// <summary>
    /// SQL pieces for the search windows.
    /// </summary>
    public static class DatabaseUI
    {
        /// <summary>
        /// The WHERE condition that matches _word in one field.
        /// _opCode: "*s*" contains, "s*" starts with, "*s" ends with, "=" equals.
        /// _isNumeric: "=" compares the field with the number unquoted; a word that is not a
        /// number matches nothing there (the LIKE forms compare the field's text as for any field).
        /// _isNot: the condition is negated.
        /// _ignoreSpace: spaces are left out of both the field and the word before comparing.
        /// _spaceCut: for the LIKE forms, each space-separated word of _word must match.
        /// The word is escaped with AddSlashes; % and _ in it stay wildcards of LIKE.
        /// </summary>
        public static string GetFilterSQL(Database.DbTypes _dbType, string _field, string _word, string _opCode,
            bool _isNumeric, bool _isNot, bool _ignoreSpace, bool _spaceCut)
        {
            string word = _word ?? string.Empty;
            string cond;

            if (_opCode == "=")
            {
                if (_isNumeric)
                {
                    decimal num;
                    cond = decimal.TryParse(word.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out num)
                        ? string.Format("{0} = {1}", _field, num.ToString(CultureInfo.InvariantCulture))
                        : "1 = 0";
                }
                else
                {
                    cond = string.Format("{0} = '{1}'", FieldExpr(_field, _ignoreSpace), Database.Escape(Word(word, _ignoreSpace)));
                }
            }
            else
            {
                string[] parts = _spaceCut ? word.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries) : new string[0];
                if (parts.Length == 0)
                    parts = new[] { word };

                var conds = new List<string>();
                foreach (string part in parts)
                {
                    string w = Database.Escape(Word(part, _ignoreSpace));
                    string pattern = _opCode == "s*" ? w + "%" : _opCode == "*s" ? "%" + w : "%" + w + "%";
                    conds.Add(string.Format("{0} LIKE '{1}'", FieldExpr(_field, _ignoreSpace), pattern));
                }
                cond = conds.Count == 1 ? conds[0] : "(" + string.Join(" AND ", conds) + ")";
            }

            return _isNot ? "NOT (" + cond + ")" : cond;
        }

        private static string FieldExpr(string _field, bool _ignoreSpace)
        {
            return _ignoreSpace ? string.Format("REPLACE({0}, ' ', '')", _field) : _field;
        }

        private static string Word(string _word, bool _ignoreSpace)
        {
            return _ignoreSpace ? _word.Replace(" ", string.Empty) : _word;
        }
    }
}
