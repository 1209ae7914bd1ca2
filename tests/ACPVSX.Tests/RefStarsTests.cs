/*
 * Tests of RefStars, which reads a variable's chart, position and comparison stars from a VSP HTML
 * page or from a text file. The shared asserts check that both readers fill the same fields from
 * the same data. Find is checked against a star loaded from a file that holds only a row.
 */
using System.IO;
using ANVar;
using Xunit;

namespace ACPVSX.Tests
{
	public class RefStarsTests
	{
		/// <summary>
		/// One comparison star in tab-separated form: AUID, RA and Decl each with degrees in
		/// brackets, label, the eight cells U, B, V, Rc, Ic, J, H, K, then comments. Here B carries
		/// an accuracy in parentheses, V has none, and Rc lacks the sup marker.
		/// </summary>
		const string Row = "000-BCD-101\t05:28:46.20 [82.19250d]\t+42:15:04.0 [42.25111d]\t110\t-<sup>s</sup>\t11.562 (0.034)<sup>s</sup>\t"
			+ "11.021<sup>s</sup>\t10.7\t-<sup>s</sup>\t-<sup>s</sup>\t-<sup>s</sup>\t-<sup>s</sup>\tcheck star";

		static void AssertYYAur(RefStars rs)
		{
			Assert.Equal("X20551DE", rs.chart);
			Assert.Equal("YY Aur", rs.Var);
			Assert.Equal("05:28:41.00", rs.RA);
			// RA_d of the variable is in hours, 82.17083 / 15 = 5.4780553; the comparison star's
			// RA_d below stays in degrees. The 9 is the number of decimals compared.
			Assert.Equal(82.17083 / 15, rs.RA_d, 9);
			Assert.Equal("+42:14:03.0", rs.Decl);
			Assert.Equal(42.23417, rs.Decl_d, 9);
			Assert.Equal("+42° 14' 03.0\"", rs.Decl2);
		}

		static void AssertComparisonStar(RefStar star)
		{
			Assert.Equal("000-BCD-101", star.AUID);
			Assert.Equal("05:28:46.20", star.RA);
			Assert.Equal(82.1925, star.RA_d, 9);
			Assert.Equal("+42:15:04.0", star.Decl);
			Assert.Equal(42.25111, star.Decl_d, 9);
			Assert.Equal("110", star.Label);
			// "-" is unknown with accuracy 0; a cell without its "<sup>" marker is not read.
			Assert.True(double.IsNaN(star.U));
			Assert.Equal(0, star.Uacc);
			Assert.Equal(11.562, star.B, 9);
			Assert.Equal(0.034, star.Bacc, 9);
			Assert.Equal(11.021, star.V, 9);
			// V has no parenthesized accuracy, so its accuracy is NaN, unlike the "-" cell, whose
			// accuracy is 0.
			Assert.True(double.IsNaN(star.Vacc));
			Assert.True(double.IsNaN(star.Rc));
			Assert.Equal("check star", star.Comments);
		}

		static string WriteFile(string text)
		{
			string path = Path.GetTempFileName();
			File.WriteAllText(path, text);
			return path;
		}

		[Fact]
		public void ParseVSPReadsThePhotometryPage()
		{
			// The row is wrapped in table cells, and its comment in a font tag with &nbsp;, so the
			// assert that Comments is "check star" shows that this markup is removed.
			string row = "<tr><td align=center>" + Row.Replace("\t", "</td><td align=center>").Replace("check star", "<font size=-1>check&nbsp;star</font>") + "</td></tr>";
			RefStars rs = new RefStars();
			rs.ParseVSP("<html><h3>\n<b>Field Photometry for YY Aur From the AAVSO Variable Star Database</b>\n</h3>\n"
				+ "<p>Report this sequence as: <b>X20551DE</b> in the chart field of your report.</p>\n"
				+ "<p>Data includes all stars in the field around RA: 05:28:41.00 (82.17083) Decl.: +42:14:03.0 (42.23417).\n"
				+ "<table>\n<tr><th>AUID</th><th>RA</th></tr>\n" + row + "\n</table></html>\n");

			AssertYYAur(rs);
			AssertComparisonStar(Assert.Single(rs.refstars));
		}

		[Fact]
		public void ParseVSPWithoutPhotometryLeavesVarNull()
		{
			RefStars rs = new RefStars();
			// Same wording as the page VSPStub writes for an unknown name.
			rs.ParseVSP("<html><p>No star named XX Foo was found.</p></html>\n");

			Assert.Null(rs.Var);
			Assert.Empty(rs.refstars);
		}

		[Fact]
		public void ParseFileReadsTheSequenceFile()
		{
			RefStars rs = new RefStars();
			// A ';' comment line, "key: value" header lines, the column heading line, the row and
			// a trailing blank line.
			string path = WriteFile("; YY Aur sequence\nchart: X20551DE\nVar: YY Aur\nRA: 05:28:41.00 (82.17083)\nDecl.: +42:14:03.0 (42.23417)\n"
				+ "AUID\tRA\tDecl\tLabel\tU\tB\tV\tRc\tIc\tJ\tH\tK\tComments\n" + Row + "\n\n");

			Assert.True(rs.ParseFile(path));
			AssertYYAur(rs);
			AssertComparisonStar(Assert.Single(rs.refstars));
		}

		[Fact]
		public void ParseFileReadsThePageHeaderLines()
		{
			RefStars rs = new RefStars();
			// The page's header sentences as plain text lines; with no table rows, refstars stays
			// empty.
			string path = WriteFile("Field Photometry for YY Aur From the AAVSO Variable Star Database\n"
				+ "Report this sequence as: X20551DE in the chart field of your report.\n"
				+ "Data includes all stars in the field around RA: 05:28:41.00 (82.17083) Decl.: +42:14:03.0 (42.23417).\n");

			Assert.True(rs.ParseFile(path));
			AssertYYAur(rs);
			Assert.Empty(rs.refstars);
		}

		[Fact]
		public void ParseFileOfAMissingFileReturnsFalse()
		{
			// A file in a directory that does not exist gives false rather than an exception.
			Assert.False(new RefStars().ParseFile(Path.Combine(Path.GetTempPath(), "no-such-dir", "seq.txt")));
		}

		[Fact]
		public void FindMatchesWithinOneSecond()
		{
			RefStars rs = new RefStars();
			Assert.True(rs.ParseFile(WriteFile(Row + "\n")));

			// Find takes RA in hours and Decl in degrees. An offset of 0.5/3600 in both still
			// returns the same star, while 2/3600 in either one returns null.
			Assert.Same(rs.refstars[0], rs.Find(82.1925 / 15 + 0.5 / 3600, 42.25111 - 0.5 / 3600));
			Assert.Null(rs.Find(82.1925 / 15 + 2.0 / 3600, 42.25111));
			Assert.Null(rs.Find(82.1925 / 15, 42.25111 + 2.0 / 3600));
		}
	}
}
