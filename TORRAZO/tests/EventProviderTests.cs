/*
 * Checks that handlers added through the interop's event provider receive what
 * ActiveXZipEventSource raises: each event reaches only its own handlers, in the order they were
 * added, removal drops the first equal handler and ignores unknown ones, and Dispose stops all
 * delivery. xUnit builds a new instance for every test, so each test has its own source and its
 * own list. Handlers record each call as a string in received, so a single Assert.Equal checks
 * both order and arguments.
 */
using System;
using System.Collections.Generic;
using Xunit;

namespace TORRAZO.Tests
{
    // The last handler stays subscribed until Dispose: removing it calls Marshal.ReleaseComObject,
    // which only a real COM object takes.
    public class EventProviderTests
    {
        private readonly ActiveXZipEventSource zip = new ActiveXZipEventSource();
        private readonly List<string> received = new List<string>();

        private _IActiveXZipEvents_onFileProcessedEventHandler Processed(string handler)
        {
            // Every call returns a new delegate, so only a reused variable such as a is equal to
            // itself when removed.
            return (file, ok, fail) => received.Add(handler + ":" + file + "," + ok + "," + fail);
        }

        [Fact]
        public void Each_event_reaches_its_own_handlers_with_its_arguments()
        {
            _IActiveXZipEvents_Event events = zip.Events();
            events.onFileProcessed += Processed("a");
            events.onFileProcessed += Processed("b");
            events.onFileDetails += (file, passprotected, uncompressedSize, compressedSize) =>
                received.Add("details:" + file + "," + passprotected + "," + uncompressedSize + "," + compressedSize);

            zip.RaiseFileProcessed("x.txt", false, "locked");
            zip.RaiseFileDetails("y.txt", true, 100, 40);

            Assert.Equal(new[] { "a:x.txt,False,locked", "b:x.txt,False,locked", "details:y.txt,True,100,40" }, received);
        }

        [Fact]
        public void Removing_a_handler_drops_only_the_first_equal_one()
        {
            _IActiveXZipEvents_Event events = zip.Events();
            _IActiveXZipEvents_onFileProcessedEventHandler a = Processed("a");
            // Removing a handler before any handler has been added is expected to do nothing and
            // not throw.
            events.onFileProcessed -= a;
            events.onFileDetails -= (file, passprotected, uncompressedSize, compressedSize) => { };
            events.onFileProcessed += a;
            events.onFileProcessed += Processed("b");
            // a is now added twice, once on each side of b.
            events.onFileProcessed += a;

            // Only the first a goes, leaving b and then a.
            events.onFileProcessed -= a;
            // A handler that was never added is ignored.
            events.onFileProcessed -= Processed("unknown");
            zip.RaiseFileProcessed("x.txt", true, "");

            Assert.Equal(new[] { "b:x.txt,True,", "a:x.txt,True," }, received);
        }

        [Fact]
        public void After_Dispose_no_handler_receives()
        {
            _IActiveXZipEvents_Event events = zip.Events();
            events.onFileProcessed += Processed("a");
            events.onFileDetails += (file, passprotected, uncompressedSize, compressedSize) => received.Add("details");

            ((IDisposable)events).Dispose();
            zip.RaiseFileProcessed("x.txt", true, "");
            zip.RaiseFileDetails("x.txt", false, 1, 1);

            Assert.Empty(received);
        }
    }
}
