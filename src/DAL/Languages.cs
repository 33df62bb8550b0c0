/*
 * Maps rows of the Language table, each holding a language code, its display name and whether the
 * user picked it for OCR. As in Folder, each method opens and disposes its own context, so results
 * are detached copies.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Data.Linq.Mapping;

namespace GarleRel.DAL
{
    [System.ComponentModel.DataAnnotations.Schema.Table("Language")]
    public class Languages
    {
        [Key]
        [Column(IsDbGenerated = true, IsPrimaryKey = true, DbType = "BIGINT", Name = "Id")]
        public int Id { get; set; }

        [Column(Name = "LangCode", DbType = "TEXT")]
        public string LangCode { get; set; }

        [Column(Name = "Language", DbType = "TEXT")]
        public string Language { get; set; }

        [Column(Name = "Selected", DbType = "BIT")]
        public Boolean Selected { get; set; }

        #region Database functions
        public List<Languages> GetAllRows()
        {
            List<Languages> list = new List<Languages>();
            using (var context = new GarleRelContext())
            {
                // Sorting a bool in descending order puts selected languages first, and within
                // each group rows sort by display name. GetSelectedLanguagesString keeps this
                // order when it builds its code string.
                list = context.Languages.OrderByDescending(x => x.Selected).ThenBy(x => x.Language).ToList<Languages>();
            }
            return list;
        }

        public void SetSelected(int Id, bool selected)
        {
            using (var context = new GarleRelContext())
            {
                // An unknown Id changes nothing and raises no error.
                var languages = context.Languages.Where(x => x.Id == Id).FirstOrDefault();
                if (languages != null)
                {
                    languages.Selected = selected;
                    context.SaveChanges();
                }
            }
        }
        #endregion
    }
}
