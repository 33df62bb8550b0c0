/*
 * Maps rows of the Folder table to objects and holds the queries that read and change them. Each
 * method opens its own GarleRelContext, runs one query, saves, and then disposes the context.
 * Returned objects are therefore no longer tracked, so changing them afterwards saves nothing.
 * Removal is a soft delete through the Deleted flag, and saveNewRow clears that flag again when
 * the same name is added.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Data.Linq.Mapping;
using System.Linq;

namespace GarleRel.DAL
{

    [Table(Name = "Folder")]
    public class Folder
    {
        [Key]
        [Column(IsDbGenerated = true, IsPrimaryKey = true, DbType = "BIGINT", Name = "Id")]
        public int Id { get; set; }

        [Column(Name = "FolderName", DbType = "TEXT")]
        public string FolderName { get; set; }

        [Column(Name = "Deleted", DbType = "BIT")]
        public bool Deleted { get; set; }

        [Column(Name = "SubFolders", DbType = "BIT")]
        public bool SubFolders { get; set; }

        #region Database functions

        /// <summary>
        /// Deleted rows are filtered out inside the database query, and an empty table gives an
        /// empty list.
        /// </summary>
        public List<Folder> GetAllNotDeletedRows()
        {
            List<Folder> list = new List<Folder>();
            using (var context = new GarleRelContext())
            {
                list = context.Folders.Where(x => x.Deleted == false).ToList<Folder>();
            }
            return list;
        }

        public void saveNewRow(Folder folder)
        {
            using (var context = new GarleRelContext())
            {
                // The name is matched against existing rows, so a re-added folder revives its old
                // row instead of adding a duplicate. That row keeps its Id and its SubFolders
                // value.
                Folder folderexisting = context.Folders.Where(x => x.FolderName == folder.FolderName).FirstOrDefault();
                if (folderexisting != null)
                {
                    folderexisting.Deleted = false;
                    context.SaveChanges();
                    return;
                }

                // Only the name is copied. Deleted and SubFolders start false, and the Id comes
                // from the database.
                context.Folders.Add(new Folder { FolderName = folder.FolderName });
                context.SaveChanges();
            }
        }

        public Folder deleteRow(int id)
        {
            // Returns the row after flagging it, or null when no row has this id; in that case
            // nothing is saved.
            Folder folder = null;
            using (var context = new GarleRelContext())
            {
                {
                    folder = context.Folders.Where(x => x.Id == id).FirstOrDefault();
                    if (folder != null)
                    {
                        folder.Deleted = true;
                        context.SaveChanges();
                    }
                }

            }
            return folder;
        }

        public Folder UpdateRow(int id, bool includeSubFolder)
        {
            Folder folder = null;
            using (var context = new GarleRelContext())
            {
                {
                    // Only the SubFolders flag changes. The result is the updated row, or null for
                    // an unknown id.
                    folder = context.Folders.Where(x => x.Id == id).FirstOrDefault();
                    if (folder != null)
                    {
                        folder.SubFolders = includeSubFolder;
                        context.SaveChanges();
                    }
                }

            }
            return folder;
        }

        #endregion

    }

}
