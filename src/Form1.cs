/*
 * Lets the user load a genotype file, check loci and test each haplotype of those loci for
 * association. Opening a file converts its path to ANSI and loads it into Module.GenotypeData,
 * which Run then reads. Run first fits haplotype frequencies under no association and keeps them
 * in f0 with their log10 likelihood. It then refits every haplotype under three models, each time
 * starting from f0, and turns the likelihood gains into chi-square statistics and p-values. All
 * native blocks are freed before the report is returned.
 */
using System;
using System.Globalization;
using System.Text;
using System.Windows.Forms;

namespace WFA
{
	public class Form1 : Form
	{
		static readonly string[] modelNames = { "none", "dominant", "recessive", "genotype" };

		public Form1()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.openButton = new System.Windows.Forms.Button();
			this.fileLabel = new System.Windows.Forms.Label();
			this.lociList = new System.Windows.Forms.CheckedListBox();
			this.randomCheckBox = new System.Windows.Forms.CheckBox();
			this.seedLabel = new System.Windows.Forms.Label();
			this.seedTextBox = new System.Windows.Forms.TextBox();
			this.levelLabel = new System.Windows.Forms.Label();
			this.levelTextBox = new System.Windows.Forms.TextBox();
			this.runButton = new System.Windows.Forms.Button();
			this.outputTextBox = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			//
			// openButton
			//
			this.openButton.Location = new System.Drawing.Point(12, 12);
			this.openButton.Name = "openButton";
			this.openButton.Size = new System.Drawing.Size(90, 25);
			this.openButton.Text = "Open...";
			this.openButton.Click += new System.EventHandler(this.openButton_Click);
			//
			// fileLabel
			//
			this.fileLabel.AutoSize = true;
			this.fileLabel.Location = new System.Drawing.Point(110, 17);
			this.fileLabel.Name = "fileLabel";
			this.fileLabel.Text = "No data file";
			//
			// lociList
			//
			this.lociList.CheckOnClick = true;
			this.lociList.Location = new System.Drawing.Point(12, 45);
			this.lociList.Name = "lociList";
			this.lociList.Size = new System.Drawing.Size(160, 304);
			//
			// randomCheckBox
			//
			this.randomCheckBox.AutoSize = true;
			this.randomCheckBox.Location = new System.Drawing.Point(12, 360);
			this.randomCheckBox.Name = "randomCheckBox";
			this.randomCheckBox.Text = "Random start";
			//
			// seedLabel
			//
			this.seedLabel.AutoSize = true;
			this.seedLabel.Location = new System.Drawing.Point(12, 390);
			this.seedLabel.Name = "seedLabel";
			this.seedLabel.Text = "Seed";
			//
			// seedTextBox
			//
			this.seedTextBox.Location = new System.Drawing.Point(117, 387);
			this.seedTextBox.Name = "seedTextBox";
			this.seedTextBox.Size = new System.Drawing.Size(55, 20);
			this.seedTextBox.Text = "0";
			//
			// levelLabel
			//
			this.levelLabel.AutoSize = true;
			this.levelLabel.Location = new System.Drawing.Point(12, 420);
			this.levelLabel.Name = "levelLabel";
			this.levelLabel.Text = "Significance level";
			//
			// levelTextBox
			//
			this.levelTextBox.Location = new System.Drawing.Point(117, 417);
			this.levelTextBox.Name = "levelTextBox";
			this.levelTextBox.Size = new System.Drawing.Size(55, 20);
			this.levelTextBox.Text = "0.05";
			//
			// runButton
			//
			this.runButton.Location = new System.Drawing.Point(12, 450);
			this.runButton.Name = "runButton";
			this.runButton.Size = new System.Drawing.Size(160, 25);
			this.runButton.Text = "Run";
			this.runButton.Click += new System.EventHandler(this.runButton_Click);
			//
			// outputTextBox
			//
			this.outputTextBox.Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericMonospace, 9F);
			this.outputTextBox.Location = new System.Drawing.Point(184, 45);
			this.outputTextBox.Multiline = true;
			this.outputTextBox.Name = "outputTextBox";
			this.outputTextBox.ReadOnly = true;
			this.outputTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.outputTextBox.Size = new System.Drawing.Size(588, 430);
			this.outputTextBox.WordWrap = false;
			//
			// Form1
			//
			this.ClientSize = new System.Drawing.Size(784, 487);
			this.Controls.Add(this.openButton);
			this.Controls.Add(this.fileLabel);
			this.Controls.Add(this.lociList);
			this.Controls.Add(this.randomCheckBox);
			this.Controls.Add(this.seedLabel);
			this.Controls.Add(this.seedTextBox);
			this.Controls.Add(this.levelLabel);
			this.Controls.Add(this.levelTextBox);
			this.Controls.Add(this.runButton);
			this.Controls.Add(this.outputTextBox);
			this.Name = "Form1";
			this.Text = "Haplotype association";
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private void openButton_Click(object sender, EventArgs e)
		{
			using (OpenFileDialog dialog = new OpenFileDialog())
			{
				dialog.Filter = "Text files (*.txt)|*.txt|All files (*.*)|*.*";
				if (dialog.ShowDialog(this) == DialogResult.OK)
					LoadFile(dialog.FileName);
			}
		}

		/// <summary>
		/// Loads a data file; the path reaches the loader as ANSI text, converted by the module.
		/// </summary>
		internal unsafe void LoadFile(string path)
		{
			// The converter is destroyed and freed right after the load, so the ANSI path is only
			// valid during that call.
			ATL.CW2AEX* ansi = (ATL.CW2AEX*)Module.@new((uint)sizeof(ATL.CW2AEX));
			fixed (char* wide = path)
				Module.WideToAnsiConstruct(ansi, (ushort*)wide);
			int result = Module.Load_genotype_data(Module.WideToAnsiPointer(ansi));
			Module.WideToAnsiDestruct(ansi);
			Module.delete(ansi);
			if (result != 0)
			{
				// A negative result means the file could not be opened; a positive one is the
				// number of the first bad line.
				MessageBox.Show(this, result < 0 ? "Cannot open " + path + "." : "Line " + result + " of " + path + " is not valid.", Text);
				return;
			}
			genotype_data* data = Module.GenotypeData;
			lociList.BeginUpdate();
			lociList.Items.Clear();
			for (int k = 0; k < data->loci; k++)
				lociList.Items.Add(new string((sbyte*)*((int*)data->locus_name + k)), true);
			lociList.EndUpdate();
			fileLabel.Text = System.IO.Path.GetFileName(path) + ": " + data->subjects + " subjects, " + data->loci + " loci";
			outputTextBox.Clear();
		}

		private unsafe void runButton_Click(object sender, EventArgs e)
		{
			int count = lociList.CheckedIndices.Count;
			int seed;
			double level;
			string message = null;
			// The checks run in order and the first failure gives the message. The limit of 32
			// loci matches the one uint bit per chosen locus in haplotype codes.
			if (Module.GenotypeData == null)
				message = "Open a data file first.";
			else if (count == 0 || count > 32)
				message = "Check 1 to 32 loci.";
			else if (!int.TryParse(seedTextBox.Text, NumberStyles.Integer, CultureInfo.InvariantCulture, out seed))
				message = "The seed must be a whole number.";
			else if (!double.TryParse(levelTextBox.Text, NumberStyles.Float, CultureInfo.InvariantCulture, out level) || level <= 0.0 || level >= 1.0)
				message = "The significance level must lie between 0 and 1.";
			else
			{
				outputTextBox.Text = Run(count, seed, level);
				return;
			}
			MessageBox.Show(this, message, Text);
		}

		/// <summary>
		/// Haplotype frequencies under no association, then every haplotype under the dominant,
		/// recessive and genotype models, by ascending p-value.
		/// </summary>
		private unsafe string Run(int count, int seed, double level)
		{
			// Bit k of each haplotype code refers to loci[k], so the k-th allele printed by
			// Haplotype is for the k-th checked locus.
			int* loci = stackalloc int[count];
			for (int k = 0; k < count; k++)
				loci[k] = lociList.CheckedIndices[k];
			estimate_set* table = Module.Create_estimate(Module.GenotypeData, loci, count);
			int n = table->n;
			double* f1 = (double*)Module.@new((uint)(n * 8));
			double* f2 = (double*)Module.@new((uint)(n * 8));
			double* f0 = (double*)Module.@new((uint)(n * 8));
			double* f_subject = (double*)Module.@new((uint)(table->subjects * 8));
			if (randomCheckBox.Checked)
				Module.set_random_seed(seed);
			Module.Init_frequency(table, f2, randomCheckBox.Checked ? 1 : 0);
			Module.trait_inheritance_model(table, 0);
			// The buffers are passed by address, so the blocks f1 and f2 point to can change;
			// after each call the fit is read from f2.
			double none = Module.EM_iteration_with_penetrance(table, &f1, &f2, f_subject);
			Module.memcpy(f0, f2, (uint)(n * 8));

			StringBuilder text = new StringBuilder();
			text.AppendLine("Haplotype frequencies (log10 L = " + none.ToString("F4", CultureInfo.InvariantCulture) + ")");
			text.AppendLine("Haplotype        Frequency");
			// Sized n * 3 because the same array is reused to sort all model rows; the first sort
			// fills only n entries.
			uint[] order = new uint[n * 3];
			fixed (uint* index = order)
				Module.hpsort_reverse_index_of_double_array(n, f0, index);
			for (int i = 0; i < n; i++)
				text.AppendLine(Haplotype(table, (int)order[i], count).PadRight(16) + f0[order[i]].ToString("F6", CultureInfo.InvariantCulture).PadLeft(10));

			double[] statistic = new double[n * 3];
			double[] p = new double[n * 3];
			int[] df = new int[n * 3];
			for (int row = 0; row < n * 3; row++)
			{
				// A row packs the haplotype index and the model: row 7 is haplotype 2 under model
				// 2, the recessive model in modelNames.
				table->target = row / 3;
				df[row] = Module.trait_inheritance_model(table, row % 3 + 1);
				// Each model starts again from the no-association frequencies, not from the
				// previous row's fit.
				Module.memcpy(f2, f0, (uint)(n * 8));
				// The factor 2 ln 10 turns a log10 likelihood gain into the natural-log ratio
				// statistic; a gain of 1.0 gives about 4.605.
				statistic[row] = 2.0 * Math.Log(10.0) * (Module.EM_iteration_with_penetrance(table, &f1, &f2, f_subject) - none);
				// EM stops within its tolerance, so a model that fits no better can end a hair below 0.
				if (statistic[row] < 0.0)
					statistic[row] = 0.0;
				p[row] = Module.calc_p_value_by_chi_square(df[row], statistic[row]);
			}
			// The array is indexed by df, and slot 0 holds 0.0.
			double[] critical = { 0.0, Module.calc_statistic_by_chi_square(1, level), Module.calc_statistic_by_chi_square(2, level) };
			fixed (double* values = p)
			fixed (uint* index = order)
				Module.hpsort_index_of_double_array(n * 3, values, index);
			text.AppendLine();
			text.AppendLine(string.Format(CultureInfo.InvariantCulture, "Association (level {0}: critical value {1:F3} for df 1, {2:F3} for df 2)", level, critical[1], critical[2]));
			text.AppendLine("Haplotype        Model       Statistic  df     p-value");
			// Rows are listed by ascending p-value, and " *" marks a statistic at or above the
			// critical value for its df.
			foreach (uint row in order)
				text.AppendLine(Haplotype(table, (int)row / 3, count).PadRight(16) + " " + modelNames[row % 3 + 1].PadRight(10)
					+ string.Format(CultureInfo.InvariantCulture, "{0,11:F4}{1,4}{2,12:0.000E+00}", statistic[row], df[row], p[row])
					+ (statistic[row] >= critical[df[row]] ? " *" : ""));

			Module.delete(f1);
			Module.delete(f2);
			Module.delete(f0);
			Module.delete(f_subject);
			Module.Delete_estimate(table);
			return text.ToString();
		}

		/// <summary>
		/// A haplotype as its alleles in locus order, e.g. 1221.
		/// </summary>
		private static unsafe string Haplotype(estimate_set* table, int index, int count)
		{
			// A code of binary 0110 with four loci prints as 1221.
			uint code = *((uint*)table->haplotype + index);
			char[] alleles = new char[count];
			for (int k = 0; k < count; k++)
				alleles[k] = (code >> k & 1u) != 0u ? '2' : '1';
			return new string(alleles);
		}

		private System.Windows.Forms.Button openButton;
		private System.Windows.Forms.Label fileLabel;
		private System.Windows.Forms.CheckedListBox lociList;
		private System.Windows.Forms.CheckBox randomCheckBox;
		private System.Windows.Forms.Label seedLabel;
		private System.Windows.Forms.TextBox seedTextBox;
		private System.Windows.Forms.Label levelLabel;
		private System.Windows.Forms.TextBox levelTextBox;
		private System.Windows.Forms.Button runButton;
		private System.Windows.Forms.TextBox outputTextBox;
	}
}
