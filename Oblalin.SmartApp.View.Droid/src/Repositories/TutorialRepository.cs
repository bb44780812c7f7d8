/*
 * Loads tutorial content once, at construction, from a bundled JSON asset.
 */
using System.IO;
using System.Linq;

using System.Collections.Generic;

using Android.Content.Res;

using Newtonsoft.Json;

using Oblalin.SmartApp.Core.Services.Tutorials;

namespace Oblalin.SmartApp.View.Droid.Repositories
{
    /// <summary>
    /// In-App-Tutorial Repository
    /// </summary>
    public class TutorialRepository : TutorialRepositoryBase
    {
        private readonly AssetManager assetManager;        

        public TutorialRepository(AssetManager assetManager)
        {
            this.assetManager = assetManager;

            // The asset path is fixed, so only this en-gb file is ever loaded by the constructor.
            Load("Content/Tutorials/tutorialRepository_en-gb.json");
        }

        public override void Load(string jsonFilePath)
        {
            // The directory listing is checked before opening, so a missing asset leaves the
            // repository unchanged without throwing.
            if(assetManager.List(Path.GetDirectoryName(jsonFilePath)).Contains(Path.GetFileName(jsonFilePath)))
            { 
                using (var stream = assetManager.Open(jsonFilePath))
                using (var streamReader = new StreamReader(stream))
                {
                    var repositoryFileContent = streamReader.ReadToEnd();
                    var tutorialJsonContainer = JsonConvert.DeserializeObject<TutorialJsonContainer>(repositoryFileContent);
                    // The repository and its relations come from the same container and are handed
                    // to the base class together in one call.
                    SetRepositoryAndRelations(tutorialJsonContainer.Repository, tutorialJsonContainer.Relations);
                }
            }            
        }
    }
}
