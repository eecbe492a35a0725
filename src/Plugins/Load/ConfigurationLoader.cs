/*
 * Load-test plugin that reads a semicolon-separated file with a header row into objects of T and
 * stores them in the shared SingletonDataAccess<T> list, from which callers take rows in turn.
 */
using System.Linq;
using Microsoft.VisualStudio.TestTools.LoadTesting;
using LINQtoCSV;
using System;

namespace QA.TFS.Plugins.Load
{
    public class ConfigurationLoader<T> : ILoadTestPlugin where T : new()
    {
        private LoadTest _LoadTest;
        private string _FileName = string.Empty;

        public string FileName
        {
            get
            {
                return _FileName;
            }
            set
            {
                _FileName = value;
            }
        }

        public EventHandler<TestStartingEventArgs> TestStartingEvent;

        private void obtenerDatos()
        {
            CsvFileDescription fileDescription = new CsvFileDescription
            {
                SeparatorChar = ';', 
                FirstLineHasColumnNames = true, 
            };

            LINQtoCSV.CsvContext context = new LINQtoCSV.CsvContext();

            var datos = context.Read<T>(FileName, fileDescription);

            // ToList reads the whole file at initialization, and the new list replaces any rows
            // already stored.
            SingletonDataAccess<T>.Instance.Datos = datos.ToList<T>();
        }

        public void Initialize(LoadTest loadTest)
        {
            _LoadTest = loadTest;

            // The file is read only when a TestStarting handler was assigned before Initialize
            // runs.
            if (TestStartingEvent != null)
            {
                _LoadTest.TestStarting += TestStartingEvent;
                obtenerDatos();
            }
        }
    }
}
