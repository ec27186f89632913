/*
 * Gives every hosted service an initialize and uninitialize hook that receives its host.
 */
using System;


namespace DataBoy.Common
{
    public interface IServiceProvider
    {
        void Initialize(ISiteHost siteHost);
        void UnInitialize(ISiteHost siteHost);
    }
}
