/*
 * Holds a connection passed in at construction; it neither opens nor closes it.
 */
using System.Data.Common;

namespace RadiusCSharp.Core.Databases;

public class EvolutionDatabase
{
    public EvolutionDatabase(DbConnection connection)
    {
        Connection = connection;
    }

    public DbConnection Connection { get; }
}
