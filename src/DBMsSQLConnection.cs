using System.Configuration;

namespace ServerUI.DataBase
{
    /// <summary>
    /// Gives the ColTbl classes their connection string, which the running program's App.config
    /// names "ServerUI" under connectionStrings.
    /// </summary>
    public static class DBMsSQLConnection
    {
        public static string GetConnectionString()
        {
            return ConfigurationManager.ConnectionStrings["ServerUI"].ConnectionString;
        }
    }
}
