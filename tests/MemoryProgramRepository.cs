/*
 * Program repository over three memory stores. An optional first store lets tests read and reload
 * its JSON.
 */
using Oblalin.SmartApp.Core.Services.Programs;

namespace Oblalin.SmartApp.Tests
{
    public class MemoryProgramRepository : ProgramRepositoryBase
    {
        public MemoryProgramRepository(MemoryStore<Program> standard = null)
            : base(standard ?? new MemoryStore<Program>(), new MemoryStore<Program>(), new MemoryStore<Program>())
        {
        }
    }
}
