/*
 * Checks the conversion between a .uld file and a label document in both directions. NewDocument
 * and Parameter are shared with RuleTests. Read loads a file with XmlSerializer, and Xml turns any
 * section back into XML text, so the round-trip test can compare sections as strings. The first
 * test reads sample.uld and checks values from each section of the document. The second writes
 * that document out to a temporary file and expects each section to serialize exactly as in the
 * source, and the third checks that XmlSerializer can read back what WriteUld writes.
 */
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using Converter;
using LabelManager2;
using TkxRFTAG;
using Xunit;

// AlertMessageBox.Visible is static: the tests run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DorroNia.Tests
{
    /// <summary>
    /// The two jobs, as the label application runs them: ConvertFrom and ConvertTo on one of its
    /// documents (the stand-in of stubs/), with examples/sample.uld.
    /// </summary>
    public class ConversionTests
    {
        /// <summary>
        /// Each call builds its own document on a new application object. The name "sample" is what
        /// the round-trip test expects to find written back as the file's Name.
        /// </summary>
        internal static Document NewDocument()
        {
            return new Document(new LabelManager2.Application()) { Name = "sample" };
        }

        /// <summary>
        /// GetParameter hands its result back through an out parameter, so this wrapper lets it sit
        /// inside Assert.Equal. The value comes back boxed, and comparing it with a boxed expected
        /// value checks the type as well: an expected 10 matches only if the parameter is an int,
        /// and true only if it is a bool.
        /// </summary>
        internal static object Parameter(LabelManager2.Printer printer, string name)
        {
            object value;
            printer.GetParameter(name, out value);
            return value;
        }

        /// <summary>
        /// A relative name such as "sample.uld" is opened against the current directory, so the
        /// sample file must be there when the tests run.
        /// </summary>
        static LabelDocument Read(string file)
        {
            using (FileStream stream = File.OpenRead(file))
                return (LabelDocument)new XmlSerializer(typeof(LabelDocument)).Deserialize(stream);
        }

        /// <summary>
        /// Serializes by the section's runtime type, so one helper covers every section class, and
        /// comparing two strings checks every serialized field at once. A null section throws at
        /// GetType, so a section missing from either file fails with an exception rather than an
        /// inequality.
        /// </summary>
        static string Xml(object section)
        {
            StringWriter writer = new StringWriter();
            new XmlSerializer(section.GetType()).Serialize(writer, section);
            return writer.ToString();
        }

        [Fact]
        public void ConvertFrom_puts_every_section_of_the_file_into_the_document()
        {
            Document doc = NewDocument();
            // ConvertFrom reports success as a bool, and the asserts below only mean something
            // once it is true.
            Assert.True(new DorroNia.Application().ConvertFrom("sample.uld", doc));

            // General and the printer
            Assert.Equal(enumRotation.rot90, doc.ViewOrientation);
            Assert.Equal(enumTriggerForm.ccTF_Rising, doc.TriggerForm);
            Assert.Equal(12, doc.HorzPrintOffset);
            Assert.Equal(34, doc.VertPrintOffset);
            Assert.Equal("Thermal 203dpi", doc.Printer.Name);
            Assert.Equal(true, Parameter(doc.Printer, "CHECK_PRINTER"));
            Assert.Equal(false, Parameter(doc.Printer, "MIRROR"));
            Assert.Equal(10, Parameter(doc.Printer, "HeadTemp"));
            Assert.Equal(7, Parameter(doc.Printer, "CutPos"));

            // Page and its RF tag
            Assert.Equal("Shelf label", doc.Format.StockName);
            Assert.False(doc.Format.Portrait);
            Assert.Equal(98000, doc.Format.LabelWidth);
            Assert.Equal(400, doc.Format.VerticalGap);
            IIRfTag tag = doc.RFTag(1);
            Assert.Equal(enumRfTagID.ccRfTagISO15693, tag.ID);
            Assert.Equal("7", ((IITagProperty)tag.GetProperty(0)).Value);
            Assert.Equal(enumRfTagBlockDataType.ccHexaString, ((IITagBlock)tag.GetBlock(0)).DataType);
            Assert.Equal("Lot", ((IITagBlock)tag.GetBlock(1)).LinkedObjectName);

            // Database
            Assert.True(doc.Database.IsOpen);
            Assert.Equal("SELECT * FROM Items", doc.Database.QueryString);

            // Variables
            LabelManager2.Variables variables = doc.Variables;
            LabelManager2.Counter serial = variables.Counters.Item("Serial");
            Assert.Equal(enumTriggerMode.ccRepeatValue, serial.TriggerMode);
            Assert.Equal(2, serial.TriggerParameter);
            Assert.Equal(1, serial.SharedCounter);
            // Serial is in repeat mode and holds the number 2 as its trigger parameter. Box is
            // triggered by the variable Serial, so the same property holds a name there.
            Assert.Equal("Serial", variables.Counters.Item("Box").TriggerParameter);
            Assert.Equal("dd/MM/yyyy", variables.Dates.Item("Today").Format);
            Assert.Equal("Serial+1", variables.Formulas.Item("Next").Expression);
            Assert.Equal(10, variables.Formulas.Item("Next").Length);
            Free op = variables.FormVariables.Item("Operator");
            Assert.Equal(1, op.Required);
            Assert.Equal("Bob", ((LabelManager2.PickList)op.GetPickList()).GetValue(2));
            Assert.True(variables.FreeVariables.Item("Lot").FromAFile);
            Assert.Equal("X100", variables.DatabaseVariables.Item("Item").Value);
            LabelManager2.TableLookup price = variables.TableLookups.Item("Price");
            Assert.Equal("[Code]=[Item],[Lot]=[Lot]", price.Keys);
            Assert.True(price.IsConnected);

            // Objects
            DocObjects objects = doc.DocObjects;
            // Count covers objects of every kind together. The Item calls on Barcodes, Images,
            // Shapes and Texts index within one kind, while objects.Item further down indexes the
            // whole list, where positions 12 to 15 hold the named objects.
            Assert.Equal(15, objects.Count);
            LabelManager2.Barcode code = objects.Barcodes.Item(1), matrix = objects.Barcodes.Item(2);
            Assert.Equal("12345", code.Value);
            Assert.Equal(0, code.Is2D());
            Assert.Equal(enumHRPosition.hrBelow, code.HRPosition);
            Assert.Equal("Arial", code.HRFont.Name);
            Assert.NotEqual(0, matrix.Is2D());
            Assert.Equal("Auto", matrix.Code2D.GetOption("Encoding"));
            Assert.Equal(enumHRPosition.hrNone, matrix.HRPosition);
            Assert.Equal(1, matrix.Locked);
            Assert.Equal(enumAnchorPoint.Center, matrix.AnchorPoint);
            Assert.Equal(1, objects.Images.Item(1).HorzFlip);
            Assert.Equal("prices.sheet", objects.OLEObjects.Item(1).LinkedFileName);
            // The shape types are compared in position order, so creating the same shapes in a
            // different order also fails here.
            Assert.Equal(new[] { enumShapeType.stLineWidth, enumShapeType.stRectangle, enumShapeType.stRoundRect, enumShapeType.stEllipse, enumShapeType.stLine, enumShapeType.stPolygone },
                new[] { 1, 2, 3, 4, 5, 6 }.Select(i => objects.Shapes.Item(i).Type).ToArray());
            // 50f is a float literal, and the comparison goes through object equality, so the
            // stored property value must itself be a float.
            Assert.Equal(50f, objects.Shapes.Item(3).GetPropertyID(enumSHPProperty.shpRoundX).Value);
            LabelManager2.Text title = objects.Texts.Item(1);
            Assert.Equal(700, title.Strings.Item(1).Font.Weight);
            Assert.Equal("Item", title.Strings.Item(2).VariableName);
            DocObject lines = objects.Item(13);
            Assert.Equal(enumDocObject.enumDocObject_ListField, lines.Type);
            Assert.Equal("Item", lines.DataSourceNames);
            Assert.Equal(0xC8C8C8, lines.GetPropertyID(1036).Value);
            Assert.Equal(new[] { "Swatch", "Lines", "Notes", "Banner" }, new[] { 12, 13, 14, 15 }.Select(i => objects.Item(i).Name));
        }

        [Fact]
        public void ConvertTo_writes_back_every_section_that_ConvertFrom_read()
        {
            Document doc = NewDocument();
            Assert.True(new DorroNia.Application().ConvertFrom("sample.uld", doc));
            // GetTempFileName creates an empty file, so ConvertTo has to write over a file that
            // already exists.
            string output = Path.GetTempFileName();
            Assert.True(new DorroNia.Application().ConvertTo(output, doc));

            LabelDocument expected = Read("sample.uld"), actual = Read(output);
            // The file is deleted before the asserts, so a failing comparison does not leave it
            // behind.
            File.Delete(output);
            // The name is checked on its own against the value NewDocument set. Each section is
            // then compared as XML text with the same section read from the sample file.
            Assert.Equal("sample", actual.Name);
            Assert.Equal(Xml(expected.General), Xml(actual.General));
            Assert.Equal(Xml(expected.Page), Xml(actual.Page));
            Assert.Equal(Xml(expected.Databases), Xml(actual.Databases));
            Assert.Equal(Xml(expected.Variables), Xml(actual.Variables));
            Assert.Equal(Xml(expected.Objects), Xml(actual.Objects));
        }

        [Fact]
        public void WriteUld_writes_the_document_to_a_stream()
        {
            LabelDocument uld = Read("sample.uld");
            MemoryStream stream = new MemoryStream();
            uld.WriteUld(stream);
            // Writing leaves the stream at its end, so without rewinding it Deserialize would
            // start reading from the end.
            stream.Position = 0;
            LabelDocument back = (LabelDocument)new XmlSerializer(typeof(LabelDocument)).Deserialize(stream);
            // The whole document is compared here, not one section, so anything lost between
            // WriteUld and reading it back shows up.
            Assert.Equal(Xml(uld), Xml(back));
        }
    }
}
