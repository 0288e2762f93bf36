/*
 * Drives Form1 through its named controls. LoadFile fills lociList with checked loci, and
 * runButton writes a frequency block into outputTextBox, then, after a blank line and two more
 * lines, association rows. Load_genotype_data also reports a bad line by its number.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

public unsafe class FormTests
{
	[Fact]
	public void OpenAndRunShowFrequenciesAndAssociation()
	{
		string path = Data.Write("ID\tStatus\tA\tB", "s1\t1\t1\t1", "s2\t1\t2\t2", "s3\t1\t1\t1", "s4\t1\t2\t1",
			"", "s5\t0\t0\t0", "s6\t0\t0\t0", "s7\t0\t0\t1", "s8\t0\t1\t1", "s9\t0\t0\t0\r", "s10\t1\t1\t0");
		using (var form = new WFA.Form1())
		{
			form.Show();
			form.LoadFile(path);
			var loci = (CheckedListBox)form.Controls["lociList"];
			Assert.Equal(new[] { "A", "B" }, loci.Items.Cast<string>());
			Assert.Equal(2, loci.CheckedItems.Count);

			((Button)form.Controls["runButton"]).PerformClick();
			string[] output = form.Controls["outputTextBox"].Text.Split('\n').Select(l => l.TrimEnd('\r')).ToArray();
			Assert.StartsWith("Haplotype frequencies", output[0]);
			int blank = System.Array.IndexOf(output, "");
			string[] frequencies = output.Skip(2).Take(blank - 2).ToArray();
			Assert.StartsWith("11 ", frequencies[0]);
			Assert.Contains(frequencies, l => l.StartsWith("22 "));
			// There are three rows per haplotype, one per model, and the recessive row for 11
			// comes first.
			string[] rows = output.Skip(blank + 3).Where(l => l != "").ToArray();
			Assert.Equal(frequencies.Length * 3, rows.Length);
			Assert.StartsWith("11               recessive", rows[0]);
			Assert.EndsWith(" *", rows[0]);
			Assert.DoesNotContain("*", rows.Last());
			// The p-values sit in columns 42 to 53, and rows run in ascending p; the first row
			// carries a star and the last does not.
			double[] p = rows.Select(l => double.Parse(l.Substring(42, 12), System.Globalization.CultureInfo.InvariantCulture)).ToArray();
			Assert.Equal(p.OrderBy(v => v), p);

			((CheckBox)form.Controls["randomCheckBox"]).Checked = true;
			form.Controls["seedTextBox"].Text = "5";
			((Button)form.Controls["runButton"]).PerformClick();
			// A fixed seed with random starts must reproduce the same output on a second run.
			string first = form.Controls["outputTextBox"].Text;
			((Button)form.Controls["runButton"]).PerformClick();
			Assert.Equal(first, form.Controls["outputTextBox"].Text);
		}
	}

	[Theory]
	[InlineData("s2\t1\t0\t3", 3)]
	[InlineData("s2\t2\t0\t1", 3)]
	[InlineData("s2\t1\t0", 3)]
	public void BadLinesStopTheLoadWithTheirNumber(string line, int number)
	{
		string path = Data.Write("ID\tStatus\tA\tB", "s1\t1\t1\t1", line);
		Assert.Equal(number, Module.Load_genotype_data(Data.Ansi(path)));
	}
}
