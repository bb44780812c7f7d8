/*
 * List entry exposing a read-only name and id.
 */
namespace Oblalin.SmartApp.Core.ViewModels.Programs.Edit
{
	public interface ILocationListItem
	{
		string Name { get; }
		string Id { get; }
	}
}
