// Stand-in for Visual Studio's load-test engine (Microsoft.VisualStudio.TestTools.LoadTesting), which
// runs only inside Visual Studio: just the types this library's load-test plug-ins use.
using System;

namespace Microsoft.VisualStudio.TestTools.LoadTesting
{
    public interface ILoadTestPlugin
    {
        void Initialize(LoadTest loadTest);
    }

    public class LoadTest
    {
        public event EventHandler<TestStartingEventArgs> TestStarting;

        /// <summary>
        /// Starts one test, raising TestStarting first as the engine does before each test.
        /// </summary>
        public void StartTest()
        {
            if (TestStarting != null)
            {
                TestStarting(this, new TestStartingEventArgs());
            }
        }
    }

    public class TestStartingEventArgs : EventArgs
    {
    }
}
