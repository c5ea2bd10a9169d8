// IDbManagement.cs


namespace DRAVATIX
{
    /// <summary>
    /// Contract with two parameterless string queries, one for a database path and one for a local
    /// version.
    /// </summary>
    public interface IDbManagement
    {
        string GetDbPath();
		
		string getLocalDbVersion();
    }
}
