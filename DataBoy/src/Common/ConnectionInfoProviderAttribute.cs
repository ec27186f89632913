/*
 * Defines an attribute that records a provider Type, passed to the constructor and exposed through
 * a settable property; nothing checks what that type implements.
 */
using System;

namespace DataBoy.Common
{
    public class ConnectionInfoProviderAttribute : Attribute
    {
        private Type _connectionInfoProvider;

        public Type ConnectionInfoProvider
        {
            get { return _connectionInfoProvider; }
            set { this._connectionInfoProvider = value; }
        }

        public ConnectionInfoProviderAttribute(Type type)
        {
            this.ConnectionInfoProvider = type;
        }
        
    }
}
