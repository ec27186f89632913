using System;

namespace DataBoy.Common
{
    /// <summary>
    /// Carries the connection that was added to or removed from the data explorer.
    /// </summary>
    public class ConnectionsChangedEventArgs : EventArgs
    {
        private ConnectionInfo _connectionInfo;

        public ConnectionInfo ConnectionInfo
        {
            get { return _connectionInfo; }
        }

        public ConnectionsChangedEventArgs(ConnectionInfo connInfo)
        {
            _connectionInfo = connInfo;
        }
    }
}
