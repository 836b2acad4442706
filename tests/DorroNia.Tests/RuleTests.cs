/*
 * Checks single conversion rules one at a time, each on its own document from
 * ConversionTests.NewDocument. Most tests build a Converter object by hand, put it into the
 * document with ConvertULDToCS, then read it into a new object with ConvertCSToULD. That way both
 * directions of one rule are checked side by side. The constructor hides message boxes before
 * every test, and the failing-file test turns them on to see what the conversion does with the
 * flag. Tests that need temporary files write them and delete them again.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using Converter;
using LabelManager2;
using Xunit;

namespace DorroNia.Tests
{
    /// <summary>
    /// The rules the two conversions rest on, with the application hidden so that errors are not
    /// shown in message boxes.
    /// </summary>
    public class RuleTests
    {
        /// <summary>
        /// xUnit creates a new instance for every test, so each test gets a fresh document. Its
        /// collections start empty, which the counts and Item indexes below rely on.
        /// </summary>
        readonly Document doc = ConversionTests.NewDocument();

        public RuleTests()
        {
            // The flag is static, so it is reset for every test, including after the test that
            // turns it on.
            AlertMessageBox.Visible = false;
        }

        [Fact]
        public void Colours_go_between_R_G_B_text_and_an_int()
        {
            // The first number is bits 16 to 23 (0x12 = 18), followed by 0x34 = 52 and 0x56 = 86,
            // joined by " , ". Parsing that same text gives the int back.
            Assert.Equal("18 , 52 , 86", Converter.Color.IntColorToRGB(0x123456));
            Assert.Equal(0x123456, Converter.Color.RGBToIntColor("18 , 52 , 86"));
            // Empty and null text both give 0 instead of throwing.
            Assert.Equal(0, Converter.Color.RGBToIntColor(""));
            Assert.Equal(0, Converter.Color.RGBToIntColor(null));
        }

        static Converter.Shape NewShape(Converter.Shape.EnumType type, int width, int height, int lineWidth)
        {
            // Size is given separately as width by height, and the line rule below compares these
            // sides with LineWidth.
            Converter.Shape shape = new Converter.Shape { Type = type, LineWidth = lineWidth, ShapeSettings = new ShapeSettings() };
            shape.Size = new Size(width, height);
            return shape;
        }

        [Fact]
        public void A_line_needs_a_side_equal_to_its_width_and_a_polygon_keeps_its_points()
        {
            Shapes shapes = doc.DocObjects.Shapes;
            // A 300 by 400 line of width 20 has no side equal to 20, so the call still returns
            // true but adds no shape.
            Assert.True(NewShape(Converter.Shape.EnumType.Line, 300, 400, 20).ConvertULDToCS(shapes));
            Assert.Equal(0, shapes.Count);
            // With its width of 20 matching the line width, the shape is added as stLineWidth, and
            // it is the first shape in the collection.
            Assert.True(NewShape(Converter.Shape.EnumType.Line, 20, 400, 20).ConvertULDToCS(shapes));
            Assert.Equal(enumShapeType.stLineWidth, shapes.Item(1).Type);

            Converter.Shape polygon = NewShape(Converter.Shape.EnumType.Polygone, 10, 10, 1);
            polygon.Points = new List<Point> { new Point(0, 0), new Point(10, 0), new Point(10, 10) };
            Assert.True(polygon.ConvertULDToCS(shapes));
            // GetPoints returns a two-dimensional array, so values are read with GetValue and two
            // indexes.
            Array points = (Array)shapes.Item(2).GetPoints();
            Assert.Equal(10, points.GetValue(2, 1));

            // Read back, the closed polygon gets its first point again.
            Converter.Shape back = new Converter.Shape();
            Assert.True(back.ConvertCSToULD(shapes.Item(2)));
            Assert.Equal(new[] { new Point(0, 0), new Point(10, 0), new Point(10, 10), new Point(0, 0) }, back.Points);
        }

        [Fact]
        public void An_empty_string_is_written_as_one_space()
        {
            TextString target = doc.DocObjects.Texts.Add("T").Strings.Add("String0");
            Converter.String text = new Converter.String { Font = new Converter.Font(), Data = "", VariableName = "" };
            Assert.True(text.ConvertULDToCS(target));
            Assert.Equal(" ", target.Data);
        }

        [Fact]
        public void StdOptions_bits_and_the_printer_flags()
        {
            LabelManager2.Printer printer = doc.Printer;
            // 0x0C01 | 0x0004 is 0x0C05, which has four bits set, one for each of the four flags
            // checked below. MIRROR stays false.
            Assert.True(new PrinterSettings { StdOptions = 0x0C01 | 0x0004 }.ConvertULDToCS(printer));
            foreach (string flag in new[] { "VAR_FIELDS_ONLY", "RIBBON_SAVER", "CUTTER", "CUT_FINAL_PIECE" })
                Assert.Equal(true, ConversionTests.Parameter(printer, flag));
            Assert.Equal(false, ConversionTests.Parameter(printer, "MIRROR"));

            // Ribbon saver is not read back, and the final cut only counts with the cutter; a
            // flag turned off is cleared when read again into the same settings.
            PrinterSettings back = new PrinterSettings();
            Assert.True(back.ConvertCSToULD(printer));
            // 0x0C05 comes back as 0x0C01, so the 0x0004 bit is lost on reading.
            Assert.Equal(0x0C01, back.StdOptions);
            printer.SetParameter("CUTTER", false);
            Assert.True(back.ConvertCSToULD(printer));
            // With CUTTER off, the result drops from 0x0C01 to 0x0001. Both 0x0C00 bits are
            // cleared even though this settings object still held them from the previous read.
            Assert.Equal(0x0001, back.StdOptions);
        }

        [Fact]
        public void A_counter_is_triggered_by_a_variable_name_or_else_by_repeat()
        {
            LabelManager2.Counter counter = doc.Variables.Counters.Add("C");
            // A non-empty name takes precedence over Repeat: the counter switches to variable mode
            // and takes the name as its trigger parameter.
            Assert.True(new CounterSettings { CarryFromVariableName = "Other", Repeat = 4 }.ConvertULDToCS(counter));
            Assert.Equal(enumTriggerMode.ccVariable, counter.TriggerMode);
            Assert.Equal("Other", counter.TriggerParameter);
            // An empty name switches the same counter back to repeat mode, with Repeat as its
            // parameter.
            Assert.True(new CounterSettings { CarryFromVariableName = "", Repeat = 4 }.ConvertULDToCS(counter));
            Assert.Equal(enumTriggerMode.ccRepeatValue, counter.TriggerMode);
            Assert.Equal(4, counter.TriggerParameter);
            // A name left out of the file (null) selects repeat mode too.
            Assert.True(new CounterSettings { CarryFromVariableName = "Other" }.ConvertULDToCS(counter));
            Assert.True(new CounterSettings { CarryFromVariableName = null, Repeat = 3 }.ConvertULDToCS(counter));
            Assert.Equal(enumTriggerMode.ccRepeatValue, counter.TriggerMode);
            Assert.Equal(3, counter.TriggerParameter);

            // Read back, repeat mode keeps an empty name, and a repeat given as text is parsed.
            counter.TriggerParameter = "5";
            CounterSettings back = new CounterSettings();
            Assert.True(back.ConvertCSToULD(counter));
            Assert.Equal("", back.CarryFromVariableName);
            Assert.Equal(5, back.Repeat);
        }

        [Fact]
        public void The_pick_list_is_written_and_read_only_when_used()
        {
            Free free = doc.Variables.FormVariables.Add("F");
            Converter.PickList list = new Converter.PickList { Name = "L", DefaultID = -1, Values = new List<string> { "a", "b" } };
            // The list is supplied but UsePickList is false, so none of its values reach the
            // document and the target's size stays 0.
            Assert.True(new Input { UsePickList = false, PickList = list }.ConvertULDToCS(free));
            LabelManager2.PickList target = (LabelManager2.PickList)free.GetPickList();
            Assert.Equal(0, target.GetSize());
            Input back = new Input();
            Assert.True(back.ConvertCSToULD(free));
            // With no pick list in use, the read leaves PickList null rather than creating an
            // empty one.
            Assert.Null(back.PickList);

            Assert.True(new Input { UsePickList = true, IsValueFromPickList = true, PickList = list }.ConvertULDToCS(free));
            // target was fetched before this second conversion, yet it shows the new values.
            // IsValueFromPickList carries over as ValueFromPickList.
            Assert.Equal("b", target.GetValue(2));
            Assert.True(free.ValueFromPickList);
            Assert.True(back.ConvertCSToULD(free));
            Assert.Equal(new[] { "a", "b" }, back.PickList.Values);
        }

        [Fact]
        public void A_port_watch_file_is_copied_to_the_devices_folder_once_and_watched()
        {
            string devices = doc.Application.Path + "Devices";
            string source = Path.Combine(Path.GetTempPath(), "Scale.pw");
            string copy = Path.Combine(devices, "Scale.pw");
            File.WriteAllText(source, "new");
            // A copy with different text is put in the devices folder first, to show whether the
            // conversion writes over it.
            File.WriteAllText(copy, "kept");
            Free free = doc.Variables.FreeVariables.Add("W");
            Import import = new Import { Name = "W", Global = EnumVariableGlobal.Shared, IsPortWatch = true, FileName = source, Value = "" };
            Assert.True(import.ConvertULDToCS(free));
            Assert.True(free.Shared);
            // The watched port is the file's name without its .pw extension.
            Assert.Equal("Scale", free.WatchedPort);
            // The copy still reads "kept", so a file already in the devices folder is left
            // untouched.
            Assert.Equal("kept", File.ReadAllText(copy));

            File.Delete(copy);
            // Once the copy is gone, the same conversion copies the source file in again.
            Assert.True(import.ConvertULDToCS(free));
            Assert.Equal("new", File.ReadAllText(copy));
            File.Delete(copy);
            File.Delete(source);
        }

        [Fact]
        public void The_database_variables_are_made_first_and_configured_in_a_second_pass()
        {
            // There is one import of the database kind and one of the form kind, plus a formula
            // that names both of them.
            Converter.Variables variables = new Converter.Variables { Imports = new ImportCollection(), Formulas = new FormulaCollection() };
            variables.Imports.Add(new Import { Name = "D", Type = EnumVariableType.DataBase, IsCounter = true, Value = "d" });
            variables.Imports.Add(new Import { Name = "F", Type = EnumVariableType.Form, Value = "f" });
            variables.Formulas.Add(new Converter.Formula { Name = "X", Expression = "D+F" });
            Assert.True(variables.ConvertULDToCS(doc.Variables));
            // Each import ends up in the collection that matches its Type, and IsCounter shows up
            // as a CounterUse of 1.
            Assert.Equal("d", doc.Variables.DatabaseVariables.Item("D").Value);
            Assert.Equal(1, doc.Variables.DatabaseVariables.Item("D").CounterUse);
            Assert.Equal("f", doc.Variables.FormVariables.Item("F").Value);
            // Neither import is created as a free variable as well.
            Assert.Equal(0, doc.Variables.FreeVariables.Count);
            Assert.Equal("D+F", doc.Variables.Formulas.Item("X").Expression);
        }

        [Fact]
        public void Search_keys_are_parsed_back_from_the_lookup_keys()
        {
            LabelManager2.TableLookup lookup = doc.Variables.TableLookups.Add("T");
            lookup.AddKey("Code", "Item");
            lookup.AddKey("Lot", "L");
            SearchField second = new SearchField();
            // Index 1 selects the second AddKey call, so the index counts from 0, and the expected
            // pair is that call's field and variable.
            Assert.True(second.ConvertCSToULD(lookup, 1));
            Assert.Equal("Lot", second.TableField);
            Assert.Equal("L", second.VariableName);
        }

        [Fact]
        public void A_barcode_keeps_its_data_only_without_a_variable_and_its_codes_by_Is2D()
        {
            LabelManager2.Barcode linked = doc.DocObjects.Barcodes.Add("B");
            new ShapeSettings().ConvertULDToCS(linked);
            linked.VariableName = "Lot";
            linked.Value = "L1";
            Converter.Barcode back = new Converter.Barcode();
            Assert.True(back.ConvertCSToULD(linked));
            // With a variable linked, Data stays null even though the barcode holds a value. With
            // no 2D option set, only Code1D is filled.
            Assert.Null(back.Data);
            Assert.NotNull(back.Code1D);
            Assert.Null(back.Code2D);

            // Setting a 2D option and clearing the variable sends the read down the other two
            // branches: Data is kept and only Code2D is filled.
            linked.Code2D.SetOption("Encoding", "Auto");
            linked.VariableName = "";
            back = new Converter.Barcode();
            Assert.True(back.ConvertCSToULD(linked));
            Assert.Equal("L1", back.Data);
            Assert.Null(back.Code1D);
            // The option set by name appears as the first entry of Code2D's Properties.
            Assert.Equal("Auto", back.Code2D.Properties[0].Value);
        }

        [Fact]
        public void A_missing_or_foreign_file_fails_without_a_message_box_while_hidden()
        {
            // Turned on here, and after the failed conversion below it reads false again.
            AlertMessageBox.Visible = true;
            // The file does not exist, and ConvertFrom reports that by returning false rather than
            // throwing.
            Assert.False(new DorroNia.Application().ConvertFrom(Path.Combine(Path.GetTempPath(), "missing.uld"), doc));
            Assert.False(AlertMessageBox.Visible);
            string foreign = Path.GetTempFileName();
            // A file that exists but is not a label document fails the same way.
            File.WriteAllText(foreign, "<html></html>");
            Assert.False(new DorroNia.Application().ConvertFrom(foreign, doc));
            File.Delete(foreign);
            // While hidden, Show displays nothing and returns Ignore.
            Assert.Equal(System.Windows.Forms.DialogResult.Ignore, AlertMessageBox.Show("hidden"));
        }

        [Fact]
        public void A_text_that_fails_is_reported_and_the_next_one_still_goes_in()
        {
            // Broken has no Strings list, while Good has one string with data.
            Converter.Text broken = new Converter.Text { Name = "Broken", ShapeSettings = new ShapeSettings() };
            Converter.Text good = new Converter.Text { Name = "Good", ShapeSettings = new ShapeSettings(), Strings = new List<Converter.String>
                { new Converter.String { Font = new Converter.Font(), Data = "ok", VariableName = "" } } };
            Objects objects = new Objects { Texts = new TextCollection { broken, good } };
            // The call as a whole still returns true even though the broken text is among the
            // objects.
            Assert.True(objects.ConvertULDToCS(doc.DocObjects));
            // Good's string is found on text item 2, so Broken was still added as item 1.
            Assert.Equal("ok", doc.DocObjects.Texts.Item(2).Strings.Item(1).Data);
        }
    }
}
