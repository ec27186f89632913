/*
 * Lists SQL statement kinds, numbered from 1 with Unknown first.
 */
namespace DataBoy
{
    public enum SqlStatementType
    {
        Unknown = 1,
        Query = 2,
        DataManipulation = 3,
        DataDefinition = 4,
        UseDatabase = 5
    }
}
