using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace XCase.Model
{
	public class Project
	{
		public string Namespace { get; set; } = "http://example.org/model";
	}

	public abstract class Diagram
	{
		public ObservableCollection<PIMClass> DiagramElements { get; set; } = new ObservableCollection<PIMClass>();
	}

	public class PIMDiagram : Diagram { }

	/// <summary>Describes XML documents: each class is a root element, its attributes XML attributes.</summary>
	public class PSMDiagram : Diagram { }

	public class PIMClass
	{
		public string Name { get; set; }
		public List<string> Attributes { get; set; } = new List<string>();
	}
}
