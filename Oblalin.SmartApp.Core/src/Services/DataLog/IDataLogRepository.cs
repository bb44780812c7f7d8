/*
 * Stores DataLogItem records, looked up by program number and side, with update, insert, delete,
 * clear and refresh operations.
 */
using Audiology.General;

namespace Oblalin.SmartApp.Core.Services.DataLog
{
    public interface IDataLogRepository
    {
		DataLogItem GetByProgramNumberAndSide(int programNumber, Side side);
		void UpdateRepository();
		void Update(DataLogItem dataLogItem);
        void Insert(DataLogItem dataLogItem);
        void Delete(DataLogItem dataLogItem);
        void Clear();
    }
}
