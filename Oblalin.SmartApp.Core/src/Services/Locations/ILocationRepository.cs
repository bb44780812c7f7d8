/*
 * Stores Location entries with a list, lookup by string id, insert, update and delete, plus an
 * observable collection.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Oblalin.SmartApp.Core.Services.Locations
{
	public interface ILocationRepository
	{
		IList<Location> Locations { get; }
		Location GetById(string id);
		void Update(Location location);
		void Insert(Location location);
		void Delete(Location location);
		ObservableCollection<Location> DataSource { get; }

        /// <summary>
        /// Write-only switch; callers cannot read back which repository is active.
        /// </summary>
        bool UseDemoRepository { set; }
	}
}
