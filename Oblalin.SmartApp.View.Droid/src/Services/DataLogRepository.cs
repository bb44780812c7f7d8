/*
 * Android data log repository that gives its base class a file-backed repository of DataLogItem
 * entries stored at the given path.
 */
using Oblalin.SmartApp.Core.Services.DataLog;
using Oblalin.SmartApp.View.Droid.Repositories;
using System;

namespace Oblalin.SmartApp.View.Droid.Services
{
    public class DataLogRepository : DataLogRepositoryBase
    {
	    public DataLogRepository(String repositoryFile) : base(new FileRepository<DataLogItem>(repositoryFile))
        {
        }      
    }
}
