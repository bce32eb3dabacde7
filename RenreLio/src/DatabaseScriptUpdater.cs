/*
 * Declares an empty class whose only member is a parameterless constructor.
 */
namespace RenreLio
{
    class DatabaseScriptUpdater
    {
        public DatabaseScriptUpdater()
        {
        }
    }
}
