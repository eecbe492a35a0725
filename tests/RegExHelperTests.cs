/*
 * Tests RegExHelper. ExtractValue raises either the found or the not-found event with all matches,
 * its singleline and ignore-case options are on by default, and Exists matches case-sensitively.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using QA.TFS.Utils;
using Xunit;

namespace QA.TFS.Tests
{
    public class RegExHelperTests
    {
        [Fact]
        public void ExtractValueRaisesOneEvent()
        {
            RegExHelper helper = new RegExHelper();
            helper.Regex = "id=(\\d+)";
            List<string> found = new List<string>();
            int notFound = 0;
            // Group 1 is the digits captured by (\d+), not the whole "id=" match.
            helper.OnMatchFound += (matches, args) => { foreach (Match m in matches) found.Add(m.Groups[1].Value); };
            helper.OnMatchNotFound += args => notFound++;

            helper.ExtractValue("id=1 id=22", EventArgs.Empty);
            Assert.Equal(new[] { "1", "22" }, found);
            Assert.Equal(0, notFound);

            // With no match, only OnMatchNotFound fires, so found stays at the two earlier values.
            helper.ExtractValue("none", EventArgs.Empty);
            Assert.Equal(2, found.Count);
            Assert.Equal(1, notFound);
        }

        [Fact]
        public void ExtractValueOptions()
        {
            RegExHelper helper = new RegExHelper();
            helper.Regex = "a.b";
            // By default "a.b" matches "A\nB": case is ignored, and the dot also matches the
            // newline.
            Assert.Single(helper.ExtractValue("A\nB"));

            helper.UseSingleline = false;
            helper.UseIgnoreCase = false;
            // With both options off, neither the case difference nor the newline is bridged, so
            // nothing matches.
            Assert.Empty(helper.ExtractValue("A\nB"));
        }

        [Fact]
        public void ExistsIsCaseSensitive()
        {
            RegExHelper helper = new RegExHelper();
            // The pattern is the second argument; with "<FAULTCODE>" it fails because case is not
            // ignored here.
            Assert.True(helper.Exists("<faultcode>", "fault"));
            Assert.False(helper.Exists("<FAULTCODE>", "fault"));
        }
    }
}
