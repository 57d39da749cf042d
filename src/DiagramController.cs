/*
 * Pairs a diagram with the project it belongs to.
 */
using XCase.Model;

namespace XCase.Controller
{
	public class DiagramController
	{
		public Diagram Diagram { get; set; }
		public Project Project { get; set; }
	}
}
