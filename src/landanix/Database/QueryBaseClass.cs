/*
 * Base classes for running SQL into a DataTable: subclasses supply CreateQuery, OpenQuery and
 * CloseQuery, while Query creates the table lazily under QueryName and RunNewQuery clears its rows
 * before opening new SQL.
 */
namespace landanix.Database
{
  abstract public class TDBBaseClass
  {
    public const int c_fail = -1;
  }

  abstract public class TDBQueryBaseClass:TDBBaseClass{
    
    
    
    protected System.Data.DataTable _Query;

    public abstract System.Data.DataTable OpenQuery(string sql);
 
 

    protected abstract void CreateQuery(string AQueryName);
 

    public System.Data.DataTable Query
    {
      get
      {
        if (_Query == null) {
              CreateQuery(_QueryName);
        }
        return _Query;
      }
      set
      {
        // CloseQuery runs only when an old and a new table both exist; assigning null just drops
        // the reference.
        if ((_Query != null) && (value != null)){
              CloseQuery();
        };
        _Query = value;
      }
    }
    public abstract void CloseQuery();

    protected string _QueryName;
    public string QueryName
    {
      get => _QueryName;
	    set => _QueryName= value;
    }
    public System.Data.DataTable RunNewQueryFmt(string ASQL,params object[] AValues)
    {
      return RunNewQuery(string.Format(ASQL,AValues));
    }
    public System.Data.DataTable RunNewQuery(string ASQL)
    {
      Query.Clear();
      return OpenQuery(ASQL);
    }
  }
};
