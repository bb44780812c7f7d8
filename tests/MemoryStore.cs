using Oblalin.SmartApp.Core.Services.Repository;

namespace Oblalin.SmartApp.Tests
{
    /// <summary>
    /// The app's JSON store kept in Json instead of a file.
    /// </summary>
    public class MemoryStore<TEntity> : FileRepositoryBase<TEntity> where TEntity : class
    {
        public MemoryStore(string json = null) : base(null, null)
        {
            SetRepositoryFromJson(json);
        }

        public string Json { get; private set; }

        public override void Save()
        {
            Json = GetRepositoryAsJson();
        }
    }
}
