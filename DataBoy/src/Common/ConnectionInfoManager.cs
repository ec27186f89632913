/*
 * Sends each connection-type operation (tree node building, schema reading, refresh and the two
 * dialogs) to the provider that GetProvider resolves for the given type. Providers are cached in
 * one dictionary keyed by connection info type, filled by AddProvider or lazily on first lookup.
 * Initialize and UnInitialize do nothing, so the manager needs no setup beyond construction. The
 * delegating methods use the result of GetProvider directly, so callers must pass a type that has
 * a provider.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace DataBoy.Common
{
    /// <summary>
    /// Finds the provider of each kind of connection info: the one added for that type, else the
    /// one its ConnectionInfoProvider attribute names, created once and kept.
    /// </summary>
    internal class ConnectionInfoManager : IConnectionInfoManager
    {
        /// <summary>
        /// Filled both by explicit AddProvider calls and by GetProvider, which caches any provider
        /// it creates from an attribute.
        /// </summary>
        private Dictionary<Type, IConnectionInfoProvider> _providers = new Dictionary<Type, IConnectionInfoProvider>();

        public void Initialize(ISiteHost siteHost)
        {
        }

        public void UnInitialize(ISiteHost siteHost)
        {
        }

        public void AddProvider(Type connectionInfoType, IConnectionInfoProvider connInfoProvider)
        {
            // The indexer replaces any earlier entry instead of throwing, so adding a provider for
            // a type that already has one overrides it.
            _providers[connectionInfoType] = connInfoProvider;
        }

        /// <summary>
        /// Returns null when the type has no provider added and no ConnectionInfoProvider attribute.
        /// </summary>
        public IConnectionInfoProvider GetProvider(Type connectionInfoType)
        {
            IConnectionInfoProvider provider;
            // A provider added or cached for the exact type wins over any attribute on that type.
            if (_providers.TryGetValue(connectionInfoType, out provider))
            {
                return provider;
            }

            // This overload also searches base types, so a subclass without its own attribute uses
            // the provider its base class names.
            ConnectionInfoProviderAttribute attribute = (ConnectionInfoProviderAttribute)Attribute.GetCustomAttribute(
                connectionInfoType, typeof(ConnectionInfoProviderAttribute));
            if (attribute == null)
            {
                return null;
            }

            // CreateInstance needs a parameterless constructor; the cast gives null when the named
            // type does not implement IConnectionInfoProvider.
            provider = Activator.CreateInstance(attribute.ConnectionInfoProvider) as IConnectionInfoProvider;
            // A null result is not cached, so a later call tries the attribute again and returns
            // null again.
            if (provider != null)
            {
                AddProvider(connectionInfoType, provider);
            }
            return provider;
        }

        public TreeNode CreateConnectionNode(Type connectionInfoType, TreeNode parent, ConnectionInfo connInfo, DatabaseSchema schema)
        {
            // Every delegating method resolves the provider afresh, so a provider added later
            // takes effect on the next call.
            return GetProvider(connectionInfoType).CreateConnectionNode(parent, connInfo, schema);
        }

        public DatabaseSchema ExtractSchema(Type connectionInfoType, ConnectionInfo connInfo)
        {
            return GetProvider(connectionInfoType).ExtractSchema(connInfo);
        }

        public TreeNode RefreshConnectionNode(Type connectionInfoType, TreeNode dbNode, DatabaseSchema schema)
        {
            return GetProvider(connectionInfoType).RefreshConnectionNode(dbNode, schema);
        }

        public ConnectionInfo ShowAddConnectionDialog(Type connectionInfoType)
        {
            return GetProvider(connectionInfoType).ShowAddConnectionDialog();
        }

        public DialogResult ShowConnectionPropertyDialog(Type connectionInfoType, ConnectionInfo connInfo)
        {
            return GetProvider(connectionInfoType).ShowConnectionPropertyDialog(connInfo);
        }
    }
}
