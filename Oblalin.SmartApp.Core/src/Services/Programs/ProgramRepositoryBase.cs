/*
 * Fronts three program stores, standard, demo and phone streaming, and routes reads and writes to
 * whichever one is current. SwitchToRepository picks the current store and keeps the public
 * DataSource as a mirror of it: the mirror is refilled on each switch and then follows the store's
 * Add and Remove notifications through HandleSourceChanged. Insert and Delete are serialized by a
 * lock shared by all instances, and switching uses a second shared lock. Phone streaming inserts
 * are kept one set per side and are not committed.
 */
namespace Oblalin.SmartApp.Core.Services.Programs
{
    using Oblalin.SmartApp.Core.Services.Repository;
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Collections.Specialized;
    using System.Linq;

    public abstract class ProgramRepositoryBase : IProgramRepository
    {
        /// <summary>
        /// Static, so all instances serialize Insert and Delete together; SwitchToRepository takes
        /// the other lock and so does not wait on this one.
        /// </summary>
        private static readonly object repositoryLock = new object();
        private static readonly object repositorySwitchLock = new object();
        private readonly IRepository<Program> programsRepository;
        private readonly IRepository<Program> demoProgramsRepository;
        private readonly IRepository<Program> phoneStreamingProgramsRepository;
        private ProgramRepositoryType currentProgramRepositoryType;
        private IRepository<Program> currentRepository;

        protected ProgramRepositoryBase(IRepository<Program> programsRepository, IRepository<Program> demoProgramsRepository, IRepository<Program> phoneStreamingProgramsRepository)
        {
            DataSource = new ObservableCollection<Program>();

            this.programsRepository = programsRepository;
            this.demoProgramsRepository = demoProgramsRepository;
            this.phoneStreamingProgramsRepository = phoneStreamingProgramsRepository;

            // Phone streaming programs are dropped from memory at construction, before the first
            // switch to the demo store.
            this.phoneStreamingProgramsRepository.DataSource.Clear();
            SwitchToRepository(ProgramRepositoryType.Demo);
        }

        /// <summary>
        /// Builds a new list on each call, so callers can enumerate it while the store changes.
        /// </summary>
        public IList<Program> Programs => currentRepository.GetAll().ToList();

        public ObservableCollection<Program> DataSource { get; }

        public Program GetById(string id)
        {
            // SingleOrDefault throws InvalidOperationException if two programs share the id.
            var program = currentRepository.GetAll().SingleOrDefault(x => x.Id == id);

            // Only when the standard store is current are phone streaming programs searched as
            // well.
            if (program == null && currentRepository == programsRepository)
            {
                program = phoneStreamingProgramsRepository.GetAll().SingleOrDefault(x => x.Id == id);
            }
            return program;
        }

        public void Update(Program program)
        {
            // The stored instance is updated in place rather than replaced, so objects already
            // bound to it, including those in DataSource, see the new values. An unknown id is
            // ignored.
            var currentProgram = currentRepository.DataSource.FirstOrDefault(x => x.Id == program.Id);

            if (currentProgram is object)
            {
                currentProgram.CloneFrom(program);
                currentRepository.CommitChanges();
            }
        }

        public void Insert(Program program)
        {
            lock (repositoryLock)
            {
                // In phone streaming mode a new program replaces every program on the same side,
                // and neither the removals nor the insert are committed.
                if (currentProgramRepositoryType == ProgramRepositoryType.PhoneStreaming)
                {
                    var programsWithSameSide = currentRepository.DataSource.Where(p => p.Side == program.Side).ToList();

                    foreach (var p in programsWithSameSide)
                    {
                        Delete(p, false);
                    }

                    currentRepository.Insert(program);
                }
                else
                {
                    // Insert and commit happen only when the program is not already stored, judged
                    // by both membership and Id.
                    if (!RepositoryContainsProgram(currentRepository, program))
                    {
                        currentRepository.Insert(program);
                        currentRepository.CommitChanges();
                    }
                }
            }
        }

        /// <summary>
        /// Removes the program from every store that holds it and commits each one.
        /// </summary>
        public void Delete(Program program)
        {
            lock (repositoryLock)
            {
                Delete(program, true);
            }
        }

        public void SwitchToRepository(ProgramRepositoryType programRepositoryType)
        {
            lock (repositorySwitchLock)
            {
                // Switching to the type that is already current does nothing, and DataSource is
                // not refilled.
                if (currentProgramRepositoryType != programRepositoryType)
                {
                    currentProgramRepositoryType = programRepositoryType;

                    if (currentRepository is object && currentRepository.DataSource is object)
                    {
                        // The old store's handler is detached first, so its later changes no
                        // longer reach the mirror.
                        currentRepository.DataSource.CollectionChanged -= HandleSourceChanged;
                    }

                    DataSource?.Clear();

                    switch (currentProgramRepositoryType)
                    {
                        case ProgramRepositoryType.Standard:
                            currentRepository = programsRepository;
                            break;
                        case ProgramRepositoryType.Demo:
                            currentRepository = demoProgramsRepository;
                            break;
                        case ProgramRepositoryType.PhoneStreaming:
                            currentRepository = phoneStreamingProgramsRepository;
                            break;
                        default:
                            throw new ArgumentOutOfRangeException($"The specified program repository type is not supported.");
                    }

                    if (DataSource is object)
                    {
                        foreach (var program in currentRepository.DataSource)
                        {
                            DataSource.Add(program);
                        }
                    }

                    // Subscribed after the copy, so items already present are added once by the
                    // loop and only later changes arrive through HandleSourceChanged.
                    currentRepository.DataSource.CollectionChanged += HandleSourceChanged;
                }
            }
        }

        /// <summary>
        /// Merges the current, standard and demo stores in that order and skips any program already
        /// collected, so phone streaming programs appear only while that store is current.
        /// </summary>
        public IList<Program> GetAllPrograms()
        {
            var programs = new List<Program>();
            foreach (var repository in new[] { currentRepository, programsRepository, demoProgramsRepository })
            {
                if (repository != null)
                {
                    foreach (var program in repository.GetAll())
                    {
                        if (!programs.Contains(program))
                        {
                            programs.Add(program);
                        }
                    }
                }
            }

            return programs;
        }

        public override string ToString()
        {
            string description = string.Empty;
            // Writes one line with padded columns for each program of the current store.
            foreach (Program program in Programs)
            {
                description += $"Program: {program.Name,-15}\t Side: {program.Side}\t Type: {program.ProgramType,-15}\t Bass: {program.BassLevel}\t Treble: {program.TrebleLevel}\t LinkTag :{program.LinkTag,-16}\t DisplayName: {program.DisplayName,-15}\t Icon: {program.Icon}\t ID: {program.Id}\t IsDemo: {program.IsDemo} \n";
            }

            return description;
        }

        /// <summary>
        /// Only Add and Remove are mirrored; Replace, Move and Reset changes on the store do not
        /// reach DataSource.
        /// </summary>
        private void HandleSourceChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == NotifyCollectionChangedAction.Add && e.NewItems != null && e.NewItems.Count > 0)
            {
                foreach (Program program in e.NewItems)
                {
                    DataSource.Add(program);
                }
            }
            if (e.Action == NotifyCollectionChangedAction.Remove && e.OldItems != null && e.OldItems.Count > 0)
            {
                foreach (Program program in e.OldItems)
                {
                    DataSource.Remove(program);
                }
            }
        }

        /// <summary>
        /// When the current store is standard or demo it appears twice in the array, but after the
        /// first removal Contains is false, so the program is deleted and committed once. Phone
        /// streaming programs are reached only while that store is current.
        /// </summary>
        private void Delete(Program program, bool commitChanges)
        {
            foreach (var repository in new[] { currentRepository, programsRepository, demoProgramsRepository })
            {
                if (repository != null && repository.Contains(program))
                {
                    repository.Delete(program);
                    if (commitChanges)
                    {
                        repository.CommitChanges();
                    }
                }
            }
        }

        /// <summary>
        /// A program counts as present only when the store contains this instance and some stored
        /// program also has its Id.
        /// </summary>
        private static bool RepositoryContainsProgram(IRepository<Program> repository, Program program)
        {
            return repository.Contains(program) && repository.DataSource.Any(p => p.Id == program.Id);
        }
    }
}
