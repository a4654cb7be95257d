/*
 * Opens each form to check that its background image loads from resources; the assembly attribute
 * runs all tests one at a time, since they share RbflnFunctions' static state.
 */
using System.Windows.Forms;
using GeoXplore;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace GeoXplore.Tests
{
	public class FormsTests
	{
		[Fact]
		public void EveryFormOpensWithItsBackgroundImage()
		{
			Form[] forms = { new TrainRBFLN(), new RbflnM(), new RBFLNClassification(),
				new RbflnClassificationInstruction(), new RbflnClassificationResult() };
			foreach (Form form in forms)
			{
				form.Show();
				Assert.NotNull(form.BackgroundImage);
				form.Close();
			}
		}
	}
}
