/*
 * Declares the kinds of database connection and the contract for a type that reads a database's
 * structure into a DatabaseSchema.
 */
namespace DataBoy.Common
{
    public enum ConnectionInfoType
    {
        None,
        SqlCe31,
        SqlCe35,
        SqlServer2000,
        SqlServer2005
    }

    public interface IDbScemaExtractor
    {
        DatabaseSchema GetSchema();
    }
}
