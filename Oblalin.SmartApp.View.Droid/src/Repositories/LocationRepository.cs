/*
 * A location repository whose live and demo data each live in their own JSON file. Both files are
 * read during construction, because each FileRepository loads in its constructor.
 */
using Oblalin.SmartApp.Core.Services.Locations;
using Oblalin.SmartApp.Core.Services.Repository;

namespace Oblalin.SmartApp.View.Droid.Repositories
{
    public class LocationRepository : LocationRepositoryBase
    {
        public LocationRepository(string liveRepositoryFile, string demoRepositoryFile) : 
            base(new FileRepository<Location>(liveRepositoryFile),
                new FileRepository<Location>(demoRepositoryFile))
        {
            //NOP
        }        
    }
}
