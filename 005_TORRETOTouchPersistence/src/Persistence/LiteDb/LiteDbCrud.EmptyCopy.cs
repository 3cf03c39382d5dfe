/*
 * Declares the LiteDbCrud static class with no members.
 */
namespace TORRETO.TouchPersistence.Persistence.LiteDb
{
    public static class LiteDbCrud
    {
    }
}
