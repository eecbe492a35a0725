using System.Collections.Generic;

namespace QA.TFS.Plugins.Load
{
    public class SingletonDataAccess<T>
    {
        private List<T> datos = new List<T>();
        private int index = 0;
        private readonly object _Lock = new object();
        private static SingletonDataAccess<T> _Instance;

        private SingletonDataAccess() { }

        public static SingletonDataAccess<T> Instance 
        {
           get
            {
                if (_Instance == null)
                {
                    _Instance = new SingletonDataAccess<T>();
                }
                return _Instance;
            }
        }

        public List<T> Datos { get { return datos; } set { datos = value; } }

        /// <summary>
        /// Hands out rows in turn and wraps around: with three rows, calls return rows 0, 1, 2, 0.
        /// An empty list throws on the first call. Safe to call from several virtual users at once.
        /// </summary>
        public T Next()
        {
            lock (_Lock)
            {
                if (datos.Count <= index)
                {
                    index = 0;
                }
               return datos[index++];
            }
        }
    }
}
