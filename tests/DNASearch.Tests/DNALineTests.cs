/*
 * xUnit tests for how DNALine turns itself into tab-separated text: a four-field raw line gains
 * healthy and information fields, and edited information comes out lowercased.
 */
using Xunit;

namespace DNASearch.Tests
{
    public class DNALineTests
    {
        [Fact]
        public void RawLineIsSavedWithHealthyAndInformationFields()
        {
            string[] sections = "rs4477212\t1\t82154\tAA".Split('\t');
            DNALine line = new DNALine(sections[0], sections[1], int.Parse(sections[2]), sections[3]);

            // Built from four fields, the line gets healthy 0 and empty information, so the text
            // ends in a tab.
            Assert.Equal("rs4477212\t1\t82154\tAA\t0\t", line.ToString());
            // The trailing tab still splits off an empty sixth element.
            Assert.Equal(6, line.ToString().Split('\t').Length);
        }

        [Fact]
        public void EditedLineIsSavedWithHealthyAndLowerCaseInformation()
        {
            DNALine line = new DNALine("rs4477212", "1", 82154, "AA", 0, "");

            line.Healthy = 1;
            line.Information = "Lactose Tolerant";

            // "Lactose Tolerant" is written out as "lactose tolerant".
            Assert.Equal("rs4477212\t1\t82154\tAA\t1\tlactose tolerant", line.ToString());
        }
    }
}
