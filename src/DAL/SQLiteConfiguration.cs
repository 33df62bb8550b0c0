using System.Data.Entity;
using System.Data.SQLite;
using System.Data.SQLite.EF6;

namespace GarleRel.DAL
{
    /// <summary>
    /// Registers the SQLite ADO.NET and Entity Framework providers so GarleRelContext can use an
    /// SQLiteConnection.
    /// </summary>
    public class SQLiteConfiguration : DbConfiguration
    {
        public SQLiteConfiguration()
        {
            SetProviderFactory("System.Data.SQLite", SQLiteFactory.Instance);
            SetProviderFactory("System.Data.SQLite.EF6", SQLiteProviderFactory.Instance);
            SetProviderServices("System.Data.SQLite", (System.Data.Entity.Core.Common.DbProviderServices)System.Data.SQLite.EF6.SQLiteProviderFactory.Instance.GetService(typeof(System.Data.Entity.Core.Common.DbProviderServices)));

        }
    }
}
