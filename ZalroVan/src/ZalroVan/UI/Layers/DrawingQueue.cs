namespace ZalroVan.UI.Layers
{
    /// <summary>
    /// Holds the newest drawing request of a layer. Each request gets the next id; a drawing
    /// thread compares its id with CurrentId and drops its work once a newer request came.
    /// </summary>
    internal class DrawingQueue<T>
    {
        private readonly object _syncObject = new object();
        private T _parameters;
        private uint _currentId;

        public uint CurrentId
        {
            get
            {
                lock (_syncObject)
                {
                    return _currentId;
                }
            }
        }

        /// <summary>
        /// Replaces the pending request and returns its id. Null parameters cancel the drawing
        /// in progress.
        /// </summary>
        public uint SetParameters(T parameters)
        {
            lock (_syncObject)
            {
                _parameters = parameters;
                return ++_currentId;
            }
        }

        public T GetParameters(out uint id)
        {
            lock (_syncObject)
            {
                id = _currentId;
                return _parameters;
            }
        }
    }
}
