/*
 * Converts a diagram's classes to and from an OWL ontology and writes XSLT that lifts XML to RDF
 * and lowers it back. Each job uses Filename, asking for it with a file dialog while it is null,
 * and builds IRIs from the project namespace plus '#'. Importing sets that namespace from the
 * class IRIs, so later jobs write the same IRIs.
 */
using System.Linq;
using System.Xml.Linq;
using Microsoft.Win32;
using XCase.Controller;
using XCase.Model;

namespace XCase.SemanticWS
{
	public abstract class SemanticWSJob
	{
		protected static readonly XNamespace rdf = "http://www.w3.org/1999/02/22-rdf-syntax-ns#", rdfs = "http://www.w3.org/2000/01/rdf-schema#",
			owl = "http://www.w3.org/2002/07/owl#", xsl = "http://www.w3.org/1999/XSL/Transform";

		protected SemanticWSJob(DiagramController controller) => Controller = controller;

		protected readonly DiagramController Controller;

		/// <summary>The start of every IRI that the jobs write.</summary>
		protected string NS => Controller.Project.Namespace + "#";

		/// <summary>The file to read or write; while it is null, the job asks for it.</summary>
		public string Filename { get; set; }

		/// <summary>
		/// Once Filename is set, no dialog is shown and later calls reuse that file.
		/// </summary>
		protected bool HasFilename(bool open, string filter) => Filename != null || AskFilename(open, filter);

		bool AskFilename(bool open, string filter)
		{
			FileDialog dialog = open ? (FileDialog)new OpenFileDialog() : new SaveFileDialog();
			dialog.Filter = filter;
			// ShowDialog returns a nullable bool; cancelling leaves Filename null, so the method
			// returns false and the caller writes nothing.
			if (dialog.ShowDialog() == true)
				Filename = dialog.FileName;
			return Filename != null;
		}

		/// <summary>
		/// Puts content in an XSLT 1.0 stylesheet with one template on the root, and declares the
		/// rdf and d prefixes used by the lowering select paths.
		/// </summary>
		protected void SaveStylesheet(object content)
		{
			if (HasFilename(false, "XSLT (*.xslt)|*.xslt"))
				new XElement(xsl + "stylesheet", new XAttribute("version", "1.0"), new XAttribute(XNamespace.Xmlns + "xsl", xsl),
					new XAttribute(XNamespace.Xmlns + "rdf", rdf), new XAttribute(XNamespace.Xmlns + "d", NS), new XAttribute("exclude-result-prefixes", "rdf d"),
					new XElement(xsl + "template", new XAttribute("match", "/"), content)).Save(Filename);
		}
	}

	public class ExportOWL : SemanticWSJob
	{
		public ExportOWL(DiagramController controller) : base(controller) { }

		/// <summary>
		/// With NS "X#", class Book with attribute title gives an owl:Class about "X#Book" and a
		/// DatatypeProperty about "X#title" whose rdfs:domain resource is "X#Book".
		/// </summary>
		public void PIMtoOWL()
		{
			if (HasFilename(false, "Ontology (*.owl)|*.owl"))
				new XElement(rdf + "RDF", new XAttribute(XNamespace.Xmlns + "rdf", rdf), new XAttribute(XNamespace.Xmlns + "owl", owl),
					Controller.Diagram.DiagramElements.Select(c => new XElement(owl + "Class", new XAttribute(rdf + "about", NS + c.Name))),
					Controller.Diagram.DiagramElements.SelectMany(c => c.Attributes.Select(a => new XElement(owl + "DatatypeProperty", new XAttribute(rdf + "about", NS + a),
						new XElement(rdfs + "domain", new XAttribute(rdf + "resource", NS + c.Name)))))).Save(Filename);
		}
	}

	public class ImportOWL : SemanticWSJob
	{
		public ImportOWL(DiagramController controller) : base(controller) { }

		/// <summary>
		/// Takes the text after the last '#': "X#Book" gives "Book"; with no '#' the index is -1,
		/// so the whole string is kept.
		/// </summary>
		static string LocalName(string iri) => iri.Substring(iri.LastIndexOf('#') + 1);

		/// <summary>
		/// Adds to the existing elements and does not clear them. A class with no rdf:about gives a
		/// null IRI, and LocalName then throws.
		/// </summary>
		public void OWLtoPIM()
		{
			if (!HasFilename(true, "Ontology (*.owl)|*.owl"))
				return;
			XElement ontology = XElement.Load(Filename);
			foreach (string iri in ontology.Elements(owl + "Class").Select(c => (string)c.Attribute(rdf + "about")))
			{
				// Attributes are the DatatypeProperties whose domain equals the full class IRI, in
				// file order.
				Controller.Diagram.DiagramElements.Add(new PIMClass { Name = LocalName(iri), Attributes = ontology.Elements(owl + "DatatypeProperty")
					.Where(p => p.Elements(rdfs + "domain").Any(d => (string)d.Attribute(rdf + "resource") == iri)).Select(p => LocalName((string)p.Attribute(rdf + "about"))).ToList() });
				// "X#Book" sets the namespace to "X". The last class IRI that contains '#' decides
				// it.
				if (iri.Contains("#"))
					Controller.Project.Namespace = iri.Remove(iri.LastIndexOf('#'));
			}
		}
	}

	public class LiftingXSLT : SemanticWSJob
	{
		public LiftingXSLT(DiagramController controller) : base(controller) { }

		public void GenerateLiftingXSLT()
		{
			XNamespace d = NS;
			// With the root as context, each for-each selects the document element named after a
			// class. For example, <Book title="A"/> becomes a d:Book with a d:title of "A".
			SaveStylesheet(new XElement(rdf + "RDF", Controller.Diagram.DiagramElements.Select(c => new XElement(xsl + "for-each", new XAttribute("select", c.Name),
				new XElement(d + c.Name, c.Attributes.Select(a => new XElement(d + a, new XElement(xsl + "value-of", new XAttribute("select", "@" + a)))))))));
		}
	}

	public class LoweringXSLT : SemanticWSJob
	{
		public LoweringXSLT(DiagramController controller) : base(controller) { }

		/// <summary>
		/// The attribute values are templates, so "{d:title}" takes the text of the d:title child
		/// of the lifted class element.
		/// </summary>
		public void GenerateLoweringXSLT() => SaveStylesheet(Controller.Diagram.DiagramElements.Select(c => new XElement(xsl + "for-each", new XAttribute("select", "rdf:RDF/d:" + c.Name),
			new XElement(c.Name, c.Attributes.Select(a => new XAttribute(a, "{d:" + a + "}"))))));
	}
}
