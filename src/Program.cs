/*
 * Starts the program: the training form, or the classification form when the first argument is
 * "classify".
 */
using System;
using System.Windows.Forms;

namespace GeoXplore
{
	public class Program
	{
		[STAThread]
		static void Main(string[] args)
		{
			if (args.Length > 0 && args[0] == "classify") Application.Run(new RBFLNClassification());
			else Application.Run(new TrainRBFLN());
		}
	}
}
