/*
 * Holds process-wide static state: the site host and the options object. Each is read and replaced
 * through a plain static property, with no checks and no locking.
 */
using DataBoy.Common;

namespace DataBoy
{
    class ApplicationEnvironment
    {
        private static ISiteHost _siteHost;
        private static Options _options;

        public static ISiteHost SiteHost
        {
            get { return ApplicationEnvironment._siteHost; }
            set { ApplicationEnvironment._siteHost = value; }
        }

        public static Options Options
        {
            get { return ApplicationEnvironment._options; }
            set { ApplicationEnvironment._options = value; }
        }


    }
}
