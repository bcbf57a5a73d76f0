using System.Collections.Generic;

namespace Mahjong.Shared
{
	// The parameters of an analytics event (AnalyticsEventComponent.parameters), by name.
	public class AnalyticsParameters : Dictionary<string, object>
	{
	}
}
