/*
 * Generic store where entities are inserted or deleted, queried through IQueryable, checked with
 * Contains and committed by CommitChanges.
 */
using System.Collections.ObjectModel;
using System.Linq;

namespace Oblalin.SmartApp.Core.Services.Repository
{
    public interface IRepository<T>
	{
		void Insert(T entity);
		void Delete(T entity);
        IQueryable<T> GetAll();
		void CommitChanges();
		ObservableCollection<T> DataSource { get; }
		bool Contains(T entity);
	}
}
