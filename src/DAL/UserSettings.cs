/*
 * Persists a single settings row in the UserSettings table and updates it in groups of columns.
 * Each method opens its own GarleRelContext and disposes it before returning, so an object read by
 * GetAll is not tracked by later calls. The update methods re-read the stored row in a fresh
 * context, copy a fixed subset of fields from the passed object onto it, and save. Only UpdateRow
 * looks the row up by Id; the other updates act on whichever row the table yields first.
 */
using System.ComponentModel.DataAnnotations;
using System.Data.Linq.Mapping;
using System.Linq;

namespace GarleRel.DAL
{
    [Table(Name = "UserSettings")]
    public class UserSettings
    {
        [Key]
        [Column(Name = "Id", IsPrimaryKey = true, IsDbGenerated = true, DbType = "BIGINT")]
        public int Id { get; set; }

        [Column(Name = "KeepOriginalOptions", DbType = "INT")]
        public int KeepOriginalOptions { get; set; }

        [Column(Name = "KeepOriginalSubOptions", DbType = "INT")]
        public int KeepOriginalSubOptions { get; set; }

        [Column(Name = "MoveOriginalFolderPath", DbType = "TEXT")]
        public string MoveOriginalFolderPath { get; set; }

        [Column(Name = "Prefix", DbType = "TEXT")]
        public string Prefix { get; set; }

        [Column(Name = "Postfix", DbType = "TEXT")]
        public string Postfix { get; set; }

        [Column(Name = "OCRFileType", DbType = "INT")]
        public int OCRFileType { get; set; }
        [Column(Name = "Email", DbType = "TEXT")]
        public string Email { get; set; }
        [Column(Name = "OrderId", DbType = "TEXT")]
        public string OrderId { get; set; }
        [Column(Name = "LicenseKey", DbType = "TEXT")]
        public string LicenseKey { get; set; }
        [Column(Name = "RunningMode", DbType = "INT")]
        public int RunningMode { get; set; }
        [Column(Name = "IdleTime", DbType = "INT")]
        public int IdleTime { get; set; }
        [Column(Name = "StartTime", DbType = "TEXT")]
        public string StartTime { get; set; }
        [Column(Name = "EndTime", DbType = "TEXT")]
        public string EndTime { get; set; }
        [Column(Name = "LogFolderPath", DbType = "TEXT")]
        public string LogFolderPath { get; set; }

        /// <summary>
        /// Returns the first row, or null when the table is empty, so callers must check for null
        /// before reading fields.
        /// </summary>
        public UserSettings GetAll()
        {
            UserSettings userSetting = new UserSettings();
            using (var ce = new GarleRelContext())
            {
                userSetting = ce.UserSettings.FirstOrDefault();
            }
            return userSetting;
        }

        /// <summary>
        /// Copies only the file-handling fields (options, sub-options, prefix, postfix, move folder
        /// and OCR type), so the license, running-mode and log fields of the stored row stay as
        /// they were.
        /// </summary>
        public void UpdateRow(UserSettings setting)
        {
            UserSettings userSetting = null;
            using (var ce = new GarleRelContext())
            {
                userSetting = ce.UserSettings.Where(x => x.Id == setting.Id).FirstOrDefault();
                // A setting whose Id matches no row, such as a new object with Id 0 when no row
                // has that Id, is silently ignored: nothing is inserted and no error is raised.
                if (userSetting != null)
                {
                    userSetting.KeepOriginalOptions = setting.KeepOriginalOptions;
                    userSetting.KeepOriginalSubOptions = setting.KeepOriginalSubOptions;
                    userSetting.Prefix = setting.Prefix;
                    userSetting.Postfix = setting.Postfix;
                    userSetting.MoveOriginalFolderPath = setting.MoveOriginalFolderPath;
                    userSetting.OCRFileType = setting.OCRFileType;
                    ce.SaveChanges();
                }
            }
        }

        /// <summary>
        /// Unlike UpdateRow, this ignores setting.Id and writes Email, OrderId and LicenseKey onto
        /// the first stored row, so it assumes the table holds one settings row.
        /// </summary>
        public void UpdateLicenseDetails(UserSettings setting)
        {
            UserSettings userSetting = null;
            using (var ce = new GarleRelContext())
            {
                userSetting = ce.UserSettings.FirstOrDefault();

                if (userSetting != null)
                {
                    userSetting.Email = setting.Email;
                    userSetting.OrderId = setting.OrderId;
                    userSetting.LicenseKey = setting.LicenseKey;
                    ce.SaveChanges();
                }
            }
        }
        /// <summary>
        /// Writes the running-mode group: the mode, the idle time, and the start and end times,
        /// which are stored as text exactly as given.
        /// </summary>
        public void UpdateRunninMode(UserSettings setting)
        {
            UserSettings userSetting = null;
            using (var ce = new GarleRelContext())
            {
                userSetting = ce.UserSettings.FirstOrDefault();
                if (userSetting != null)
                {
                    userSetting.RunningMode = setting.RunningMode;
                    userSetting.IdleTime = setting.IdleTime;
                    userSetting.StartTime = setting.StartTime;
                    userSetting.EndTime = setting.EndTime;
                    ce.SaveChanges();
                }
            }
        }
        /// <summary>
        /// Like the other first-row updates, this does nothing when the table is empty.
        /// </summary>
        public void UpdateLogFolderPath(UserSettings setting)
        {
            UserSettings userSetting = null;
            using (var ce = new GarleRelContext())
            {
                userSetting = ce.UserSettings.FirstOrDefault();
                if (userSetting != null)
                {
                    userSetting.LogFolderPath = setting.LogFolderPath;
                    ce.SaveChanges();
                }
            }
        }
    }
}
