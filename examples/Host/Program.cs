// Does the label application's part, and no more, with the application's stand-in from
// stubs/LabelManager2: makes the application and a new document, has the plug-in read the ULD
// file named first into the document and, when a second file is named, write the document out.
using System;
using System.IO;

namespace Host
{
    static class Program
    {
        [STAThread]
        static int Main(string[] args)
        {
            // --visible shows the plug-in's errors in message boxes (a display is needed).
            bool visible = Array.IndexOf(args, "--visible") >= 0;
            string[] files = Array.FindAll(args, arg => arg != "--visible");
            if (files.Length == 0)
            {
                Console.Error.WriteLine("usage: mono Host.exe [--visible] input.uld [output.uld]");
                return 2;
            }

            LabelManager2.Application application = new LabelManager2.Application { Visible = visible };
            LabelManager2.Document document = new LabelManager2.Document(application) { Name = Path.GetFileNameWithoutExtension(files[0]) };

            bool read = new DorroNia.Application().ConvertFrom(files[0], document);
            Console.WriteLine("ConvertFrom(" + files[0] + "): " + read);
            bool written = true;
            if (files.Length > 1)
            {
                written = new DorroNia.Application().ConvertTo(files[1], document);
                Console.WriteLine("ConvertTo(" + files[1] + "): " + written);
            }
            return read && written ? 0 : 1;
        }
    }
}
