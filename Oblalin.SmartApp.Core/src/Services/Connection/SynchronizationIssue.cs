/*
 * Internal kinds of synchronization mismatch, visible only within this assembly.
 */
namespace Oblalin.SmartApp.Core.Services.Connection
{
    internal enum SynchronizationIssue
    {
        MismatchLastFittingId,
        MismatchSerialNumber, 
        MismatchProgramsNumber,
        MismatchProgramType,
        RepositoryEmpty
    }
}
