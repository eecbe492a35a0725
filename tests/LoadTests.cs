/*
 * Exercises ConfigurationLoader and SingletonDataAccess, which hold one shared row store per row
 * type. One test loads a semicolon-separated file with a header and hooks the test-starting event.
 * The other checks that Next hands rows out in a round-robin, thread-safe way and fails on an
 * empty store.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.VisualStudio.TestTools.LoadTesting;
using QA.TFS.Plugins.Load;
using Xunit;

namespace QA.TFS.Tests
{
    public class LoadRow
    {
        public string User { get; set; }
        public string Password { get; set; }
    }

    /// <summary>
    /// A separate row type gives this test its own singleton store, since static state differs per
    /// closed generic type, so the two tests never share rows.
    /// </summary>
    public class NextRow
    {
    }

    public class LoadTests
    {
        [Fact]
        public void InitializeLoadsRowsAndHooksTestStarting()
        {
            string file = Path.GetTempFileName();
            File.WriteAllText(file, "User;Password\nana;a1\nbob;b2\n");
            LoadTest loadTest = new LoadTest();
            ConfigurationLoader<LoadRow> loader = new ConfigurationLoader<LoadRow>();
            loader.FileName = file;
            List<LoadRow> kept = new List<LoadRow>();
            SingletonDataAccess<LoadRow>.Instance.Datos = kept;

            loader.Initialize(loadTest);
            // With no TestStartingEvent set, Initialize leaves the existing list in place.
            Assert.Same(kept, SingletonDataAccess<LoadRow>.Instance.Datos);

            int started = 0;
            loader.TestStartingEvent = (sender, e) => started++;
            // Once a handler is set, Initialize parses the file and replaces Datos with the two
            // rows.
            loader.Initialize(loadTest);
            File.Delete(file);
            Assert.Equal(new[] { "ana a1", "bob b2" }, SingletonDataAccess<LoadRow>.Instance.Datos.Select(r => r.User + " " + r.Password));

            loadTest.StartTest();
            Assert.Equal(1, started);
        }

        [Fact]
        public void NextWrapsRoundAndThrowsWhenEmpty()
        {
            NextRow[] rows = { new NextRow(), new NextRow(), new NextRow() };
            SingletonDataAccess<NextRow> store = SingletonDataAccess<NextRow>.Instance;
            store.Datos = new List<NextRow>(rows);
            Assert.Same(rows[0], store.Next());
            Assert.Same(rows[1], store.Next());
            Assert.Same(rows[2], store.Next());
            Assert.Same(rows[0], store.Next());

            // 3,000,000 calls split over four tasks by stride 4, so no two tasks write the same
            // slot. 3,000,000 is divisible by 3, so each of the three rows must appear exactly
            // 1,000,000 times wherever the counter started, but only if no call is lost or doubled
            // under contention.
            NextRow[] handed = new NextRow[3000000];
            Task.WaitAll(Enumerable.Range(0, 4).Select(t => Task.Factory.StartNew(() =>
            {
                for (int i = t; i < handed.Length; i += 4) handed[i] = store.Next();
            }, TaskCreationOptions.LongRunning)).ToArray());
            Assert.All(rows, r => Assert.Equal(1000000, handed.Count(h => h == r)));

            store.Datos = new List<NextRow>();
            // On an empty list, Next throws instead of returning a default.
            Assert.Throws<ArgumentOutOfRangeException>(() => store.Next());
        }
    }
}
