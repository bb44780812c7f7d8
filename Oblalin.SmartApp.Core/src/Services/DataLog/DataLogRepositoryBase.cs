/*
 * Wraps a generic repository of DataLogItem readings and commits after every change, so each
 * Insert, Update, Delete and Clear is persisted at once. Lookup is by program number and side.
 * Update finds the stored item by Id and copies the new values onto it in place.
 */
using System;
using System.Linq;
using Audiology.General;
using Oblalin.SmartApp.Core.Services.Repository;

namespace Oblalin.SmartApp.Core.Services.DataLog
{
    public abstract class DataLogRepositoryBase : IDataLogRepository
    {
        /// <summary>
        /// Static, so Update calls from every repository instance are serialized on the same lock.
        /// </summary>
        private static readonly object dataLogRepositoryLock = new object();

        private readonly IRepository<DataLogItem> internalRepository;

        public DataLogRepositoryBase(IRepository<DataLogItem> repository)
        {
            internalRepository = repository;
        }

        public DataLogItem GetByProgramNumberAndSide(int programNumber, Side side)
        {
            // Returns the first match or null; DataLogService treats null as meaning there is no
            // earlier reading.
            return internalRepository.GetAll().FirstOrDefault(x => x.ProgramNumber == programNumber
                                                                   && x.Side == side);
        }

        public void UpdateRepository()
        {
            internalRepository.CommitChanges();
        }

        public void Update(DataLogItem dataLogItem)
        {
            lock (dataLogRepositoryLock)
            {
                // First throws InvalidOperationException when no stored item has this Id, so the
                // item must already have been inserted.
                var dataLogItemToUpdate = internalRepository.DataSource.First(x => x.Id == dataLogItem.Id);
                dataLogItemToUpdate.CloneFrom(dataLogItem);
                internalRepository.CommitChanges();
            }
        }

        public void Insert(DataLogItem dataLogItem)
        {
            internalRepository.Insert(dataLogItem);

            internalRepository.CommitChanges();
        }

        public void Delete(DataLogItem dataLogItem)
        {
            if (internalRepository != null)
            {
                if (internalRepository.Contains(dataLogItem))
                {
                    internalRepository.Delete(dataLogItem);
                    internalRepository.CommitChanges();
                }
            }
        }

        public void Clear()
        {
            if (internalRepository != null)
            {
                // ToList copies the items first so deleting does not alter the sequence being
                // looped over; the single commit afterwards saves all the deletions.
                var logs = internalRepository.GetAll().ToList();
                foreach (var log in logs)
                {
                    internalRepository.Delete(log);
                }

                internalRepository.CommitChanges();
            }
        }
    }
}
