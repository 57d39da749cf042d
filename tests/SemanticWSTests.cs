/*
 * Runs a full round trip for one class, Book. It exports Book to OWL and imports it into an empty
 * project, checking the namespace, name and attribute order. Then it generates both stylesheets
 * from a PSM that shares those classes, applies them with XslCompiledTransform and checks that the
 * XML comes back unchanged. All files are written in the working directory.
 */
using System.IO;
using System.Linq;
using System.Xml.Linq;
using System.Xml.Xsl;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using XCase.Controller;
using XCase.Model;
using XCase.SemanticWS;

namespace XCase.Tests
{
	[TestClass]
	public class SemanticWSTests
	{
		[TestMethod]
		public void ExportImportLiftAndLower()
		{
			const string library = "http://test.org/library";
			new ExportOWL(new DiagramController { Diagram = new PIMDiagram { DiagramElements = { new PIMClass { Name = "Book", Attributes = { "title", "isbn" } } } }, Project = new Project { Namespace = library } }) { Filename = "library.owl" }.PIMtoOWL();

			DiagramController pim = new DiagramController { Diagram = new PIMDiagram(), Project = new Project() };
			new ImportOWL(pim) { Filename = "library.owl" }.OWLtoPIM();
			// The namespace is rebuilt from the Book IRI by cutting at its last '#'.
			Assert.AreEqual(library, pim.Project.Namespace);
			PIMClass book = pim.Diagram.DiagramElements.Single();
			Assert.AreEqual("Book", book.Name);
			// The order holds because the properties were written in attribute order.
			CollectionAssert.AreEqual(new[] { "title", "isbn" }, book.Attributes);

			DiagramController psm = new DiagramController { Diagram = new PSMDiagram { DiagramElements = pim.Diagram.DiagramElements }, Project = pim.Project };
			new LiftingXSLT(psm) { Filename = "lifting.xslt" }.GenerateLiftingXSLT();
			new LoweringXSLT(psm) { Filename = "lowering.xslt" }.GenerateLoweringXSLT();
			File.WriteAllText("book.xml", "<Book title=\"A\" isbn=\"1\" />");
			Transform("lifting", "book.xml", "book.rdf");
			XNamespace d = library + "#";
			Assert.AreEqual("A", (string)XElement.Load("book.rdf").Element(d + "Book").Element(d + "title"));
			Transform("lowering", "book.rdf", "lowered.xml");
			// ToString writes <Book title="A" isbn="1" />, with attributes in Attributes order and
			// a space before the slash, which matches the text of the original file.
			Assert.AreEqual(File.ReadAllText("book.xml"), XElement.Load("lowered.xml").ToString());
		}

		static void Transform(string stylesheet, string input, string output)
		{
			XslCompiledTransform transform = new XslCompiledTransform();
			transform.Load(stylesheet + ".xslt");
			transform.Transform(input, output);
		}
	}
}
