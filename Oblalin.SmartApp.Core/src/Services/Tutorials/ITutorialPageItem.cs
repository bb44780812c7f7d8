/*
 * Gives a tutorial page's type and the content settings it is available for.
 */
using System.Collections.Generic;

using Oblalin.SmartApp.Core.Services.Connection;

namespace Oblalin.SmartApp.Core.Services.Tutorials
{
	public interface ITutorialPageItem
	{
		TutorialPageType PageType { get; } 
		List<ContentSetting> AvailableFor { get; }
	}
}
