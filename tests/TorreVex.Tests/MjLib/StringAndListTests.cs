/*
 * Checks two small utilities: the display width StringUtil gives Korean text, and the recent list
 * RecentListUtil keeps as a |-separated string.
 */
using System.Collections.Generic;
using MjLib;
using Xunit;

namespace TorreVex.Tests.MjLib
{
    public class StringAndListTests
    {
        [Fact]
        public void KoreanLength_CountsKoreanAsTwoColumns()
        {
            // The two Korean syllables count 2 each, and the space, a and colon count 1 each: 4 +
            // 3 = 7.
            Assert.Equal(7, StringUtil.GetKoreanLength("합계 a:"));
        }

        [Fact]
        public void RecentList_PutsTheLastAtTheTopWithoutRepeatsAndKeepsTen()
        {
            List<string> list = RecentListUtil.LoadList("B|A");
            // Re-inserting A moves it to the top instead of repeating it; C then goes above it.
            RecentListUtil.Insert(list, "A");
            RecentListUtil.Insert(list, "C");
            Assert.Equal("C|A|B", RecentListUtil.GetString(list));

            for (int i = 0; i < 20; i++)
                RecentListUtil.Insert(list, "U" + i);
            // After 20 more inserts, the list is cut down to MAX_COUNT.
            Assert.Equal(RecentListUtil.MAX_COUNT, RecentListUtil.LoadList(RecentListUtil.GetString(list)).Count);
            Assert.Empty(RecentListUtil.LoadList(""));
        }
    }
}
