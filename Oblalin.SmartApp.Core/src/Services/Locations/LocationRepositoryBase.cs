/*
 * Stores Location items in either a live or a demo repository, sending every read and write to
 * whichever is selected; it starts on the demo one. Inserts and deletes are serialized on a lock
 * shared by all instances and, like Update, commit immediately. Insert skips a location that is
 * already stored. Update copies values onto the stored instance with the same Id rather than
 * replacing it.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Oblalin.SmartApp.Core.Services.Repository;


namespace Oblalin.SmartApp.Core.Services.Locations
{
    public abstract class LocationRepositoryBase : ILocationRepository
    {
        /// <summary>
        /// Points at either liveRepository or demoRepository; only the UseDemoRepository setter
        /// changes it.
        /// </summary>
        private IRepository<Location> internalRepository;
        private IRepository<Location> liveRepository;
        private IRepository<Location> demoRepository;
        private bool useDemoRepository;

        protected LocationRepositoryBase(IRepository<Location> liveRepository,
                                         IRepository<Location> demoRepository)
        {
            this.liveRepository = liveRepository;
            this.demoRepository = demoRepository;

            // With the field false, setting the property to true gets past the equality check, so
            // internalRepository is assigned the demo repository.
            useDemoRepository = false;
            UseDemoRepository = true;
        }

        public bool UseDemoRepository
        {
            set
            {
                if (useDemoRepository == value) { return; }

                useDemoRepository = value;

                if (value)
                {
                    internalRepository = demoRepository;
                }
                else
                {
                    internalRepository = liveRepository;
                }
            }
        }

        public IList<Location> Locations
        {
            get
            {
                // Returns a new list, so adding to it or removing from it does not change the
                // repository.
                return internalRepository.GetAll().ToList();
            }
        }

        public ObservableCollection<Location> DataSource => internalRepository.DataSource;

        public Location GetById(string id)
        {
            // SingleOrDefault returns null when no location has the id and throws if more than one
            // does.
            return internalRepository.GetAll().SingleOrDefault(x => x.Id == id);
        }

        public void UpdateRepository()
        {
            internalRepository.CommitChanges();
        }

        public void Update(Location location)
        {
            // FirstOrDefault returns null when no item has that id, so the null check below skips a
            // missing location.
            var pairLocation = internalRepository.DataSource.FirstOrDefault(x => x.Id == location.Id);

            if (pairLocation != null)
            {
                pairLocation.CloneFrom(location);
                internalRepository.CommitChanges();
            }
        }

        public void Insert(Location item)
        {
            lock (repositoryLock)
            {
                if (!RepositoryContainsLocation(internalRepository, item))
                {
                    internalRepository.Insert(item);
                    internalRepository.CommitChanges();
                }
            }
        }

        public void Delete(Location item)
        {
            lock (repositoryLock)
            {
                internalRepository.Delete(item);
                internalRepository.CommitChanges();
            }
        }

        //Used for debug
        public override string ToString()
        {
            var returnString = string.Empty;

            foreach (var location in Locations)
            {
                returnString += $"Location: {location.Name,-15}\t ID: {location.Id}\t ProgramID: {location.ProgramId}\t Latitude: {location.Latitude}\t Longitude: {location.Longitude}\n";
            }
            return returnString;
        }

        private static bool RepositoryContainsLocation(IRepository<Location> repository, Location location)
        {
            // Both checks must hold for Insert to skip an item: the repository must report it as
            // contained, and its collection must hold an entry with the same Id.
            return repository.Contains(location) && repository.DataSource.Any(l => (l.Id == location.Id));
        }

        private static readonly object repositoryLock = new object();
    }
}
