/*
 * Holds the four settings for reaching a database: database name, server, user name and password.
 */
namespace landanix.Database
 {
    public class TDatabaseParameters
    {
      private string _DatabaseName;
      public string DatabaseName
      {
        get
        {
          return _DatabaseName;
        }
        set
        {
          _DatabaseName = value;
        }
      }
      public string ServerName;

   
      public string UserName;

  
      public string UserPassword;

 
  /// <summary>
  /// Subclasses may override this to reset further fields; all four are set to empty strings, not
  /// null.
  /// </summary>
  public virtual void Clear()
  {
      DatabaseName = "";
      ServerName = "";
      UserName = "";
      UserPassword = "";
  }
    }
}
