/*
 * A program repository backed by three separate JSON files: regular, demo and phone-streaming
 * programs. Each FileRepository loads its file while the base class is being constructed.
 */
using Oblalin.SmartApp.Core.Services.Programs;
using Oblalin.SmartApp.Core.Services.Repository;

namespace Oblalin.SmartApp.View.Droid.Repositories
{
    public class ProgramRepository : ProgramRepositoryBase
    {
        #region Initializers

        public ProgramRepository(string programsRepositoryFile, string demoProgramsRepositoryFile, string phoneStreamingProgramsRepository)
            : base(new FileRepository<Program>(programsRepositoryFile),
                new FileRepository<Program>(demoProgramsRepositoryFile),
                new FileRepository<Program>(phoneStreamingProgramsRepository))
        { }

        #endregion
    }
}
