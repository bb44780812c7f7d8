/*
 * Keeps the stored program and location repositories and the per-side settings in step with a
 * connected sound processor. FindSynchronizationIssues compares the stored serial number, fitting
 * ID and original programs with the device and lists the differences. Synchronize writes the
 * device's identity into settings; on a full run it also rebuilds the side's programs from the
 * device and carries Plus and PlusStreaming programs over by relinking them.
 * InitializeProgramRepositoryForSide fills a side's programs from the device, then prunes programs
 * stored under sides that the connection mode does not use. Removals that go through
 * RemoveProgramAndRelatedLocationsFromRepository first clear ProgramId on linked locations, so
 * those locations are kept.
 */
using System.Collections.Generic;
using System.Linq;
using AlveTro.ISoundProcessors;
using Audiology.General;
using Oblalin.SmartApp.Core.Services.Programs;
using Oblalin.SmartApp.Core.Services.Settings;
using Oblalin.SmartApp.Core.Services.Locations;

namespace Oblalin.SmartApp.Core.Services.Connection
{
    internal static class RepositorySynchronizer
    {
        /// <summary>
        /// Each check adds at most one issue. For example, a stored serial that differs from the
        /// device's, together with 4 stored originals against 5 device programs, gives
        /// [MismatchSerialNumber, MismatchProgramsNumber].
        /// </summary>
        public static List<SynchronizationIssue> FindSynchronizationIssues(IConnectionDevice device, ConnectionMode connectionMode, ISettingsService settingsService, IProgramRepository programRepository)
        {
            var synchronizationIssues = new List<SynchronizationIssue>();
            // Live-listen mode skips every check, so the caller gets an empty list.
            if (ConnectionServiceHelper.IsSoundProcessorInLiveListenMode(device))
            {
                return synchronizationIssues;
            }
            var serialNumber = settingsService.GetSerialSerialNumber(device.Side);
            // A null or empty stored serial is reported as RepositoryEmpty, and in that case the
            // serial-mismatch check does not run.
            if (string.IsNullOrEmpty(serialNumber))
            {
                synchronizationIssues.Add(SynchronizationIssue.RepositoryEmpty);
            }
            else if (serialNumber != device.SerialNumber)
            {
                synchronizationIssues.Add(SynchronizationIssue.MismatchSerialNumber);
            }
            var fittingId = settingsService.GetFittingId(device.Side);
            // The fitting ID is compared only when the stored value is not the empty string.
            if (fittingId != string.Empty)
            {
                if (fittingId != device.LastFittedID)
                {
                    synchronizationIssues.Add(SynchronizationIssue.MismatchLastFittingId);
                }
            }
            var programSide = ConnectionServiceHelper.GetProgramSideForDevice(device, connectionMode);
            var soundProcessorPrograms = device.GetSoundprocessor().Programs;
            // Only non-demo Original, Streaming and LiveListen programs on the device's program
            // side are counted, so Plus and PlusStreaming entries never cause a count mismatch.
            var programsInRepository = GetAllOriginalProgramsFromRepository(programSide, programRepository).ToList();
            if (programsInRepository.Count != soundProcessorPrograms.Count)
            {
                synchronizationIssues.Add(SynchronizationIssue.MismatchProgramsNumber);
            }
            // Programs are paired by program number 1..N, where N is the device's program count,
            // not by list position. A number missing on either side is skipped. The loop stops at
            // the first name difference, so MismatchProgramType is added at most once.
            for (var i = 0; i < soundProcessorPrograms.Count; i++)
            {
                var programNumber = i + 1;
                var soundProcessorProgram = soundProcessorPrograms.FirstOrDefault(p => p.Number == programNumber);
                var programInRepository = programsInRepository.FirstOrDefault(p => p.ProgramNumber == programNumber);
                if (soundProcessorProgram != null && programInRepository != null && programInRepository.Name != soundProcessorProgram.Name)
                {
                    synchronizationIssues.Add(SynchronizationIssue.MismatchProgramType);
                    break;
                }
            }
            return synchronizationIssues;
        }

        /// <summary>
        /// The identifier is rewritten only together with a serial change. The fitting ID is
        /// updated on its own. Program data changes only when isFullSynchronization is true.
        /// </summary>
        public static void Synchronize(IConnectionDevice device, ConnectionMode connectionMode, ISettingsService settingsService, IProgramRepository programRepository, ILocationRepository locationRepository,
            bool isFullSynchronization)
        {
            if (settingsService.GetSerialSerialNumber(device.Side) != device.SerialNumber)
            {
                settingsService.SetSoundProcessorIdentifier(device.Side, device.Identifier);
                settingsService.SetSerialNumber(device.Side, device.SerialNumber);
            }
            if (settingsService.GetFittingId(device.Side) != device.LastFittedID)
            {
                settingsService.SetFittingId(device.Side, device.LastFittedID);
            }
            // Bilateral drops every Plus and PlusStreaming program on all sides. BilateralSync and
            // Unilateral drop only programs whose parent is a stored original that no longer fits
            // the device. The side is then rebuilt from the device, and the orphan sweep runs last
            // so it sees the ParentIds assigned during relinking.
            if (isFullSynchronization)
            {
                if (connectionMode == ConnectionMode.Bilateral)
                {
                    ClearAllUdpProgramsFromRepository(programRepository, locationRepository);
                }
                else if (connectionMode == ConnectionMode.BilateralSync || connectionMode == ConnectionMode.Unilateral)
                {
                    // This list must be built before ReSynchronizeOriginalPrograms removes the
                    // side's programs, because it compares the still-stored originals with the
                    // device.
                    var originalProgramsToRemove = GetOriginalProgramsToRemoveFromRepository(device, connectionMode, programRepository);
                    RemoveNonLinkedUdpPrograms(originalProgramsToRemove, programRepository, locationRepository);
                }
                ReSynchronizeOriginalPrograms(device, connectionMode, programRepository, locationRepository);
                InsureNoUdpProgramsWithoutParentArePresentInRepository(programRepository, locationRepository);
            }
        }

        /// <summary>
        /// Runs when a side is connected. A refit wipes the side's stored settings first, even when
        /// the device is unavailable. Everything else needs an available device. Device programs
        /// are inserted when no serial is stored, on a refit, or when nothing is stored for the
        /// program side.
        /// </summary>
        public static void InitializeProgramRepositoryForSide(IConnectionDevice device, ConnectionMode connectionMode, ISettingsService settingsService, IProgramRepository programRepository, ILocationRepository locationRepository, bool isRefitted)
        {
            var programSide = ConnectionServiceHelper.GetProgramSideForDevice(device, connectionMode);
            if (isRefitted)
            {
                settingsService.ClearAllInformation(device.Side);
            }
            // True when no stored program belongs to this program side, which includes an empty
            // repository.
            var isRepositoryEmpty = programRepository.Programs.All(x => x.Side != programSide);
            var insertDeviceProgramsToRepository = settingsService.DemoMode && isRepositoryEmpty;
            if (device.Available)
            {
                if (!settingsService.DemoMode)
                {
                    settingsService.SetContentSetting(device.Model);
                }
                if (string.IsNullOrEmpty(settingsService.GetSerialSerialNumber(device.Side)) || isRefitted || insertDeviceProgramsToRepository || isRepositoryEmpty)
                {
                    var programs = device.ExtractPrograms(programSide);
                    foreach (var program in programs)
                    {
                        // Skips a device program whose number already exists on this side, so
                        // repeated initialization does not insert duplicates by number.
                        if (!programRepository.Programs.Any(p => p.Side == programSide && p.ProgramNumber == program.ProgramNumber))
                        {
                            programRepository.Insert(program);
                        }
                    }
                    // In demo mode the stored serial, identifier and fitting ID are left
                    // unchanged.
                    if (!settingsService.DemoMode)
                    {
                        settingsService.SetSerialNumber(device.Side, device.SerialNumber);
                        settingsService.SetSoundProcessorIdentifier(device.Side, device.Identifier);
                        settingsService.SetFittingId(device.Side, device.LastFittedID);
                    }
                }
                // In demo mode without a refit, programs on the other sides and repeated program
                // numbers on this side are removed.
                if (settingsService.DemoMode && !isRefitted)
                {
                    InsureNoProgramCopiesAndRelatedLocationsArePresentInRepository(programRepository, locationRepository, programSide);
                }
                // Prunes sides the mode does not use. Bilateral drops Both, BilateralSync drops
                // Left and Right, and Unilateral keeps only this side and removes repeated numbers
                // there. Locations with repeated Ids are then removed for every mode.
                if (connectionMode == ConnectionMode.Bilateral)
                {
                    RemoveProgramsAndRelatedLocationsFromRepositories(programRepository, locationRepository, ProgramSide.Both);
                }
                else if (connectionMode == ConnectionMode.BilateralSync)
                {
                    RemoveProgramsAndRelatedLocationsFromRepositories(programRepository, locationRepository, ProgramSide.Left);
                    RemoveProgramsAndRelatedLocationsFromRepositories(programRepository, locationRepository, ProgramSide.Right);
                }
                else if (connectionMode == ConnectionMode.Unilateral)
                {
                    InsureNoProgramCopiesAndRelatedLocationsArePresentInRepository(programRepository, locationRepository, programSide);
                }
                InsureNoLocationCopiesArePresentInRepository(locationRepository);
            }
        }

        /// <summary>
        /// Returns an empty list when the repository is null or holds no programs. Otherwise it
        /// returns a deferred LINQ query over the repository, which the callers materialise with
        /// ToList.
        /// </summary>
        private static IEnumerable<Program> GetAllOriginalProgramsFromRepository(ProgramSide side, IProgramRepository programRepository)
        {
            if (programRepository != null && programRepository.Programs.Any())
            {
                return programRepository.Programs.Where(program => program.Side == side && !program.IsDemo && (program.ProgramType == ProgramType.Original || program.ProgramType == ProgramType.Streaming || program.ProgramType == ProgramType.LiveListen));
            }
            return new List<Program>();
        }

        /// <summary>
        /// Detaches each location that points at the program by setting its ProgramId to the empty
        /// string and saving it, then deletes the program. The locations themselves stay.
        /// </summary>
        private static void RemoveProgramAndRelatedLocationsFromRepository(Program program, IProgramRepository programRepository, ILocationRepository locationRepository)
        {
            var linkedLocations = locationRepository.Locations.Where(x => x.ProgramId == program.Id);
            foreach (var item in linkedLocations)
            {
                item.ProgramId = string.Empty;
                locationRepository.Update(item);
            }
            programRepository.Delete(program);
        }

        /// <summary>
        /// Removes every Plus and PlusStreaming program whatever its side, detaching their
        /// locations.
        /// </summary>
        private static void ClearAllUdpProgramsFromRepository(IProgramRepository programRepository, ILocationRepository locationRepository)
        {
            var updPrograms = programRepository.GetAllPrograms().Where(program => program.ProgramType == ProgramType.Plus || program.ProgramType == ProgramType.PlusStreaming);
            foreach (var updProgram in updPrograms)
            {
                RemoveProgramAndRelatedLocationsFromRepository(updProgram, programRepository, locationRepository);
            }
        }

        /// <summary>
        /// First removes all programs on the two other sides, detaching their locations. Then,
        /// within keepProgramsOnSide, it keeps the first program for each number and deletes later
        /// ones with a direct Delete call, skipping Plus and PlusStreaming repeats. For example,
        /// Left programs numbered 1, 1, 2 plus a Plus numbered 2 lose only the second 1.
        /// </summary>
        private static void InsureNoProgramCopiesAndRelatedLocationsArePresentInRepository(IProgramRepository programRepository, ILocationRepository locationRepository, ProgramSide keepProgramsOnSide)
        {
            if (keepProgramsOnSide == ProgramSide.Both)
            {
                RemoveProgramsAndRelatedLocationsFromRepositories(programRepository, locationRepository, ProgramSide.Left);
                RemoveProgramsAndRelatedLocationsFromRepositories(programRepository, locationRepository, ProgramSide.Right);
            }
            else if (keepProgramsOnSide == ProgramSide.Left)
            {
                RemoveProgramsAndRelatedLocationsFromRepositories(programRepository, locationRepository, ProgramSide.Both);
                RemoveProgramsAndRelatedLocationsFromRepositories(programRepository, locationRepository, ProgramSide.Right);
            }
            else if (keepProgramsOnSide == ProgramSide.Right)
            {
                RemoveProgramsAndRelatedLocationsFromRepositories(programRepository, locationRepository, ProgramSide.Both);
                RemoveProgramsAndRelatedLocationsFromRepositories(programRepository, locationRepository, ProgramSide.Left);
            }
            var programsToKeep = programRepository.Programs.Where(program => program.Side == keepProgramsOnSide).ToList();
            var firstInstanceOfProgramsToKeep = programsToKeep.GroupBy(x => x.ProgramNumber).Select(y => y.First());
            var programsToRemove = programsToKeep.Except(firstInstanceOfProgramsToKeep);
            foreach (var program in programsToRemove)
            {
                if (program.ProgramType != ProgramType.Plus && program.ProgramType != ProgramType.PlusStreaming)
                {
                    programRepository.Delete(program);
                }
            }
        }

        private static void InsureNoLocationCopiesArePresentInRepository(ILocationRepository locationRepository)
        {
            // Groups locations by Id and skips the first of each group, so one location per Id
            // remains. For example, Ids A, B, A delete the second A. The list is materialised
            // before any Delete call.
            var locationsToRemove = locationRepository.Locations.GroupBy(location => location.Id).SelectMany(group => group.Skip(1)).ToList();
            foreach (var location in locationsToRemove)
            {
                locationRepository.Delete(location);
            }
        }
        /// <summary>
        /// Finds Plus and PlusStreaming programs whose ParentId matches no stored program Id, then
        /// removes them in a separate loop after the search has finished.
        /// </summary>
        private static void InsureNoUdpProgramsWithoutParentArePresentInRepository(IProgramRepository programRepository, ILocationRepository locationRepository)
        {
            var updPrograms = programRepository.Programs.Where(program => program.ProgramType == ProgramType.Plus || program.ProgramType == ProgramType.PlusStreaming).ToList();
            var updProgramsWithoutParent = new List<Program>();

            foreach (var updProgram in updPrograms)
            {
                var parentIsMissing = programRepository.Programs.All(program => program.Id != updProgram.ParentId);
                if (parentIsMissing)
                {
                    updProgramsWithoutParent.Add(updProgram);
                }
            }
            foreach (var updProgram in updProgramsWithoutParent)
            {
                RemoveProgramAndRelatedLocationsFromRepository(updProgram, programRepository, locationRepository);
            }
        }
        /// <summary>
        /// Removes every program stored under programSide, detaching its locations. The Contains
        /// check skips any program that is no longer in the repository.
        /// </summary>
        private static void RemoveProgramsAndRelatedLocationsFromRepositories(IProgramRepository programRepository, ILocationRepository locationRepository, ProgramSide programSide)
        {
            var programsToRemove = programRepository.Programs.Where(program => program.Side == programSide);
            foreach (var program in programsToRemove)
            {
                if (programRepository.Programs.Contains(program))
                {
                    RemoveProgramAndRelatedLocationsFromRepository(program, programRepository, locationRepository);
                }
            }
        }

        /// <summary>
        /// Removes every stored program whose ParentId equals the Id of one of originalPrograms,
        /// detaching their locations. The original programs themselves are not removed.
        /// </summary>
        private static void RemoveNonLinkedUdpPrograms(IEnumerable<Program> originalPrograms, IProgramRepository programRepository, ILocationRepository locationRepository)
        {
            var updProgramsToRemove = new List<Program>();
            foreach (var originalProgram in originalPrograms)
            {
                updProgramsToRemove.AddRange(programRepository.Programs.Where(p => p.ParentId == originalProgram.Id));
            }
            foreach (var updProgramToRemove in updProgramsToRemove)
            {
                RemoveProgramAndRelatedLocationsFromRepository(updProgramToRemove, programRepository, locationRepository);
            }
        }

        /// <summary>
        /// Replaces the side's stored programs with fresh ones from the device. Plus and
        /// PlusStreaming programs are captured from the side's list first. Then everything on the
        /// side is removed, the device programs are inserted, and the captured programs are
        /// inserted again.
        /// </summary>
        private static void ReSynchronizeOriginalPrograms(IConnectionDevice device, ConnectionMode connectionMode, IProgramRepository programRepository, ILocationRepository locationRepository)
        {
            var programSide = ConnectionServiceHelper.GetProgramSideForDevice(device, connectionMode);
            var originalProgramsToRemoveFromRepository = programRepository.Programs.Where(program => program.Side == programSide).ToList();
            var updProgramsToStoreInRepository = originalProgramsToRemoveFromRepository.Where(program => program.Side == programSide && program.ProgramType == ProgramType.Plus || program.ProgramType == ProgramType.PlusStreaming).ToList();
            foreach (var originalProgramToRemove in originalProgramsToRemoveFromRepository)
            {
                RemoveProgramAndRelatedLocationsFromRepository(originalProgramToRemove, programRepository, locationRepository);
            }
            var originalProgramsToStoreInRepository = device.ExtractPrograms(programSide);
            foreach (var originalProgramToInsert in originalProgramsToStoreInRepository)
            {
                programRepository.Insert(originalProgramToInsert);
            }
            foreach (var updProgramToInsert in updProgramsToStoreInRepository)
            {
                programRepository.Insert(updProgramToInsert);
            }
            // Each captured program whose LinkTag equals a new original's LinkTag gets that
            // original's Id as its ParentId. A captured program with no matching LinkTag keeps its
            // previous ParentId.
            foreach (var originalProgramToInsert in originalProgramsToStoreInRepository)
            {
                var updProgramsToLink = updProgramsToStoreInRepository.Where(p => p.LinkTag == originalProgramToInsert.LinkTag);
                foreach (var updProgramToLink in updProgramsToLink)
                {
                    updProgramToLink.ParentId = originalProgramToInsert.Id;
                }
            }
        }

        /// <summary>
        /// Lists stored originals that do not fit the device. These are originals past the device's
        /// program count after sorting by number, and originals whose number matches a device
        /// program with a different name. For example, stored 1-5 against device 1-3 with program 2
        /// renamed gives [4, 5, 2].
        /// </summary>
        private static IEnumerable<Program> GetOriginalProgramsToRemoveFromRepository(IConnectionDevice device, ConnectionMode connectionMode, IProgramRepository programRepository)
        {
            var programSide = ConnectionServiceHelper.GetProgramSideForDevice(device, connectionMode);
            var programsToDelete = new List<Program>();
            var soundProcessorPrograms = device.GetSoundprocessor().Programs.OrderBy(p => p.Number).ToList();
            var programsInRepository = GetAllOriginalProgramsFromRepository(programSide, programRepository).OrderBy(p => p.ProgramNumber).ToList();

            if (programsInRepository.Count > soundProcessorPrograms.Count)
            {
                for (int i = soundProcessorPrograms.Count; i < programsInRepository.Count; i++)
                {
                    programsToDelete.Add(programsInRepository[i]);
                }
            }
            for (var i = 0; i < soundProcessorPrograms.Count; i++)
            {
                var programNumber = i + 1;
                var soundProcessorProgram = soundProcessorPrograms.FirstOrDefault(p => p.Number == programNumber);
                var programInRepository = programsInRepository.FirstOrDefault(p => p.ProgramNumber == programNumber);
                if (soundProcessorProgram != null && programInRepository != null && programInRepository.Name != soundProcessorProgram.Name)
                {
                    programsToDelete.Add(programInRepository);
                }
            }
            return programsToDelete;
        }
    }
}
