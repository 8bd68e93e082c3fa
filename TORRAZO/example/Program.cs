// Example: the ActiveX Zip component's events reach .NET handlers through the interop's event provider.
using System;

namespace TORRAZO.Example
{
    class Program
    {
        /// <summary>
        /// Adds two handlers to one event and one to the other, then raises the same four events
        /// three times: with every handler, after removing one, and after disposing the provider.
        /// </summary>
        static void Main()
        {
            ActiveXZipEventSource zip = new ActiveXZipEventSource();
            // Handlers added through this provider are reached by zip's Raise methods.
            _IActiveXZipEvents_Event events = zip.Events();

            _IActiveXZipEvents_onFileProcessedEventHandler log = (file, ok, fail) =>
                Console.WriteLine("  log:     " + file + (ok ? " archived" : " failed: " + fail));
            _IActiveXZipEvents_onFileProcessedEventHandler counter = (file, ok, fail) =>
                Console.WriteLine("  counter: " + file);
            // The handlers run in the order they were added: log, then counter.
            events.onFileProcessed += log;
            events.onFileProcessed += counter;
            events.onFileDetails += (file, passprotected, uncompressedSize, compressedSize) =>
                Console.WriteLine("  details: " + file + " " + uncompressedSize + " -> " + compressedSize + " bytes"
                                  + (passprotected ? ", password protected" : ""));

            Console.WriteLine("two files:");
            Raise(zip);

            Console.WriteLine("after removing the counter:");
            // From here on only log prints for processed files, while details still prints.
            events.onFileProcessed -= counter;
            Raise(zip);

            Console.WriteLine("after disposing the provider:");
            ((IDisposable)events).Dispose();
            Raise(zip);
        }

        /// <summary>
        /// Each file's details come before its processed event; report.doc succeeds and secret.xls
        /// fails.
        /// </summary>
        static void Raise(ActiveXZipEventSource zip)
        {
            zip.RaiseFileDetails("report.doc", false, 52000, 18000);
            zip.RaiseFileProcessed("report.doc", true, "");
            zip.RaiseFileDetails("secret.xls", true, 9000, 4000);
            zip.RaiseFileProcessed("secret.xls", false, "wrong password");
        }
    }
}
