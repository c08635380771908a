using System;
using System.Collections.Generic;

namespace MjLib
{
    /// <summary>
    /// A short most-recent-first list (e.g. the login IDs), kept in a settings string as its
    /// items joined with '|'.
    /// </summary>
    public static class RecentListUtil
    {
        /// <summary>How many items the list keeps.</summary>
        public const int MAX_COUNT = 10;

        private const char SEPARATOR = '|';

        /// <summary>The list from its settings string; an empty list for an empty string.</summary>
        public static List<string> LoadList(string _text)
        {
            var list = new List<string>();
            if (string.IsNullOrEmpty(_text))
                return list;
            foreach (string item in _text.Split(new[] { SEPARATOR }, StringSplitOptions.RemoveEmptyEntries))
            {
                if (!list.Contains(item) && list.Count < MAX_COUNT)
                    list.Add(item);
            }
            return list;
        }

        /// <summary>Puts the item at the top (moving it there if it is in the list already); the oldest items beyond MAX_COUNT drop off.</summary>
        public static void Insert(List<string> _list, string _item)
        {
            if (_list == null || string.IsNullOrWhiteSpace(_item))
                return;
            _item = _item.Replace(SEPARATOR.ToString(), string.Empty);
            _list.Remove(_item);
            _list.Insert(0, _item);
            if (_list.Count > MAX_COUNT)
                _list.RemoveRange(MAX_COUNT, _list.Count - MAX_COUNT);
        }

        /// <summary>The settings string of the list; "" for none.</summary>
        public static string GetString(List<string> _list)
        {
            return _list == null ? string.Empty : string.Join(SEPARATOR.ToString(), _list);
        }
    }
}
