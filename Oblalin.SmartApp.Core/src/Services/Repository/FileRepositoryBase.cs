/*
 * Keeps entities in an in-memory ObservableCollection and converts it to and from JSON with
 * Newtonsoft.Json. Load and Save are empty hooks for derived classes to override, using
 * SetRepositoryFromJson and GetRepositoryAsJson to move the text to and from storage.
 * CommitChanges just calls Save. Insert, Delete and reads need SetRepositoryFromJson to have run
 * first, because the collection is null until then.
 */
using System.Collections.ObjectModel;
using System.Linq;

using Newtonsoft.Json;

namespace Oblalin.SmartApp.Core.Services.Repository
{
    public abstract class FileRepositoryBase<TEntity> : IRepository<TEntity> where TEntity : class
    {
        private ObservableCollection<TEntity> internalRepository;

        public FileRepositoryBase(string repositoryBasePath, string repositoryFileName)
        {
            RepositoryBasePath = repositoryBasePath;
            RepositoryFileName = repositoryFileName;
        }

        public string RepositoryBasePath { get; }
        public string RepositoryFileName { get; }

        public virtual void Load()
        {
        }

        public void CommitChanges()
        {
            Save();
        }

        public virtual void Save()
        {
        }

        public void Insert(TEntity entity)
        {
            internalRepository.Add(entity);
        }

        public void Delete(TEntity entity)
        {
            internalRepository.Remove(entity);
        }

        public IQueryable<TEntity> GetAll()
        {
            return internalRepository.AsQueryable<TEntity>();
        }

        public bool Contains(TEntity entity)
        {
            return internalRepository.Contains(entity);
        }

        /// <summary>
        /// Exposes the live collection, so Insert and Delete raise its CollectionChanged.
        /// SetRepositoryFromJson swaps in a new collection, and handlers attached to the old one do
        /// not see it.
        /// </summary>
        public ObservableCollection<TEntity> DataSource => internalRepository;

        protected string GetRepositoryAsJson()
        {
            return JsonConvert.SerializeObject(internalRepository);
        }

        protected void SetRepositoryFromJson(string json)
        {
            // With no JSON, the store starts empty.
            if (json is null)
            {
                internalRepository = new ObservableCollection<TEntity>();
                return;
            }

            var repository = JsonConvert.DeserializeObject<System.Collections.Generic.List<TEntity>>(json);
            internalRepository = new ObservableCollection<TEntity>(repository);
        }
    }
}
