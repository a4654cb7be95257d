/*
 * Checks training through RbflnFunctions on temporary files, with RbflnM.M and RbflnM.its set
 * directly instead of through the size dialog. One test trains a small net, writes it and reads it
 * back through the classification reader; the other checks how readfile1 rescales input and picks
 * the first centres, and that null paths return 0.
 */
using System.IO;
using GeoXplore;
using Xunit;

namespace GeoXplore.Tests
{
	public class TrainingTests
	{
		static string TrainingFile(params string[] rows)
		{
			string path = Path.GetTempFileName();
			File.WriteAllText(path, "2\n3\n1\n" + rows.Length + "\n" + string.Join("\n", rows) + "\n");
			return path;
		}

		[Fact]
		public void TrainedNetIsWrittenAndReadBack()
		{
			TrainRBFLN.inFile1 = TrainingFile("1,0,0,0.1,0.2,0.1", "2,0,0,0.9,0.8,0.9",
				"3,0,0,0.2,0.9,0.3", "4,0,0,0.8,0.1,0.8", "5,0,0,0.5,0.5,0.6", "6,0,0,0.3,0.6,0.2");
			TrainRBFLN.outFile = Path.GetTempFileName();
			RbflnM.M = 3;
			RbflnM.its = 10;
			Assert.Equal(1, RbflnFunctions.readfile1());
			double zeroNetError = 0;
			// Mean of t squared over the six records; the trained sqerror must fall below it for
			// the test to pass.
			for (int p = 0; p < 6; p++) zeroNetError += RbflnFunctions.t[0, p] * RbflnFunctions.t[0, p] / 6;
			RbflnFunctions.learnmenu();
			RbflnFunctions.error();
			Assert.True(RbflnFunctions.sqerror < zeroNetError);
			Assert.Equal(1, RbflnFunctions.writetrainingresults());

			// Copies are taken before the statics are cleared below, so the read-back comparisons
			// cannot pass on leftover values.
			double[,] w = (double[,])RbflnFunctions.w.Clone(), u = (double[,])RbflnFunctions.u.Clone(), v = (double[,])RbflnFunctions.v.Clone();
			double sig2 = RbflnFunctions.sig2, b = RbflnFunctions.b[0];
			// The training result file is read back as classification input, so both sides use the
			// same file format.
			RBFLNClassification.inFile1 = TrainRBFLN.outFile;
			RbflnFunctions.N = RbflnFunctions.M = RbflnFunctions.J = RbflnFunctions.Q = 0;
			System.Array.Clear(RbflnFunctions.w, 0, RbflnFunctions.w.Length);
			System.Array.Clear(RbflnFunctions.u, 0, RbflnFunctions.u.Length);
			System.Array.Clear(RbflnFunctions.v, 0, RbflnFunctions.v.Length);
			Assert.Equal(1, RbflnFunctions.readtrainingresults());

			// Q comes back as 6, matching the six training records.
			Assert.Equal(new[] { 2, 3, 1, 6 }, new[] { RbflnFunctions.N, RbflnFunctions.M, RbflnFunctions.J, RbflnFunctions.Q });
			Assert.Equal(sig2, RbflnFunctions.sig2);
			Assert.Equal(b, RbflnFunctions.b[0]);
			for (int i = 0; i < 3; i++)
			{
				Assert.Equal(w[0, i], RbflnFunctions.w[0, i]);
				Assert.Equal(w[1, i], RbflnFunctions.w[1, i]);
				Assert.Equal(u[i, 0], RbflnFunctions.u[i, 0]);
			}
			Assert.Equal(v[0, 0], RbflnFunctions.v[0, 0]);
			Assert.Equal(v[1, 0], RbflnFunctions.v[1, 0]);
		}

		[Fact]
		public void ReadFile1Rules()
		{
			// A value outside 0..1 in the first component alone rescales each component on its own:
			// 0, 5, 10 give 0.5 for 5, and 0, 0.25, 0.5 give 0.5 for 0.25. The class centre taken
			// from the second vector is rescaled with it.
			TrainRBFLN.inFile1 = TrainingFile("1,0,0,0,0,0.1", "2,0,0,5,0.25,0.9", "3,0,0,10,0.5,0.3");
			RbflnFunctions.readfile1();
			Assert.Equal(0.5, RbflnFunctions.ex[0, 1]);
			Assert.Equal(0.5, RbflnFunctions.ex[1, 1]);
			Assert.Equal(0.5, RbflnFunctions.ClassCenter[0, 0]);

			// With M greater than Q the class centres (truth above 0.55) become the first centres.
			TrainRBFLN.inFile1 = TrainingFile("1,0,0,0.1,0.2,0.2", "2,0,0,0.3,0.4,0.9", "3,0,0,0.5,0.6,0.7");
			RbflnM.M = 5;
			RbflnM.its = 1;
			RbflnFunctions.readfile1();
			RbflnFunctions.learnmenu();
			// Records 2 and 3 have truths 0.9 and 0.7, so their inputs (0.3, 0.4) and (0.5, 0.6)
			// fill the first two centre columns of w, indexed component first.
			Assert.Equal(new[] { 0.3, 0.4, 0.5, 0.6 }, new[] { RbflnFunctions.w[0, 0], RbflnFunctions.w[1, 0], RbflnFunctions.w[0, 1], RbflnFunctions.w[1, 1] });

			TrainRBFLN.inFile1 = null;
			TrainRBFLN.outFile = null;
			// With null paths both the reader and the writer return 0.
			Assert.Equal(0, RbflnFunctions.readfile1());
			Assert.Equal(0, RbflnFunctions.writetrainingresults());
		}
	}
}
