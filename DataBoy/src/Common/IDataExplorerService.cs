/*
 * Declares the explorer service: it exposes the current connections keyed by string, loads or
 * saves a connection group at a path, and adds or removes single connections.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using DataBoy;
using DataBoy.Common;

namespace DataBoy.Common
{
    public interface IDataExplorerService : IServiceProvider
    {
        Dictionary<string, ConnectionInfo> GetConnectionInfos();

        void OpenConnectionsGroup(string path);

        void SaveConnectionGroup(string path);

        void AddConnection(ConnectionInfo connInfo);
        void RemoveConnection(ConnectionInfo connInfo);

    }    
}
