/*
 * Declares a registry that adds and looks up services by type, limited to IServiceProvider
 * classes.
 */
using System;


namespace DataBoy.Common
{
    public interface ISiteHost
    {
        T GetService<T>() where T : class, IServiceProvider;
        void AddService<T>(T service) where T : class, IServiceProvider;        
    }
}
