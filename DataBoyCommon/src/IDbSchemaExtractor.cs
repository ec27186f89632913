/*
 * Contract for any source that reads a database into a DatabaseSchema.
 */
namespace DataBoy.Common
{
    public interface IDbSchemaExtractor
    {
        DatabaseSchema GetSchema();
    }
}
