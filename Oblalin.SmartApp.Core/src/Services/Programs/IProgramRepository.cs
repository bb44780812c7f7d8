/*
 * Stores Program entries with a list, lookup, insert, update, delete and an observable collection.
 * SwitchToRepository chooses the standard, demo or phone-streaming store.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Oblalin.SmartApp.Core.Services.Programs
{
	public interface IProgramRepository
	{
		IList<Program> Programs { get; }
		Program GetById(string id);
		void Update(Program program);
		void Insert(Program program);
		void Delete(Program program);
		ObservableCollection<Program> DataSource { get; }
		void SwitchToRepository(ProgramRepositoryType programRepositoryType);
		IList<Program> GetAllPrograms();
	}
}
