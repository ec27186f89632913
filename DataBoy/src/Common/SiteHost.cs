using System;
using System.Collections.Generic;

namespace DataBoy.Common
{
    /// <summary>
    /// Keeps one service per interface type; a service is initialized with this host when added.
    /// </summary>
    internal class SiteHost : ISiteHost
    {
        private Dictionary<Type, IServiceProvider> _services = new Dictionary<Type, IServiceProvider>();

        public T GetService<T>() where T : class, IServiceProvider
        {
            IServiceProvider service;
            if (_services.TryGetValue(typeof(T), out service))
            {
                return service as T;
            }
            return null;
        }

        public void AddService<T>(T service) where T : class, IServiceProvider
        {
            _services[typeof(T)] = service;
            service.Initialize(this);
        }
    }
}
