/*
 * Entity Framework context over the SQLite database that CreateDbIfNotExist copies to
 * AppData\GarleRel under the file name System32.Net.OCR.dll. Each instance builds its own
 * connection with foreign key enforcement on. The true argument hands that connection to the
 * context, which disposes it along with itself. Every caller shown creates one context per
 * operation inside a using block.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.Entity;
using System.Data.SQLite;
using System.IO;

namespace GarleRel.DAL
{
    class GarleRelContext : DbContext
    {
        public GarleRelContext()
            : base(new SQLiteConnection()
            {
                ConnectionString = new SQLiteConnectionStringBuilder()
                {
                    DataSource = System.IO.Path.Combine(System.IO.Path.Combine(System.Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "GarleRel"), "System32.Net.OCR.dll"),
                    ForeignKeys = true
                }.ConnectionString
            }, true)
        {
        }

        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            // Tell Code First to ignore PluralizingTableName convention
            // If you keep this convention then the generated tables will have pluralized names.
            modelBuilder.Conventions.Remove<System.Data.Entity.ModelConfiguration.Conventions.PluralizingTableNameConvention>();
            base.OnModelCreating(modelBuilder);
        }

        /// <summary>
        /// With pluralizing removed, an entity without an Entity Framework table attribute maps to
        /// a table named exactly like its class, for example Folder.
        /// </summary>
        public DbSet<Folder> Folders { get; set; }
        public DbSet<Languages> Languages { get; set; }
        public DbSet<UserSettings> UserSettings { get; set; }
    }
}
