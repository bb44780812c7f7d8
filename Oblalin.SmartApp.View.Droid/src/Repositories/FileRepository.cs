/*
 * Keeps a repository's entities as one JSON text file in the app's personal folder. The
 * constructor joins the base class's path and file name, then loads at once. Load passes the
 * file's text to the base class's JSON setter, or null when the file does not exist. Save replaces
 * the whole file with the base class's current JSON.
 */
using System.IO;
using System;

using Oblalin.SmartApp.Core.Services.Repository;

namespace Oblalin.SmartApp.View.Droid.Repositories
{
    public class FileRepository<TEntity> : FileRepositoryBase<TEntity>
        where TEntity : class
    {
        #region Members

        string RepositoryFullPath { get; set; }

        #endregion

        #region Initializers

        public FileRepository(string fileName) : base(Environment.GetFolderPath(Environment.SpecialFolder.Personal), fileName)
        {
            // The full path must be set before Load, which reads it.
            RepositoryFullPath = Path.Combine(RepositoryBasePath, RepositoryFileName);
            Load();
        }

        #endregion

        #region Implementation
        
        public override void Load()
        {
            if (!File.Exists(RepositoryFullPath))
            {
                // A missing file is not an error here. The base class receives null instead of
                // text.
                SetRepositoryFromJson(null);
            }
            else
            {
                var repositoryContent = File.ReadAllText(RepositoryFullPath);
                SetRepositoryFromJson(repositoryContent);
            }
        }

        public override void Save()
        {
            string repositoryContent = GetRepositoryAsJson();
            // WriteAllText creates the file or overwrites all of it, so no partial old content
            // remains.
            File.WriteAllText(RepositoryFullPath, repositoryContent);
        }
        #endregion
    }
}
