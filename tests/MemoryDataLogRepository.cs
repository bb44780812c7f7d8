/*
 * Data log repository over a given MemoryStore, so tests can read what it saves.
 */
using Oblalin.SmartApp.Core.Services.DataLog;

namespace Oblalin.SmartApp.Tests
{
    public class MemoryDataLogRepository : DataLogRepositoryBase
    {
        public MemoryDataLogRepository(MemoryStore<DataLogItem> store) : base(store)
        {
        }
    }
}
