/*
 * Drives classification through RbflnFunctions without the form, by pointing RBFLNClassification's
 * static paths at temporary files. DataFile writes a three-number header, the record count and one
 * comma-separated row per record. One test checks the belief written for each record; the other
 * checks how readfile2 rescales input and that null paths make the readers and the writer return
 * 0.
 */
using System.IO;
using GeoXplore;
using Xunit;

namespace GeoXplore.Tests
{
	public class ClassificationTests
	{
		static string DataFile(params string[] rows)
		{
			string path = Path.GetTempFileName();
			File.WriteAllText(path, "2\n2\n1\n" + rows.Length + "\n" + string.Join("\n", rows) + "\n");
			return path;
		}

		[Fact]
		public void EachRecordGetsItsBelief()
		{
			// N=2, M=2, J=1, one class vector, Q=1, sig2=0.5; centres (0.2,0.4) and (0.8,0.6),
			// u 0.5 and -0.3, v (0.1,0.2), b 0.05.
			RBFLNClassification.inFile1 = Path.GetTempFileName();
			File.WriteAllText(RBFLNClassification.inFile1,
				"2\n2\n1\n1\n1\n0.5\n0.2\t0.4\t\n0.8\t0.6\t\n0.5\t\n-0.3\t\n0.1\t0.2\t\n0.05\n1\t\n");
			RBFLNClassification.inFile2 = DataFile("1,0,0,0.2,0.4,0", "2,0,0,0.5,0.5,0", "3,0,0,0.9,0.1,0");
			RBFLNClassification.outFile = Path.GetTempFileName();
			Assert.Equal(1, RbflnFunctions.readtrainingresults());
			Assert.Equal(1, RbflnFunctions.readfile2());
			RbflnFunctions.execute();
			Assert.Equal(1, RbflnFunctions.writeclassificationresults());

			// |(x·v + Σ exp(−‖x−w‖²/(2·sig2))·u + b)/(M+N)| for each record.
			string[] lines = File.ReadAllLines(RBFLNClassification.outFile);
			Assert.Equal(3, lines.Length);
			// Record 1 sits on the first centre: 0.02 + 0.08 + 0.5 − 0.3·exp(−0.4) + 0.05 ≈
			// 0.448904, and divided by 4 that is 0.112226.
			Assert.Equal(0.11222599654732705, double.Parse(lines[0]), 12);
			Assert.Equal(0.09524187090179798, double.Parse(lines[1]), 12);
			Assert.Equal(0.05215842688540778, double.Parse(lines[2]), 12);
		}

		[Fact]
		public void ReadFile2Rules()
		{
			// A value outside 0..1, here in the first component alone, rescales every component by
			// one range: -2..8 gives 0.5 for 3.
			RBFLNClassification.inFile2 = DataFile("1,0,0,0.5,8,0", "2,0,0,-2,0.5,0", "3,0,0,3,0.5,0");
			RbflnFunctions.readfile2();
			Assert.Equal(1, RbflnFunctions.stdFlag);
			// raw is indexed component first, then record, so [0, 2] is the first component of the
			// third record.
			Assert.Equal(0.5, RbflnFunctions.raw[0, 2]);

			RBFLNClassification.inFile2 = DataFile("1,0,0,0.3,0.5,0", "2,0,0,0.5,0.7,0");
			RbflnFunctions.readfile2();
			// All values lie in 0..1, so nothing is rescaled and the flag is 0.
			Assert.Equal(0, RbflnFunctions.stdFlag);
			Assert.Equal(0.3, RbflnFunctions.raw[0, 0]);

			RBFLNClassification.inFile1 = RBFLNClassification.inFile2 = RBFLNClassification.outFile = null;
			Assert.Equal(0, RbflnFunctions.readtrainingresults());
			Assert.Equal(0, RbflnFunctions.readfile2());
			Assert.Equal(0, RbflnFunctions.writeclassificationresults());
		}
	}
}
