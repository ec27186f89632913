using System.Windows.Forms;

using DataBoy.Common;
using DataBoy;


namespace DataBoy.SqlCe
{
    public class SqlCe31ConnectionInfoProvider : SqlCeConnectionInfoProvider
    {
        public SqlCe31ConnectionInfoProvider()
            : base(SqlCeVersion.SqlCe31)
        { }
    }

    public class SqlCe35ConnectionInfoProvider : SqlCeConnectionInfoProvider
    {
        public SqlCe35ConnectionInfoProvider()
            : base(SqlCeVersion.SqlCe35)
        { }
    }

    /// <summary>
    /// Values start at 1, so default(SqlCeVersion), which is 0, names no version.
    /// </summary>
    public enum SqlCeVersion
    {
        SqlCe31 = 1,
        SqlCe35 = 2
    }
}
