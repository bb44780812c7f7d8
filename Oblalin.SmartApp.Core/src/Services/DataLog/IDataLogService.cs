/*
 * Tracks per-program statistics; UpdateProgram returns a float for a given program number and
 * side.
 */
using Audiology.General;

namespace Oblalin.SmartApp.Core.Services.DataLog
{
    public interface IDataLogService
    {
        float UpdateProgram(int programNumber, Side side);
        void ClearProgramData();
        void HandleProgramStatistics(bool isRefit);
    }
}
